/*
 * Polls three button animators each frame and, once all three are in their ButtonDown state at the
 * same time, opens the door animator.
 */
using UnityEngine;

public class DoorStone3 : MonoBehaviour {

	public Animator button;
	public Animator button2;
	public Animator button3;

	public Animator door;

	public bool activated;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (button.GetCurrentAnimatorStateInfo(0).IsName("ButtonDown"))
		{
			if (button2.GetCurrentAnimatorStateInfo(0).IsName("ButtonDown"))
			{
				if (button3.GetCurrentAnimatorStateInfo(0).IsName("ButtonDown"))
				{
					// Nothing here sets these back to false, so a button that leaves ButtonDown
					// afterwards does not close the door.
					activated = true;
					door.SetBool ("Activated", true);
				}
			}
		}
	}
}
