/*
 * Unlocks and saves the Steam "Donut" achievement when an object tagged Player collides with this
 * one.
 */
using UnityEngine;

public class AchievementDonut : MonoBehaviour
{	
	void Start () 
	{

	}

	void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.tag == "Player") 
		{
			Steamworks.SteamUserStats.SetAchievement ("Donut");
			Steamworks.SteamUserStats.StoreStats ();
		}
	}
}
