/*
 * Checks that the achievement scripts unlock, store or reset the Steam user stats as the game's
 * events arrive. Each test adds a script to a fresh object, steps frames or sends collision and
 * trigger messages, and then reads the stats back through the two helpers below.
 */
using Steamworks;
using UnityEngine;
using Xunit;

public class AchievementTests : EngineTest
{
	/// <summary>
	/// True once the achievement is set, whether or not the stats were stored afterwards.
	/// </summary>
	static bool Has(string name) { bool a; SteamUserStats.GetAchievement(name, out a); return a; }
	/// <summary>
	/// Setting an achievement alone does not put its name in the stored list, so this helper tells
	/// a stored unlock apart from a plain set.
	/// </summary>
	static bool Stored(string name) { return SteamUserStats.stored.Contains(name); }

	[Fact]
	public void FinishGameUnlocksAndStoresAtStart() {
		Add<AchievementFinishGame>("End");
		Step();
		Assert.True(Stored("Game Completed!"));
	}

	/// <summary>
	/// A collision with a rock that keeps the default tag leaves the achievement locked. Only a
	/// collider tagged Player unlocks it and stores it.
	/// </summary>
	[Theory]
	[InlineData(typeof(AchievementDonut), "Donut")]
	[InlineData(typeof(AchievementEggBroken), "The Breaker")]
	public void CollisionAchievementsOnlyByPlayer(System.Type type, string name) {
		Component a = Obj(name).AddComponent(type);
		Step();
		Assert.False(Has(name));
		a.SendMessage("OnCollisionEnter", new Collision(Box("Rock")));
		Assert.False(Has(name));
		a.SendMessage("OnCollisionEnter", new Collision(Box("Character", "Player")));
		Assert.True(Stored(name));
	}

	[Fact]
	public void FirstDeathOnPlayerEntry() {
		AchievementFirstDeath pit = Add<AchievementFirstDeath>("Pit");
		pit.SendMessage("OnTriggerEnter", Box("Rock"));
		Assert.False(Has("Suicide Guy"));
		pit.SendMessage("OnTriggerEnter", Box("Character", "Player"));
		Assert.True(Stored("Suicide Guy"));
	}

	/// <summary>
	/// Only setting is checked here: the name is set but never stored.
	/// </summary>
	[Fact]
	public void AchievementsTestSetsWithoutStoring() {
		Add<AchievementsTest>("Test");
		Step();
		Assert.True(Has("Suicide Guy"));
		Assert.False(Stored("Suicide Guy"));
	}

	[Fact]
	public void LockAllResetsAchievements() {
		SteamUserStats.SetAchievement("Donut");
		SteamUserStats.StoreStats();
		Add<LockAllAchievements>("Lock");
		Step();
		Assert.False(Has("Donut"));
		Assert.Empty(SteamUserStats.stored);
	}

	/// <summary>
	/// The callbacks run once on the first frame and not again by 4.9 seconds. They run a second
	/// time by 5.1 seconds and a third time five seconds after that.
	/// </summary>
	[Fact]
	public void SteamCallbacksRunEveryFiveSeconds() {
		Add<SteamAchieveIntervals>("Steam");
		Step();
		Assert.Equal(1, SteamAPI.callbacksRun);
		Wait(4.9f);
		Assert.Equal(1, SteamAPI.callbacksRun);
		Wait(0.2f);
		Assert.Equal(2, SteamAPI.callbacksRun);
		Wait(5f);
		Assert.Equal(3, SteamAPI.callbacksRun);
	}

	/// <summary>
	/// Statue 7's flag stays 0 until activate is set. After that, a new statue with the same number
	/// hides itself on its first frame.
	/// </summary>
	[Fact]
	public void StatueFlagWrittenWhileActivateAndHidesStatue() {
		StatuesCollected statue = Add<StatuesCollected>("Statue");
		statue.statuenumber = 7;
		Step();
		Assert.True(statue.gameObject.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("Statue7"));
		statue.activate = true;
		Step();
		Assert.Equal(1, PlayerPrefs.GetInt("Statue7"));
		Assert.False(statue.gameObject.activeSelf);
		StatuesCollected again = Add<StatuesCollected>("Statue");
		again.statuenumber = 7;
		Step();
		Assert.False(again.gameObject.activeSelf);
	}

	/// <summary>
	/// Five collected statues earn the first two tiers but not the intermediate one, and Done2
	/// marks that the second tier was handed out. After the stats are reset, another frame leaves
	/// the first tier locked.
	/// </summary>
	[Fact]
	public void StatueTiersByCountOnceEach() {
		foreach (int i in new[] { 2, 4, 9, 17, 25 }) PlayerPrefs.SetInt("Statue" + i, 1);
		Add<StatuesAchievements>("Statues");
		Step();
		Assert.True(Stored("First Statue Collector"));
		Assert.True(Stored("Statue Collector beginner"));
		Assert.False(Has("Statue Collector Intermediate"));
		Assert.Equal(1, PlayerPrefs.GetInt("Done2"));
		Assert.Equal(0, PlayerPrefs.GetInt("Done3"));
		SteamUserStats.ResetAllStats(true);
		Step();
		Assert.False(Has("First Statue Collector"));
	}

	/// <summary>
	/// Statue 2 on its own does not earn the first tier; the tier needs statue 1 itself.
	/// </summary>
	[Fact]
	public void StatuesAchievements2CountsStatue1Alone() {
		PlayerPrefs.SetInt("Statue2", 1);
		Add<StatuesAchievements2>("Statues");
		Step();
		Assert.False(Has("First Statue Collector"));
		PlayerPrefs.SetInt("Statue1", 1);
		Add<StatuesAchievements2>("Statues");
		Step();
		Assert.True(Stored("First Statue Collector"));
	}
}
