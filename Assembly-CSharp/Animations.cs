/*
 * Each Update it overwrites every flag by matching the names of the states the controller's anim
 * reports at that moment, so a flag holds only what the last Update saw. The controller is fetched
 * once in Start from the Player-tagged object, so that object must exist by then.
 */
using UnityEngine;

/// <summary>
/// Keeps the flags ThirdPersonController reads about the state its character animator is in:
/// the punch from layer 1, the rest from layer 0.
/// </summary>
public class Animations : MonoBehaviour {

	[HideInInspector]
	public bool inHardLand;
	[HideInInspector]
	public bool inFall;
	[HideInInspector]
	public bool inABoxPushingAnim;
	[HideInInspector]
	public bool locomotionBlend;
	[HideInInspector]
	public bool inALedgeClimbAnim;
	[HideInInspector]
	public bool inRunningLand;
	[HideInInspector]
	public bool inJump;
	[HideInInspector]
	public bool inSliding;
	[HideInInspector]
	public bool inAPucnhAnim;

	private ThirdPersonController chara;

	void Start () {

		chara = GameObject.FindWithTag ("Player").GetComponent<ThirdPersonController> ();

	}

	void Update () {

		AnimatorStateInfo baseLayer = chara.anim.GetCurrentAnimatorStateInfo (0);
		AnimatorStateInfo punchLayer = chara.anim.GetCurrentAnimatorStateInfo (1);

		inHardLand = baseLayer.IsName ("HardLand");
		inFall = baseLayer.IsName ("Fall");
		inABoxPushingAnim = baseLayer.IsName ("BlockPushing");
		locomotionBlend = baseLayer.IsName ("Locomotion");
		// Either of the two climb states sets this flag.
		inALedgeClimbAnim = baseLayer.IsName ("Mounting1") || baseLayer.IsName ("Mounting2");
		inRunningLand = baseLayer.IsName ("RunningLand");
		inJump = baseLayer.IsName ("Jump");
		inSliding = baseLayer.IsName ("SlidingDown");

		// Any of the three punch states sets this flag.
		inAPucnhAnim = punchLayer.IsName ("Punch1") || punchLayer.IsName ("Punch2") || punchLayer.IsName ("Punch3");

	}

}
