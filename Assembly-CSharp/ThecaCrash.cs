/*
 * When Radio or Chair hits this body, this opens the theca animator, hides steamy and sets
 * Surprised on trex. Update then clears Surprised through returnfalse 0.2 seconds later.
 */
using UnityEngine;
using System.Collections;

public class ThecaCrash : MonoBehaviour
{
	public Animator theca;
	public Animator trex;
	
	public GameObject steamy;
	
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update ()
	{
		// This runs on every frame while Surprised is true, which lasts until the first
		// returnfalse completes.
		if (trex.GetBool ("Surprised")) 
		{
			StartCoroutine(returnfalse());
		}
	}
	
	void OnCollisionEnter (Collision col)
	{
		if (col.gameObject.name == "Radio" || 
		    col.gameObject.name == "Chair") 
		{
			theca.SetBool("OnOff", true);
			trex.SetBool("Surprised", true);

			steamy.SetActive(false);
		}
	}

	IEnumerator returnfalse()
	{
		yield return new WaitForSeconds (0.2f);
		
		trex.SetBool("Surprised", false);
	}
}
