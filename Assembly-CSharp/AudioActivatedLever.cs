/*
 * Sets the stomp animator's "Activate" flag while a Player-tagged collider stays in the trigger
 * and the lever's layer 0 state is "On". The lever's "Off" state clears the flag.
 */
using UnityEngine;

public class AudioActivatedLever : MonoBehaviour {

	public GameObject audiostomp;
	public Animator lever;
	public Animator audiostompanim;
	public bool stay;
	
	// Update is called once per frame
	void Update () {
	if (stay == true) {
			if (lever.GetCurrentAnimatorStateInfo (0).IsName ("On")){
				audiostompanim.SetBool ("Activate" , true);
			}
		}	
		// This check is not gated on stay, so turning the lever off clears the flag even with the
		// player away; in any other lever state the flag is left as it is.
		if (lever.GetCurrentAnimatorStateInfo (0).IsName ("Off")){
			audiostompanim.SetBool ("Activate" , false);
		}
		
	}
	
	void OnTriggerStay(Collider col){
		if (col.tag == "Player") {
			stay = true;
		}
	}
	
	void OnTriggerExit(Collider col){
		if (col.tag == "Player") {
			stay = false;
		}
	}
}
