/*
 * Sets the death animator's "OnOff" when an object named "Character" enters the trigger; nothing
 * here resets it.
 */
using UnityEngine;

public class DeathPart1 : MonoBehaviour {

	public Animator animatordeath;
	public bool test;

	void OnTriggerEnter(Collider col){
		if (col.gameObject.name == "Character") {
			test = true;
			animatordeath.SetBool ("OnOff" , true);
		}
	}
}
