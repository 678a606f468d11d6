/*
 * While a Player-tagged collider stays in the trigger, sets hal's "OnOff" and drives the mechanism
 * only when hal is not "Deactivated". On exit both flags are cleared.
 */
using UnityEngine;

public class HalMechanism : MonoBehaviour {

	public Animator mechanism;
	public Animator hal;
	public bool test;
	
	void OnTriggerStay(Collider target){
		if (target.tag == "Player") {
			test = true;
			// Checked every physics step, so deactivating hal stops the mechanism at once while
			// the player stands inside.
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
