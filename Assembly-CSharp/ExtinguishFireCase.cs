/*
 * On a particle collision involving an object named "Case", records the hit and sets "OnOff" false
 * on the case, screen and keyboard animators.
 */
using UnityEngine;

public class ExtinguishFireCase : MonoBehaviour {

	public bool hit;
	public Animator casepc;
	public Animator screen;
	public Animator keyboard;

	void OnParticleCollision(GameObject other)
	{
		if (other.gameObject.name == "Case") {
			Rigidbody body = other.GetComponent<Rigidbody>();
			hit = true;
			casepc.SetBool ("OnOff",false);
			screen.SetBool ("OnOff",false);
			keyboard.SetBool ("OnOff",false);
			
		}
	
	}

}
