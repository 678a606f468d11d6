// Plain stand-in for the ICode state machine framework (an editor tool, not rebuilt): the action
// base class, the shared variables and the menu attributes the actions use. A driver plays the
// state machine's part by calling OnEnter and reading IsFinished.
using System;
using UnityEngine;

namespace ICode
{
	[Serializable] public class FsmInt { public int Value { get; set; } }
	[Serializable] public class FsmFloat { public float Value { get; set; } }
	[Serializable] public class FsmBool { public bool Value { get; set; } }
	[Serializable] public class FsmVector2 { public Vector2 Value { get; set; } }
}

namespace ICode.Actions
{
	[Serializable]
	public class StateAction
	{
		public bool IsFinished { get; private set; }

		public virtual void OnEnter() {}
		public void Finish() { IsFinished = true; }
	}
}

namespace ICode.Framework.MenuTags
{
	[AttributeUsage(AttributeTargets.Class)] public class HelpUrlAttribute : Attribute { public HelpUrlAttribute(string url) {} }
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string text) {} }
	[AttributeUsage(AttributeTargets.Class)] public class CategoryAttribute : Attribute { public CategoryAttribute(string category) {} }
	[AttributeUsage(AttributeTargets.Field)] public class SharedAttribute : Attribute {}
	[AttributeUsage(AttributeTargets.Field)] public class NotRequiredAttribute : Attribute {}
}
