/*
 * Reacts to a collider entering this trigger by playing the hit sound on baloonhit, setting hit,
 * and setting the Start flag on all sixteen bird animators. The response runs when the entering
 * object is named Flock Controller Free Roam Black, and also whenever testhitenable is true, for
 * any entering collider.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;
using Rewired;

public class BaloonHit : MonoBehaviour
{
	public GameObject baloonhit;
	public Animator bird1;
	public Animator bird2;
	public Animator bird3;
	public Animator bird4;
	public Animator bird5;
	public Animator bird6;
	public Animator bird7;
	public Animator bird8;
	public Animator bird9;
	public Animator bird10;
	public Animator bird11;
	public Animator bird12;
	public Animator bird13;
	public Animator bird14;
	public Animator bird15;
	public Animator bird16;
	/// <summary>
	/// Set once a hit is handled; nothing here clears it.
	/// </summary>
	public bool hit = false;
	/// <summary>
	/// When true, any collider entering the trigger fires the full response, whatever its name.
	/// </summary>
	public bool testhitenable;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{	
		
	}

	/// <summary>
	/// With a matching name and testhitenable both true, both blocks run in turn; the second Play
	/// call restarts the same source.
	/// </summary>
	void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.name == "Flock Controller Free Roam Black") {
			baloonhit.GetComponent<AudioSource>().Play();
			hit = true;
			bird1.SetBool("Start", true);
			bird2.SetBool("Start", true);
			bird3.SetBool("Start", true);
			bird4.SetBool("Start", true);
			bird5.SetBool("Start", true);
			bird6.SetBool("Start", true);
			bird7.SetBool("Start", true);
			bird8.SetBool("Start", true);
			bird9.SetBool("Start", true);
			bird10.SetBool("Start", true);
			bird11.SetBool("Start", true);
			bird12.SetBool("Start", true);
			bird13.SetBool("Start", true);
			bird14.SetBool("Start", true);
			bird15.SetBool("Start", true);
			bird16.SetBool("Start", true);
		}

		if (testhitenable) {
			baloonhit.GetComponent<AudioSource>().Play();
			hit = true;
			bird1.SetBool("Start", true);
			bird2.SetBool("Start", true);
			bird3.SetBool("Start", true);
			bird4.SetBool("Start", true);
			bird5.SetBool("Start", true);
			bird6.SetBool("Start", true);
			bird7.SetBool("Start", true);
			bird8.SetBool("Start", true);
			bird9.SetBool("Start", true);
			bird10.SetBool("Start", true);
			bird11.SetBool("Start", true);
			bird12.SetBool("Start", true);
			bird13.SetBool("Start", true);
			bird14.SetBool("Start", true);
			bird15.SetBool("Start", true);
			bird16.SetBool("Start", true);
		}
	}
}
