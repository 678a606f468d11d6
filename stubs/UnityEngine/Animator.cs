// Plain stand-in for the game engine's Animator: it keeps the parameters the scripts set and the
// state each layer was told to play. There is no controller graph and nothing is animated: a state
// changes only by Play, and a layer never played is in an empty-named state.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		// Triggers share the bools' names, as the engine's parameters do; a set trigger stays set
		// until it is reset.
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		Dictionary<string, int> ints = new Dictionary<string, int>();
		Dictionary<string, float> floats = new Dictionary<string, float>();
		Dictionary<int, string> states = new Dictionary<int, string>();
		Dictionary<string, float> stateLengths = new Dictionary<string, float>();

		public float speed = 1f;

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool value; return bools.TryGetValue(name, out value) && value; }
		public void SetTrigger(string name) { bools[name] = true; }
		public void ResetTrigger(string name) { bools[name] = false; }
		public void SetInteger(string name, int value) { ints[name] = value; }
		public int GetInteger(string name) { int value; ints.TryGetValue(name, out value); return value; }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { float value; floats.TryGetValue(name, out value); return value; }

		public void Play(string stateName, int layer) { states[layer] = stateName; }
		// Leaves the recorder's playback mode; there is no recorder, so the states go on as they are.
		public void StopPlayback() {}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) {
			string state;
			float length;
			if (!states.TryGetValue(layer, out state)) state = "";
			return new AnimatorStateInfo(state, stateLengths.TryGetValue(state, out length) ? length : 1f);
		}
		// Nothing is ever queued: the next state has no name and no length.
		public AnimatorStateInfo GetNextAnimatorStateInfo(int layer) { return new AnimatorStateInfo(); }

		// The host's side: how long a state's animation lasts, in seconds (1 unless set).
		public void SetStateLength(string stateName, float seconds) { stateLengths[stateName] = seconds; }
	}

	public struct AnimatorStateInfo
	{
		readonly string stateName;

		internal AnimatorStateInfo(string stateName, float length) : this() { this.stateName = stateName; this.length = length; }

		public float length { get; private set; }
		public bool IsName(string name) { return stateName != null && stateName == name; }
	}
}
