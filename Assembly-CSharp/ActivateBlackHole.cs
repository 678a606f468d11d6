/*
 * Sets the lhcmachine animator's BlackHole flag on every physics step that any collider stays in
 * this trigger, whatever its name or tag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;
using Rewired;

public class ActivateBlackHole : MonoBehaviour
{
	public Animator lhcmachine;
	public int test;
	void Update ()
	{
		
	}

	void OnTriggerStay (Collider col)
	{
		lhcmachine.SetBool("BlackHole", true);
		test = 1;
	}
}
