/*
 * Caches the AudioSource at Start; an object named Character entering the trigger plays it unless
 * it is already playing, so re-entry never restarts it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;
using Rewired;

public class OnTriggerEnterPlayerActivateAudio : MonoBehaviour
{	
	AudioSource audio;
	// Use this for initialization
	void Start ()
	{
		audio = GetComponent<AudioSource>();
	}
	
	void OnTriggerEnter (Collider col2)
	{
		if (col2.gameObject.name == "Character" && !audio.isPlaying) {
            audio.Play();	
		}
	}
}
