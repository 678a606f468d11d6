/*
 * Counts how many of four computer animators have ever had "OnOff" true, counting each computer
 * once. Every frame the count selects a voice flag on voice1, and a count of four also deactivates
 * halbig.
 */
using UnityEngine;

public class HalBigVoices : MonoBehaviour {

	public Animator computer1;
	public Animator computer2;
	public Animator computer3;
	public Animator computer4;
	public Animator halbig;
	public Animator voice1;
	public int activations;
	public bool activate1;
	public bool activate2;
	public bool activate3;
	public bool activate4;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// The activateN latch counts each computer once, even if its flag stays true across frames
		// or toggles off and on again.
		if (computer1.GetBool ("OnOff") && !activate1){
			activations++;
			activate1 = true;
		}
		if (computer2.GetBool ("OnOff") && !activate2){
			activations++;
			activate2 = true;
		}
		if (computer3.GetBool ("OnOff") && !activate3){
			activations++;
			activate3 = true;
		}
		if (computer4.GetBool ("OnOff") && !activate4){
			activations++;
			activate4 = true;
		}
		
		// The "Voice" flags are never cleared, so once all four computers have counted, Voice4 and
		// any earlier flags already set are all true.
		if (activations == 4){
			halbig.SetBool ("Deactivated" , true);
		}

		// A flag is only set when the count sits on that exact value during a frame. If computers
		// 1 and 3 both turn on in the same frame, the count jumps from 0 to 2 and Voice1 is never
		// set.
		if (activations == 1){
			voice1.SetBool ("Voice1" , true);
		}

		if (activations == 2){
			voice1.SetBool ("Voice2" , true);
		}

		if (activations == 3){
			voice1.SetBool ("Voice3" , true);
		}

		if (activations == 4){
			voice1.SetBool ("Voice4" , true);
		}
	}
}
