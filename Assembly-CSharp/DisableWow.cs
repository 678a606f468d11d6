/*
 * Deactivates wowarea when a Player-tagged object enters the trigger; nothing here reactivates it.
 */
using UnityEngine;

public class DisableWow : MonoBehaviour {

	public GameObject wowarea;
	public bool test;

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player") {
			wowarea.SetActive(false);
			test = true;
		}
	}
}
