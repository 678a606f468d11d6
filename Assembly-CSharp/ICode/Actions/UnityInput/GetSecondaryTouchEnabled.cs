/*
 * Copies whether the system provides secondary touch input into a shared boolean on entry, then
 * finishes.
 */
using System;
using UnityEngine;
using ICode.Framework.MenuTags;

namespace ICode.Actions.UnityInput
{
	[Serializable]
	[HelpUrl("http://docs.unity3d.com/ScriptReference/AndroidInput-secondaryTouchEnabled.html")]
	[Tooltip("Property indicating whether the system provides secondary touch input.")]
	[Category("Input/AndroidInput")]
	public class GetSecondaryTouchEnabled : StateAction
	{
		[Tooltip("Store the result")]
		public FsmBool store;

		public override void OnEnter()
		{
			// Unlike the optional outputs of GetSecondaryTouch, store is written with no null
			// check.
			store.Value = AndroidInput.secondaryTouchEnabled;
			Finish();
		}
	}
}
