/*
 * Triggers the cage and spike animators when an object named AffectOnlyPickup enters, or in any
 * frame where this relic's Rigidbody has gravity off.
 */
using UnityEngine;

public class Relic : MonoBehaviour {

	public Animator cage;
	public Animator spikes;

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.name == "AffectOnlyPickup") {
			cage.SetBool ("Activated", true);
			spikes.SetBool ("Activated", true);
		}
	}

	void Update(){
		if (!GetComponent<Rigidbody> ().useGravity) {
			cage.SetBool ("Activated", true);
			spikes.SetBool ("Activated", true);
		}
	}
}
