/*
 * Single-statue form of the achievement check: reads only the Statue1 flag at Start and, each
 * frame, unlocks the first-collector achievement if that flag is 1 and Done1 is still 0, then sets
 * Done1 so it runs once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Steamworks;
using UnityStandardAssets.Characters.FirstPerson;
using Rewired;

public class StatuesAchievements2 : MonoBehaviour
{
	public int statueint1 = 0;
	public int numberstatues = 0;
	// Use this for initialization
	void Start ()
	{
		statueint1 = PlayerPrefs.GetInt("Statue1");
		numberstatues = statueint1;

		if (!PlayerPrefs.HasKey("Done1")) {
			PlayerPrefs.SetInt("Done1", 0);
			PlayerPrefs.SetInt("Done2", 0);
			PlayerPrefs.SetInt("Done3", 0);
			PlayerPrefs.SetInt("Done4", 0);
			PlayerPrefs.SetInt("Done5", 0);
		}
	} 
	// Update is called once per frame
	void Update ()
	{
		if (numberstatues >= 1 && PlayerPrefs.GetInt("Done1") == 0) {
			SteamUserStats.SetAchievement("First Statue Collector");
			SteamUserStats.StoreStats();
			PlayerPrefs.SetInt("Done1", 1);
		}
	}
}
