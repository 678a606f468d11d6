/*
 * When one of the listed barrel or bin objects collides, this sets test and holds HitBarrel1 on
 * the boss animator for two seconds.
 */
using UnityEngine;
using System.Collections;

public class FinalBoss : MonoBehaviour
{
	public Animator finalboss;
	
	public bool test;

	void OnCollisionEnter (Collision col)
	{
		// Names must match exactly, so instantiated copies are listed in their (Clone) forms.
		if (col.gameObject.name == "Barrel1" || 
		    col.gameObject.name == "Barrel1Usable(Clone)" || 
		    col.gameObject.name == "Barrel1Usable" || 
		    col.gameObject.name == "BarrelOne (1)" || 
		    col.gameObject.name == "BarrelOne(Clone)" || 
		    col.gameObject.name == "BarrelOne" || 
		    col.gameObject.name == "refuse_bin_3")
		{
			test = true;

			StartCoroutine(HitBarrel());
		}
	}

	IEnumerator HitBarrel()
	{
		finalboss.SetBool("HitBarrel1", true);

		yield return new WaitForSeconds (2.0f);

		finalboss.SetBool("HitBarrel1", false);
	}
}
