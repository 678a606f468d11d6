/*
 * Handles the impact of a pooled rock. When it touches a layer in whatIsCollision, it plays its
 * assigned dust effect at its own position, enables the effect's kill colliders for two seconds,
 * plays a sound and moves itself 100 units up. The shooter calls StartTimer, and Respawn then
 * deactivates the rock after ten seconds so the pool can reuse it.
 */
using UnityEngine;
using System.Collections;

public class RockCollision : MonoBehaviour {

	[HideInInspector]
	public GameObject particles;


	public LayerMask whatIsCollision;
	private AudioSource sound;

	void Start(){
		sound = gameObject.GetComponent<AudioSource> ();
	}


	void OnCollisionStay(Collision x){
		// This is a bit test on the layer mask: layer 9 gives 1 << 9 = 512, so the body runs only
		// when bit 512 is set in whatIsCollision.
		if ((whatIsCollision.value & 1 << x.gameObject.layer) == 1 << x.gameObject.layer) {
			
			particles.gameObject.GetComponent<ParticleSystem> ().Play ();
			particles.gameObject.transform.position = transform.position;

			if (particles.gameObject.transform.FindChild ("Die") !=null) {
				particles.gameObject.transform.FindChild ("Die").gameObject.GetComponent<Collider> ().enabled = true;
				particles.gameObject.transform.FindChild ("Die2").gameObject.GetComponent<Collider> ().enabled = true;
				particles.gameObject.transform.FindChild ("DuckCollision").gameObject.GetComponent<Collider> ().enabled = true;
				StartCoroutine (RemoveDieBox ());
			}

			sound.Play ();
			transform.position += Vector3.up * 100;
			StopTimer ();
		}
	}


	public void StartTimer(){
		// The coroutine is started by name because StopTimer cancels it with
		// StopCoroutine(string), which only stops coroutines started by name.
		StartCoroutine ("Respawn");
	}

	void StopTimer(){
		StopCoroutine ("Respawn");
	}

	public IEnumerator Respawn(){
		yield return new WaitForSeconds (10); 
		gameObject.SetActive (false);
	}

	IEnumerator RemoveDieBox(){
		yield return new WaitForSeconds (2); 
		particles.gameObject.transform.FindChild ("Die").gameObject.GetComponent<Collider> ().enabled = false;
		particles.gameObject.transform.FindChild ("Die2").gameObject.GetComponent<Collider> ().enabled = false;
		particles.gameObject.transform.FindChild ("DuckCollision").gameObject.GetComponent<Collider> ().enabled = false;
	
	}
}
