/*
 * Shows item while a collider on the "Player" layer is inside this trigger, and hides it when that
 * collider leaves.
 */
using UnityEngine;

public class ActivateAtDistance : MonoBehaviour {

	public GameObject item;

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.layer == LayerMask.NameToLayer ("Player")) {
			item.active = true;
		}
	}

	void OnTriggerExit(Collider other) {
		if (other.gameObject.layer == LayerMask.NameToLayer ("Player")) {
			item.active = false;
		}
	}
}
