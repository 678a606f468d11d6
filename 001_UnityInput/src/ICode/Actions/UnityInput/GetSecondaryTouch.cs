using ICode.Framework.MenuTags;
using System;
using UnityEngine;

namespace ICode.Actions.UnityInput
{
	[Serializable]
	[HelpUrl("http://docs.unity3d.com/ScriptReference/AndroidInput.GetSecondaryTouch.html")]
	[Tooltip("Returns object representing status of a specific touch on a secondary touchpad")]
	[Category("Input/AndroidInput")]
	public class GetSecondaryTouch : StateAction
	{
		[Tooltip("The index")]
		public FsmInt index;

		/// <summary>
		/// Optional shared outputs; none is written by this action, so each keeps the value it held
		/// before.
		/// </summary>
		[Shared]
		[NotRequired]
		[Tooltip("Store the position.")]
		public FsmVector2 position;

		[Shared]
		[NotRequired]
		[Tooltip("Store the deltaPosition.")]
		public FsmVector2 deltaPosition;

		[Shared]
		[NotRequired]
		[Tooltip("Store the tap count.")]
		public FsmInt tapCount;

		[NotRequired]
		[Shared]
		[Tooltip("Store the delta time.")]
		public FsmFloat deltaTime;

		public override void OnEnter()
		{
			// Finishes on entry without reading index or touching any output.
			Finish();
		}
	}
}
