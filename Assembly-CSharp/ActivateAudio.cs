/*
 * When this object collides with one named Radio, assigns otherClip to the audiosource object's
 * AudioSource and plays it, hides the cassette, disables the second cassette collider and plays
 * the insert sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;
using Rewired;

public class ActivateAudio : MonoBehaviour
{
	public Animator radio;
	public int test;
	public GameObject audiosource;
	public AudioClip otherClip;
	public GameObject cassette;
	public GameObject cassettecollider;
	public Collider cassettecollider2;
	public GameObject audioinsert;
	void OnCollisionEnter (Collision col)
	{
		if (col.gameObject.name == "Radio") {
			AudioSource audioSrc = audiosource.GetComponent<AudioSource>();
			audioSrc.clip = otherClip;
			audioSrc.Play();
			test = 1;
			cassette.SetActive(false);
			cassettecollider2.enabled = false;
			audioinsert.GetComponent<AudioSource>().Play();
		}
	}
}
