/*
 * Sets hal's "Deactivated" flag while a collider tagged "Activate" stays in the trigger; the exit
 * handler does not clear it, so it stays set.
 */
using UnityEngine;

public class HalDeactivated : MonoBehaviour {

	public Animator hal;
	public bool test;
	
	void OnTriggerStay(Collider target){
		if (target.tag == "Activate") {
			test = true;
			hal.SetBool ("Deactivated", true);
		}
	}
	
	void OnTriggerExit(Collider target){
		if (target.tag == "Activate") {
			test = true;
		}
	}
}
