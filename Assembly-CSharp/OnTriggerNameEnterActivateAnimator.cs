/*
 * While a collider carrying one of three configured names stays in the trigger, sets "LeverOnOff"
 * and the other animator's "OnOff" true on every physics step. Nothing here sets them back to
 * false.
 */
using UnityEngine;

public class OnTriggerNameEnterActivateAnimator : MonoBehaviour {
	
	public Animator animatoractivate;
	public Animator otheranimatoractivate;
	public bool activate;
	public string namecollider;
	public string namecollider2;
	public string namecollider3;
	
	void OnTriggerStay(Collider col){
		if (col.gameObject.name == namecollider || col.gameObject.name == namecollider2 || col.gameObject.name == namecollider3) {
			activate = true;
			animatoractivate.SetBool ("LeverOnOff" , true);
			otheranimatoractivate.SetBool ("OnOff", true);
		}
	}
}
