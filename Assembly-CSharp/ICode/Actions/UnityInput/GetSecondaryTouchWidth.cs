/*
 * Stores the secondary touchpad's width as an integer when the action is entered, then finishes.
 */
using System;
using UnityEngine;
using ICode.Framework.MenuTags;

namespace ICode.Actions.UnityInput
{
	[Serializable]
	[HelpUrl("http://docs.unity3d.com/ScriptReference/AndroidInput-secondaryTouchWidth.html")]
	[Tooltip("Property indicating the width of the secondary touchpad.")]
	[Category("Input/AndroidInput")]
	public class GetSecondaryTouchWidth : StateAction
	{
		[Tooltip("Store the result")]
		public FsmInt store;

		public override void OnEnter()
		{
			// The value is read once on entry, and store is written with no null check.
			store.Value = AndroidInput.secondaryTouchWidth;
			Finish();
		}
	}
}
