/*
 * Each frame reads three button animators' base-layer states: all in ButtonOn sets Activated on
 * the computer, machine and screen animators; all in ButtonOff clears it. Mixed states leave the
 * last result standing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;
using Rewired;

public class LHC : MonoBehaviour
{
	public Animator button1;
	public Animator button2;
	public Animator button3;
	public Animator lhcmachine;
	public Animator computerstart;
	public Animator screen2;
	public int test;
	// Use this for initialization
	void Start ()
	{
	}

	void Update ()
	{
		if (button1.GetCurrentAnimatorStateInfo(0).IsName("ButtonOn")) {
			if (button2.GetCurrentAnimatorStateInfo(0).IsName("ButtonOn")) {
				if (button3.GetCurrentAnimatorStateInfo(0).IsName("ButtonOn")) {
					test = 1;
					computerstart.SetBool("Activated", true);
					lhcmachine.SetBool("Activated", true);
					screen2.SetBool("Activated", true);
				}
			}

		} 
		// Separate from the on test; a layer is in one state at a time, so at most one of the two
		// branches runs per frame.
		if (button1.GetCurrentAnimatorStateInfo(0).IsName("ButtonOff")) {
			if (button2.GetCurrentAnimatorStateInfo(0).IsName("ButtonOff")) {
				if (button3.GetCurrentAnimatorStateInfo(0).IsName("ButtonOff")) {
				test = 1;
				computerstart.SetBool("Activated", false);
				lhcmachine.SetBool("Activated", false);
				screen2.SetBool("Activated", false);
				}
			}

		}
	}
}
