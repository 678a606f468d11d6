/*
 * Caches the BlimpControl on the object tagged Handler at Start; every collision with this bird
 * then adds one to its lowerAltitude and sets the animator's Out flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;
using Rewired;

public class BirdHit : MonoBehaviour
{
	public Animator bird;
	public BlimpControl blimp;
	bool thisBirdHit;
	// Use this for initialization
	void Start ()
	{
		blimp = GameObject.FindWithTag("Handler").gameObject.GetComponent<BlimpControl>();
		thisBirdHit = false;
	}

	void OnCollisionEnter (Collision o)
	{
		thisBirdHit = true;
		blimp.lowerAltitude++;
		bird.SetBool("Out", true);
	}
}
