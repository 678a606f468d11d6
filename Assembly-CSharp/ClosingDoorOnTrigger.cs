/*
 * This sets test and closes the door animator when Character enters the trigger.
 */
using UnityEngine;

public class ClosingDoorOnTrigger : MonoBehaviour
{
	public Animator door;
	
	public bool test;
	
	void OnTriggerEnter (Collider col2)
	{
		if (col2.gameObject.name == "Character") 
		{
			test = true;

			door.SetBool ("Closed", true);
		}
	}
}
