// Plain stand-in for the HighlightingSystem asset's Highlighter (an outline renderer, not
// rebuilt): it keeps whether its object is constantly highlighted.
using UnityEngine;

namespace HighlightingSystem
{
	public class Highlighter : MonoBehaviour
	{
		public bool constantly;

		public void ConstantOnImmediate() { constantly = true; }
		public void ConstantOffImmediate() { constantly = false; }
	}
}
