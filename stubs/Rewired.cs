// Plain stand-in for the Rewired input asset (a device layer, not rebuilt): players with named
// axes and buttons, and their joysticks' vibration. No device is read: a driver plays the user's
// part with Player.SetAxis and Player.SetButton, and adds joysticks to Player.controllers.Joysticks.
using System.Collections.Generic;
using UnityEngine;

namespace Rewired
{
	public static class ReInput
	{
		static readonly PlayerHelper playerHelper = new PlayerHelper();

		static ReInput() { Host.OnReset += () => playerHelper.all.Clear(); }

		public static PlayerHelper players { get { return playerHelper; } }

		public sealed class PlayerHelper
		{
			internal readonly List<Player> all = new List<Player>();

			// Players are made when first asked for; player n is named "Player" + n.
			public Player GetPlayer(int playerId) {
				while (all.Count <= playerId) all.Add(new Player("Player" + all.Count));
				return all[playerId];
			}
			public Player GetPlayer(string name) {
				int id;
				return name != null && name.StartsWith("Player") && int.TryParse(name.Substring(6), out id) && id >= 0 && "Player" + id == name ? GetPlayer(id) : null;
			}
		}
	}

	public class Player
	{
		readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		// The held buttons, with the frame each press belongs to.
		readonly Dictionary<string, int> downFrames = new Dictionary<string, int>();
		public readonly string name;
		public readonly ControllerHelper controllers = new ControllerHelper();

		internal Player(string name) { this.name = name; }

		public float GetAxis(string actionName) { float v; return axes.TryGetValue(actionName, out v) ? v : 0f; }
		public bool GetButton(string actionName) { return downFrames.ContainsKey(actionName); }
		public bool GetButtonDown(string actionName) { int f; return downFrames.TryGetValue(actionName, out f) && f == Time.frameCount; }

		// The driver's side: a press made between frames belongs to the next Host.Step.
		public void SetAxis(string actionName, float value) { axes[actionName] = value; }
		public void SetButton(string actionName, bool pressed) {
			if (!pressed) downFrames.Remove(actionName);
			else if (!downFrames.ContainsKey(actionName)) downFrames[actionName] = Time.frameCount + 1;
		}

		public sealed class ControllerHelper
		{
			public readonly IList<Joystick> Joysticks = new List<Joystick>();
		}
	}

	public class Joystick
	{
		readonly float[] levels, ends;

		public Joystick(int vibrationMotorCount = 2) {
			levels = new float[vibrationMotorCount];
			ends = new float[vibrationMotorCount];
		}

		public bool supportsVibration { get { return levels.Length > 0; } }
		public int vibrationMotorCount { get { return levels.Length; } }
		public void SetVibration(int motorIndex, float motorLevel, float duration) {
			levels[motorIndex] = motorLevel;
			ends[motorIndex] = Time.time + duration;
		}
	}
}
