/*
 * While an object named RockBall 1(Clone) or Skull3 stays in this trigger, opens the gate, flips
 * the lever and records the activation.
 */
using UnityEngine;

public class LeverActivate : MonoBehaviour {

	public Animator gate;
	public Animator lever;

	public bool activated;

	void OnTriggerStay(Collider col){
		if (col.gameObject.name == "RockBall 1(Clone)" || col.gameObject.name == "Skull3") {
			gate.SetBool ("Activated", true);
			lever.SetBool ("LeverOnOff", true);
			activated = true;
		}	
	}
}
