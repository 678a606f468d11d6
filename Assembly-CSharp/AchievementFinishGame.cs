/*
 * Unlocks and saves the Steam "Game Completed!" achievement once, when this object starts.
 */
using UnityEngine;

public class AchievementFinishGame : MonoBehaviour 
{
	void Start () 
	{
		Steamworks.SteamUserStats.SetAchievement ("Game Completed!");
		Steamworks.SteamUserStats.StoreStats ();
	}
}
