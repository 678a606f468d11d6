/*
 * Plays this object's AudioSource from the start whenever any collider enters its trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;
using Rewired;

public class OnTriggerEnterActivateAudio : MonoBehaviour
{	
	void OnTriggerEnter ()
	{
            GetComponent<AudioSource>().Play();	
	}
}
