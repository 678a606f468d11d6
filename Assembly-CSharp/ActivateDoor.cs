/*
 * When an object tagged Player enters this trigger, sets the door animator's OnOff flag to true;
 * nothing here clears it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;
using Rewired;

public class ActivateDoor : MonoBehaviour
{
	public Animator door;
	public int test;
	void OnTriggerEnter (Collider target)
	{
		if (target.tag == "Player") {
			test = 1;
			door.SetBool("OnOff", true);
		}
	}
}
