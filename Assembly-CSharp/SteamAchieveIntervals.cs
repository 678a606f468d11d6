/*
 * Starts a coroutine that calls SteamAPI.RunCallbacks, waits five seconds, then starts a fresh
 * copy of itself, pumping callbacks about every five seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Steamworks;
using UnityStandardAssets.Characters.FirstPerson;
using Rewired;

public class SteamAchieveIntervals : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		StartCoroutine(Check());
	}
	
	IEnumerator Check ()
	{
		SteamAPI.RunCallbacks();
		yield return new WaitForSeconds(5);
		StartCoroutine(Check());
	}
}
