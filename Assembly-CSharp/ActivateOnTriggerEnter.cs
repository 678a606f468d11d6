/*
 * Hides the object at Start, then shows it while an object named exactly "Character" is inside
 * this trigger and hides it again on exit.
 */
using UnityEngine;

public class ActivateOnTriggerEnter : MonoBehaviour {

	public GameObject objecttodisable;
	// Use this for initialization
	void Start () {
		objecttodisable.SetActive (false);
	}
	
	void OnTriggerEnter(Collider col){
		if (col.gameObject.name == "Character") {
			objecttodisable.SetActive(true);
		}
	}
	
	void OnTriggerExit(Collider col){
		if (col.gameObject.name == "Character") {
			objecttodisable.SetActive(false);
		}
	}

}
