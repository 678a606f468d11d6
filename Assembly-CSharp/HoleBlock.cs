/*
 * Hides block while an object named "VendingMachine" or "Printer" stays in this trigger, and shows
 * it again when such an object exits.
 */
using UnityEngine;

public class HoleBlock : MonoBehaviour {

	public GameObject block;


	void Update () {
		
	}


	void OnTriggerStay (Collider other){
		if (other.gameObject.name == "VendingMachine" || other.gameObject.name == "Printer") {
			block.SetActive(false);
		}
	}
	/// <summary>
	/// With both objects inside, one leaving shows the block until the other's next stay callback
	/// hides it again.
	/// </summary>
	void OnTriggerExit (Collider other){
		if (other.gameObject.name == "VendingMachine" || other.gameObject.name == "Printer") {
			block.SetActive(true);
		}
	}
}
