/*
 * Reads twenty-five saved statue flags from PlayerPrefs at Start and sums them into numberstatues;
 * each frame compares that count against 1, 5, 10, 20 and 24 and unlocks the matching Steam
 * achievement. Saved Done1 to Done5 flags record which unlocks already ran, so none repeats while
 * its flag stays 1. The count is taken only at Start, so statues saved later in the scene are not
 * counted until this object starts again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Steamworks;
using UnityStandardAssets.Characters.FirstPerson;
using Rewired;

public class StatuesAchievements : MonoBehaviour
{

	public int statueint1 = 0;
	public int statueint2 = 0;
	public int statueint3 = 0;
	public int statueint4 = 0;
	public int statueint5 = 0;
	public int statueint6 = 0;
	public int statueint7 = 0;
	public int statueint8 = 0;
	public int statueint9 = 0;
	public int statueint10 = 0;
	public int statueint11 = 0;
	public int statueint12 = 0;
	public int statueint13 = 0;
	public int statueint14 = 0;
	public int statueint15 = 0;
	public int statueint16 = 0;
	public int statueint17 = 0;
	public int statueint18 = 0;
	public int statueint19 = 0;
	public int statueint20 = 0;
	public int statueint21 = 0;
	public int statueint22 = 0;
	public int statueint23 = 0;
	public int statueint24 = 0;
	public int statueint25 = 0;
	public int numberstatues = 0;
	// Use this for initialization
	void Start ()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so statues never saved add nothing to
		// the sum.
		statueint1 = PlayerPrefs.GetInt("Statue1");
		statueint2 = PlayerPrefs.GetInt("Statue2");
		statueint3 = PlayerPrefs.GetInt("Statue3");
		statueint4 = PlayerPrefs.GetInt("Statue4");
		statueint5 = PlayerPrefs.GetInt("Statue5");
		statueint6 = PlayerPrefs.GetInt("Statue6");
		statueint7 = PlayerPrefs.GetInt("Statue7");
		statueint8 = PlayerPrefs.GetInt("Statue8");
		statueint9 = PlayerPrefs.GetInt("Statue9");
		statueint10 = PlayerPrefs.GetInt("Statue10");
		statueint11 = PlayerPrefs.GetInt("Statue11");
		statueint12 = PlayerPrefs.GetInt("Statue12");
		statueint13 = PlayerPrefs.GetInt("Statue13");
		statueint14 = PlayerPrefs.GetInt("Statue14");
		statueint15 = PlayerPrefs.GetInt("Statue15");
		statueint16 = PlayerPrefs.GetInt("Statue16");
		statueint17 = PlayerPrefs.GetInt("Statue17");
		statueint18 = PlayerPrefs.GetInt("Statue18");
		statueint19 = PlayerPrefs.GetInt("Statue19");
		statueint20 = PlayerPrefs.GetInt("Statue20");
		statueint21 = PlayerPrefs.GetInt("Statue21");
		statueint22 = PlayerPrefs.GetInt("Statue22");
		statueint23 = PlayerPrefs.GetInt("Statue23");
		statueint24 = PlayerPrefs.GetInt("Statue24");
		statueint25 = PlayerPrefs.GetInt("Statue25");

		// Seeds the five Done flags at 0 on first run; only Done1's presence is tested, and any
		// other absent key still reads 0 in Update.
		if (!PlayerPrefs.HasKey("Done1")) {
			PlayerPrefs.SetInt("Done1", 0);
			PlayerPrefs.SetInt("Done2", 0);
			PlayerPrefs.SetInt("Done3", 0);
			PlayerPrefs.SetInt("Done4", 0);
			PlayerPrefs.SetInt("Done5", 0);
		}
		// The sum assumes each stored flag is 0 or 1; with eight saved as 1, numberstatues is 8,
		// which passes the first two thresholds only.
		numberstatues = statueint1 + statueint2 + statueint3 + statueint4 + statueint5 +
		statueint6 + statueint7 + statueint8 + statueint9 + statueint10 +
		statueint11 + statueint12 + statueint13 + statueint14 + statueint15 +
		statueint16 + statueint17 + statueint18 + statueint19 + statueint20 + 
		statueint21 + statueint22 + statueint23 + statueint24 + statueint25;
	} 

	// Update is called once per frame
	void Update ()
	{
		// Thresholds are tested in order within one frame, so a count of 24 unlocks all five
		// achievements on the first Update; StoreStats follows each SetAchievement before the Done
		// flag is saved.
		if (numberstatues >= 1 && PlayerPrefs.GetInt("Done1") == 0) {
			SteamUserStats.SetAchievement("First Statue Collector");
			SteamUserStats.StoreStats();
			PlayerPrefs.SetInt("Done1", 1);
		}
		if (numberstatues >= 5 && PlayerPrefs.GetInt("Done2") == 0) {
			SteamUserStats.SetAchievement("Statue Collector beginner");
			SteamUserStats.StoreStats();
			PlayerPrefs.SetInt("Done2", 1);
		}
		if (numberstatues >= 10 && PlayerPrefs.GetInt("Done3") == 0) {
			SteamUserStats.SetAchievement("Statue Collector Intermediate");
			SteamUserStats.StoreStats();
			PlayerPrefs.SetInt("Done3", 1);
		}
		if (numberstatues >= 20 && PlayerPrefs.GetInt("Done4") == 0) {
			SteamUserStats.SetAchievement("Statue Collector Master");
			SteamUserStats.StoreStats();
			PlayerPrefs.SetInt("Done4", 1);
		}
		// The top threshold is 24, one below the twenty-five statue keys read at Start.
		if (numberstatues >= 24 && PlayerPrefs.GetInt("Done5") == 0) {
			SteamUserStats.SetAchievement("Statue Collector Complete");
			SteamUserStats.StoreStats();
			PlayerPrefs.SetInt("Done5", 1);
		}
	}
}
