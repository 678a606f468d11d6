// Plain stand-in for the PhysSound asset's PhysSoundObject (collision sounds, not rebuilt): it
// keeps whether its sounds are enabled.
using UnityEngine;

namespace PhysSound
{
	public class PhysSoundObject : MonoBehaviour
	{
		public bool soundEnabled = true;

		public void SetEnabled(bool enable) { soundEnabled = enable; }
	}
}
