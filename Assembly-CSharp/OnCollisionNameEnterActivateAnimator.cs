/*
 * Each new collision by an object carrying one of three configured names toggles the lever's
 * "LeverOnOff" and mirrors the new value into the other animator's "OnOff".
 */
using UnityEngine;

public class OnCollisionNameEnterActivateAnimator : MonoBehaviour {
	
	public Animator animatoractivate;
	public Animator otheranimatoractivate;
	public bool activate;
	public string namecollider;
	public string namecollider2;
	public string namecollider3;
	
	void OnCollisionEnter(Collision col){
		if (col.gameObject.name == namecollider || col.gameObject.name == namecollider2 || col.gameObject.name == namecollider3) {
			activate = true;
			// The lever flag is read and flipped: off gives both flags true, and the next hit
			// gives both false. The two stay in step only while nothing else writes either flag.
			if (!animatoractivate.GetBool ("LeverOnOff")){
				animatoractivate.SetBool ("LeverOnOff",true);
				otheranimatoractivate.SetBool ("OnOff" , true);
			}else{
				animatoractivate.SetBool ("LeverOnOff" , false);
				otheranimatoractivate.SetBool ("OnOff",false);
			}
		}
	}
}
