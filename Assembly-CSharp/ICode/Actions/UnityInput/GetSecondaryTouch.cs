/*
 * Reads one secondary-touchpad touch by index when the state is entered. It copies the touch's
 * position, delta position, tap count and delta time into whichever shared variables are assigned,
 * then calls Finish.
 */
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
		/// Optional shared outputs; each is written only when it is set.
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
			// The touch is sampled once, on entry, so every output holds that single moment. The
			// index is passed on unchanged, with no check against the secondary touch count.
			Touch touch = AndroidInput.GetSecondaryTouch(index.Value);
			if (position != null) position.Value = touch.position;
			if (deltaPosition != null) deltaPosition.Value = touch.deltaPosition;
			if (tapCount != null) tapCount.Value = touch.tapCount;
			if (deltaTime != null) deltaTime.Value = touch.deltaTime;
			Finish();
		}
	}
}
