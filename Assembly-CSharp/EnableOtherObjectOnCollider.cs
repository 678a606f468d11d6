/*
 * Activates the linked object while a collider named Character stays in this trigger; nothing here
 * deactivates it again.
 */
using UnityEngine;

public class EnableOtherObjectOnCollider : MonoBehaviour {

	public GameObject otherobject;
	
	void OnTriggerStay(Collider col){
		if(col.gameObject.name == "Character"){
			otherobject.SetActive (true);
		}
	}
	
}
