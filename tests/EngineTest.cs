using System.Reflection;
using Rewired;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Makes the objects a scene would hold and steps the stand-in engine's frames; each test starts
// from an empty scene.
public abstract class EngineTest
{
	protected EngineTest() { Host.Reset(); }

	protected static GameObject Obj(string name, string tag = "Untagged", int layer = 0) {
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.layer = layer;
		return g;
	}

	protected static T Add<T>(string name, string tag = "Untagged") where T : Component {
		return Obj(name, tag).AddComponent<T>();
	}

	// An object with a box collider, as the physics messages' other side.
	protected static BoxCollider Box(string name, string tag = "Untagged", int layer = 0) {
		return Obj(name, tag, layer).AddComponent<BoxCollider>();
	}

	// Such a box as a collision's other side.
	protected static Collision Hit(string name, string tag = "Untagged", int layer = 0) {
		return new Collision(Box(name, tag, layer));
	}

	protected static void Send(Component c, string message, object value) { c.SendMessage(message, value); }

	protected static Animator Anim(string name = "Animator") { return Add<Animator>(name); }

	// A bool of the object's animator.
	protected static bool On(Component c, string name = "OnOff") { return c.GetComponent<Animator>().GetBool(name); }

	// Holds a button for one frame.
	protected static void Press(Player input, string button = "Interact") {
		input.SetButton(button, true);
		Step();
		input.SetButton(button, false);
	}

	// Sets a field the scene would set, private serialized ones included.
	protected static void Set(object target, string field, object value) {
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
	}

	protected static T Get<T>(object target, string field) {
		return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
	}

	protected static void Step(int frames = 1) {
		for (int i = 0; i < frames; i++) Host.Step();
	}

	protected static void Wait(float seconds) { Host.Run(seconds); }
}
