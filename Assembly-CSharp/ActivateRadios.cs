/*
 * When an object named Character enters the trigger, this sets LeverOnOff false on all three radio
 * animators and raises the test flag.
 */
using UnityEngine;

public class ActivateRadios : MonoBehaviour
{
	public Animator radio1;
	public Animator radio2;
	public Animator radio3;
	
	public bool test;
	
	void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.name == "Character") 
		{
			radio1.SetBool ("LeverOnOff", false);
			radio2.SetBool ("LeverOnOff", false);
			radio3.SetBool ("LeverOnOff", false);

			test = true;
		}
	}
}
