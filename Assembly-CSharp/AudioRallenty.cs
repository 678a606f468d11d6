/*
 * Each frame ties this AudioSource's pitch to Time.timeScale; at a scale of 0.5, pitch halves.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;
using Rewired;

public class AudioRallenty : MonoBehaviour
{
	public void Update()
	{
		GetComponent<AudioSource>().pitch = Time.timeScale;
	}
}
