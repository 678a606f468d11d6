/*
 * While contact persists with one of two named objects, sets the lever's "LeverOnOff" once the
 * shovel's layer 0 state is "ShovelActivate"; nothing here clears it.
 */
using UnityEngine;

public class OnCollisionNameEnterActivateAnimatorIfAnimated : MonoBehaviour {

	public Animator animatoractivate;
	public Animator otheranimatoractivate;
	public bool activate;
	public string namecollider;
	public string namecollider2;
	public Animator shovel;
	
	void OnCollisionStay(Collision col){
		if (col.gameObject.name == namecollider || col.gameObject.name == namecollider2) {
			activate = true;
			// Because this runs on every contact step, contact can begin before the shovel reaches
			// that state and still trigger once it does.
			if (shovel.GetCurrentAnimatorStateInfo (0).IsName("ShovelActivate")){
				animatoractivate.SetBool ("LeverOnOff",true);
			}
		}
	}
}
