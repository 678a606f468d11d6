using UnityEngine;
using UnityEngine.SceneManagement;
using Steamworks;
using UnityStandardAssets.Characters.FirstPerson;
using Rewired;

public class AchievementsTest : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		// Sets the achievement every time this component starts; no StoreStats call follows here.
		SteamUserStats.SetAchievement("Suicide Guy");
	}

	// Update is called once per frame
	void Update ()
	{
		
	}
}
