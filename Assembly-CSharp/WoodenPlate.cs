using UnityEngine;

public class WoodenPlate : MonoBehaviour {

	public GameObject bolt1;
	public GameObject bolt2;
	public GameObject WoodenDoor;
	public Animator WoodenDoorAnimator;
	public Animator bolt1animator;
	public Animator bolt2animator;
	public bool bolt1activate;
	public bool bolt2activate;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// The door opens once both bolts are on, and nothing here closes it again.
		if (bolt1animator.GetBool ("OnOff") && bolt2animator.GetBool ("OnOff")){
			WoodenDoorAnimator.SetBool ("OnOff"  , true);
		}

	}

}
