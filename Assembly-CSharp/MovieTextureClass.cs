/*
 * After waiting the given seconds, this puts movTexture on this renderer's material, plays it and
 * starts the audio source on audiologo.
 */
using UnityEngine;
using System.Collections;

public class MovieTextureClass : MonoBehaviour
{
	public MovieTexture movTexture;

	public int seconds;

	public GameObject audiologo;

	// Use this for initialization
	void Start()
	{
		StartCoroutine ("LoadLogo");
	}
	
	IEnumerator LoadLogo()
	{
		yield return new WaitForSeconds (seconds);
		
		GetComponent<Renderer>().material.mainTexture = movTexture;
		
		movTexture.Play ();
		
		audiologo.GetComponent<AudioSource>().Play ();
	}
}
