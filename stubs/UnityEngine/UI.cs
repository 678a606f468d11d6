// Plain stand-in for the game engine's UI widgets and event system: they hold the values the menus set
// and read; nothing is drawn. The host selects objects and builds pointer events for a click.
namespace UnityEngine
{
	public class Sprite : Object {}
}

namespace UnityEngine.UI
{
	public class Slider : Behaviour
	{
		public float value { get; set; }
	}

	public class Dropdown : Behaviour
	{
		public int value { get; set; }
	}

	public class Image : Behaviour
	{
		public Sprite sprite { get; set; }
	}

	public class Text : Behaviour
	{
		public string text { get; set; }
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour
	{
		public GameObject currentSelectedGameObject { get; private set; }

		public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
	}

	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem) {}
	}

	public class PointerEventData : BaseEventData
	{
		public PointerEventData(EventSystem eventSystem) : base(eventSystem) {}
	}

	public interface IEventSystemHandler {}

	public interface IPointerClickHandler : IEventSystemHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}
}
