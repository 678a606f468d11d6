/*
 * When an object named "FloppyDisk12" collides with this one, marks computer1 deactivated,
 * destroys the disk and sets the door's "OnOff".
 */
using UnityEngine;

public class ComputerDeactivated : MonoBehaviour {

	public Animator computer1;
	public bool test;
	public Animator doormetal;

	void OnCollisionEnter(Collision target){
		if (target.gameObject.name == "FloppyDisk12") {
			test = true;
			computer1.SetBool ("Deactivated", true);
			Destroy (target.gameObject);
			doormetal.SetBool ("OnOff" , true);
		}
	}
}
