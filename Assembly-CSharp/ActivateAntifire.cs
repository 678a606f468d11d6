/*
 * Drives the water and lake states of an animated scene from a single switch flag, the "OnOff"
 * parameter of antifire1. The trigger callbacks below write that flag on all nineteen antifire
 * animators, and each frame Update reads it back from antifire1 alone. Update then sets three lake
 * stages, each gated on more conditions than the last. Because the three checks run in order
 * within one frame, a later stage overwrites the water objects set by an earlier one.
 */
using UnityEngine;

public class ActivateAntifire : MonoBehaviour {

	public Animator antifire1;
	public Animator antifire2;
	public Animator antifire3;
	public Animator antifire4;
	public Animator antifire5;
	public Animator antifire6;
	public Animator antifire7;
	public Animator antifire8;
	public Animator antifire9;
	public Animator antifire10;
	public Animator antifire11;
	public Animator antifire12;
	public Animator antifire13;
	public Animator antifire14;
	public Animator antifire15;
	public Animator antifire16;
	public Animator antifire17;
	public Animator antifire18;
	public Animator antifire19;
	public Animator lake;
	public GameObject blockwater;
	public GameObject closedwindow;
	public GameObject waterhole;
	public GameObject waterwindow;
	public bool test;
	

	void Update () {

		// Stage one follows the switch alone; switching off also hides waterwindow, which only the
		// later stages show.
		if (antifire1.GetBool ("OnOff")) {
			lake.SetBool ("Lake1" , true);
			waterhole.active = true;
		}else{
			lake.SetBool ("Lake1" , false);
			waterhole.active = false;
			waterwindow.active = false;
		}
		
		// When blockwater is inactive this overrides stage one in the same frame, e.g. switch on
		// and blockwater inactive gives waterhole hidden and waterwindow shown.
		if (antifire1.GetBool ("OnOff") && !blockwater.active) {
			lake.SetBool ("Lake2",true);
			waterhole.active = false;
			waterwindow.active = true;
			test = true;
		}else{
			lake.SetBool ("Lake2" , false);
		}
		
		// Lake3 is only ever set true here, so once reached it stays set even after the switch
		// turns off.
		if (antifire1.GetBool ("OnOff") && !blockwater.active && !closedwindow.active) {
			lake.SetBool ("Lake3",true);
			waterwindow.active = false;
		}
	}
	
	/// <summary>
	/// There is no tag or name check: any collider staying in the trigger switches every animator
	/// on, once per physics step.
	/// </summary>
	void OnTriggerStay (Collider other){
		antifire1.SetBool ("OnOff", true);
		antifire2.SetBool ("OnOff", true);
		antifire3.SetBool ("OnOff", true);
		antifire4.SetBool ("OnOff", true);
		antifire5.SetBool ("OnOff", true);
		antifire6.SetBool ("OnOff", true);
		antifire7.SetBool ("OnOff", true);
		antifire8.SetBool ("OnOff", true);
		antifire9.SetBool ("OnOff", true);
		antifire10.SetBool ("OnOff", true);
		antifire11.SetBool ("OnOff", true);
		antifire12.SetBool ("OnOff", true);
		antifire13.SetBool ("OnOff", true);
		antifire14.SetBool ("OnOff", true);
		antifire15.SetBool ("OnOff", true);
		antifire16.SetBool ("OnOff", true);
		antifire17.SetBool ("OnOff", true);
		antifire18.SetBool ("OnOff", true);
		antifire19.SetBool ("OnOff", true);
	}
	
	/// <summary>
	/// Any collider leaving switches all off, but another collider still inside turns them back on
	/// at its next stay callback.
	/// </summary>
	void OnTriggerExit (Collider other){
		antifire1.SetBool ("OnOff", false);
		antifire2.SetBool ("OnOff", false);
		antifire3.SetBool ("OnOff", false);
		antifire4.SetBool ("OnOff", false);
		antifire5.SetBool ("OnOff", false);
		antifire6.SetBool ("OnOff", false);
		antifire7.SetBool ("OnOff", false);
		antifire8.SetBool ("OnOff", false);
		antifire9.SetBool ("OnOff", false);
		antifire10.SetBool ("OnOff", false);
		antifire11.SetBool ("OnOff", false);
		antifire12.SetBool ("OnOff", false);
		antifire13.SetBool ("OnOff", false);
		antifire14.SetBool ("OnOff", false);
		antifire15.SetBool ("OnOff", false);
		antifire16.SetBool ("OnOff", false);
		antifire17.SetBool ("OnOff", false);
		antifire18.SetBool ("OnOff", false);
		antifire19.SetBool ("OnOff", false);
	}
}
