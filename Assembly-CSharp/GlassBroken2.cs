/*
 * Sets the glass animator's Activated flag when an object named HammerGlass stays in this trigger
 * or stays in collision contact; both paths give the same result.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;
using Rewired;

public class GlassBroken2 : MonoBehaviour
{
	public Animator glass;
	public int test;

	public Animator hammer;
	void OnTriggerStay (Collider col)
	{
		if (col.gameObject.name == "HammerGlass") {
			test = 1;
			glass.SetBool("Activated",true);
		}
	}

	void OnCollisionStay (Collision col)
	{
		if (col.gameObject.name == "HammerGlass") {
			test = 1;
			glass.SetBool("Activated",true);
		}
	}
}
