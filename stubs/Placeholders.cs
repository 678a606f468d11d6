// Placeholders for the namespaces the scripts import and use nothing from: the standard assets'
// first-person character and Rewired's controller extensions.
namespace UnityStandardAssets.Characters.FirstPerson { class Placeholder {} }

namespace Rewired.ControllerExtensions { class Placeholder {} }
