/*
 * Keeps the door's "OnOff" true while a Player-tagged collider stays in the trigger and clears it
 * once that collider exits.
 */
using UnityEngine;

public class DoorSpace : MonoBehaviour {

	public Animator door;
	public int test;

	void OnTriggerStay(Collider target){
		if (target.tag == "Player") {
			test = 1;
			door.SetBool ("OnOff", true);
		}
	}

	void OnTriggerExit(Collider target){
		if (target.tag == "Player") {
			test = 1;
			door.SetBool ("OnOff", false);
		}
	}
}
