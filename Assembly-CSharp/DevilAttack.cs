/*
 * Holds the devil animator's Attack flag while an object named Character is inside this trigger:
 * true on entry, false on exit; other objects are ignored.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;
using Rewired;

public class DevilAttack : MonoBehaviour
{
	public Animator devil;
	public bool test;
	void OnTriggerEnter (Collider target)
	{
		if (target.gameObject.name == "Character") {
			test = true;
			devil.SetBool("Attack", true);
		}
	}

	void OnTriggerExit (Collider target)
	{
		if (target.gameObject.name == "Character") {
			test = false;
			devil.SetBool("Attack", false);
		}
	}
}
