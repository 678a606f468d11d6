using UnityEngine;
using UnityEngine.SceneManagement;
using Steamworks;
using UnityStandardAssets.Characters.FirstPerson;
using Rewired;

public class LockAllAchievements : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		// Passing true resets achievements as well as stats, each time this component starts.
		SteamUserStats.ResetAllStats(true);
	}

	// Update is called once per frame
	void Update ()
	{
		
	}
}
