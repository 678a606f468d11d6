/*
 * On any collision entry, marks the key as falling and frees all Rigidbody constraints.
 */
using UnityEngine;

public class KeyFall : MonoBehaviour {

	public bool fall;
	
	void Update(){
		
	}

	void OnCollisionEnter(Collision col){
		fall = true;
		GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
	}
}
