/*
 * While a Player-tagged collider stays in the trigger, sets hal's "OnOff" and runs the mechanism
 * only if hal's "Deactivated" flag is false. Exit clears both.
 */
using UnityEngine;

public class HalBigMechanism : MonoBehaviour {

	public Animator mechanism;
	public Animator hal;
	public bool test;
	
	void OnTriggerStay(Collider target){
		if (target.tag == "Player") {
			test = true;
			// This is re-read every physics step, so the mechanism stops as soon as "Deactivated"
			// turns true, even with the player still inside.
			if (!hal.GetBool ("Deactivated")){
				mechanism.SetBool ("OnOff", true);
			}else{
				mechanism.SetBool ("OnOff", false);
			}
			hal.SetBool ("OnOff", true);
		}
	}
	
	void OnTriggerExit(Collider target){
		if (target.tag == "Player") {
			test = true;
			mechanism.SetBool ("OnOff", false);
			hal.SetBool ("OnOff", false);
		}
	}
}
