/*
 * While a collider named Character stays in this trigger, each physics step blends
 * characterrigidb's velocity toward straight up at pipeSpeed and sets enter. The blend starts from
 * the velocity of the Player-tagged rigidbody found in Start.
 */
using UnityEngine;

public class Pipes : MonoBehaviour {

	private ThirdPersonController chara;
	private Rigidbody rb;

	public float pipeSpeed;
	public Rigidbody characterrigidb;

	public bool enter;

	void Start () {

		chara = GameObject.FindWithTag ("Player").GetComponent<ThirdPersonController>();
		rb = chara.gameObject.GetComponent<Rigidbody> ();

	}

	void OnTriggerStay (Collider other) {

		if (other.gameObject.name == "Character") {

			enter = true;

			// The Lerp fraction is fixedDeltaTime. At 0.02 this moves 2% of the way toward the
			// target each call.
			characterrigidb.velocity = Vector3.Lerp (rb.velocity, Vector3.up * pipeSpeed, Time.fixedDeltaTime);

		}

	}

}
