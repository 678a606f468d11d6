/*
 * Unlocks the Steam "The Breaker" achievement when a Player-tagged object hits this one.
 */
using UnityEngine;

public class AchievementEggBroken : MonoBehaviour 
{

	void Start () 
	{
	
	}

	void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.tag == "Player") 
		{
			Steamworks.SteamUserStats.SetAchievement ("The Breaker");
			// SetAchievement only marks it locally; StoreStats sends it to Steam.
			Steamworks.SteamUserStats.StoreStats();
		}
	}
}
