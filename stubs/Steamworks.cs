// Plain stand-in for the Steamworks API (a sign-in and store service, not rebuilt): achievements
// are set and stored locally, with no network. A driver reads SteamUserStats.stored and
// SteamAPI.callbacksRun.
using System.Collections.Generic;
using UnityEngine;

namespace Steamworks
{
	public static class SteamAPI
	{
		public static int callbacksRun;

		static SteamAPI() { Host.OnReset += () => callbacksRun = 0; }

		public static void RunCallbacks() { callbacksRun++; }
	}

	public static class SteamUserStats
	{
		static readonly HashSet<string> achieved = new HashSet<string>();
		// What StoreStats has sent.
		public static readonly HashSet<string> stored = new HashSet<string>();

		static SteamUserStats() { Host.OnReset += () => ResetAllStats(true); }

		public static bool SetAchievement(string name) { achieved.Add(name); return true; }
		public static bool GetAchievement(string name, out bool isAchieved) { isAchieved = achieved.Contains(name); return true; }
		public static bool StoreStats() { stored.UnionWith(achieved); return true; }
		public static bool ResetAllStats(bool achievementsToo) {
			if (achievementsToo) { achieved.Clear(); stored.Clear(); }
			return true;
		}
	}
}
