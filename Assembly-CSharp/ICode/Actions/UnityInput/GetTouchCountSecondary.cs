/*
 * Stores the current number of secondary touches when the action is entered, then finishes.
 */
using System;
using UnityEngine;
using ICode.Framework.MenuTags;

namespace ICode.Actions.UnityInput
{
	[Serializable]
	[HelpUrl("http://docs.unity3d.com/ScriptReference/AndroidInput-touchCountSecondary.html")]
	[Tooltip("Number of secondary touches. Guaranteed not to change throughout the frame.")]
	[Category("Input/AndroidInput")]
	public class GetTouchCountSecondary : StateAction
	{
		[Tooltip("Store the result")]
		public FsmInt store;

		public override void OnEnter()
		{
			// This count is the natural upper bound for the index given to GetSecondaryTouch, and
			// store is written with no null check.
			store.Value = AndroidInput.touchCountSecondary;
			Finish();
		}
	}
}
