/*
 * Holds the cupole animator's "OnOff" true while a Player-tagged collider stays in this trigger
 * and clears it on exit.
 */
using UnityEngine;

public class CupoleMechanism : MonoBehaviour {

	public Animator mechanism;
	public Animator hal;
	public bool test;
	public Animator cupole;
	
	void OnTriggerStay(Collider target){
		if (target.tag == "Player") {
			test = true;
			cupole.SetBool ("OnOff", true);
		}
	}
	
	void OnTriggerExit(Collider target){
		if (target.tag == "Player") {
			cupole.SetBool ("OnOff", false);
		}
	}
}
