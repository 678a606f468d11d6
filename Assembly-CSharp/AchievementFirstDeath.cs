/*
 * When an object tagged Player enters this trigger, unlocks a Steam achievement and asks Steam to
 * store the updated stats.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Steamworks;
using UnityStandardAssets.Characters.FirstPerson;
using Rewired;

public class AchievementFirstDeath : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player") {
			SteamUserStats.SetAchievement("Suicide Guy");
			SteamUserStats.StoreStats();
		}
	}
}
