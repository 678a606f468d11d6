/*
 * While a Player is in the trigger, the mouse animator flees. The first time Cheese 1 is inside,
 * the mouse switches to its cheese and disabled states, and disabledmouse blocks any repeat.
 */
using UnityEngine;

public class Mouse : MonoBehaviour
{
	public Animator mouse;
	public GameObject collidertrigger;
	
	public bool disabledmouse;

	void Update () {}
	
	void OnTriggerStay (Collider theCollision)
	{
		if (theCollision.gameObject.tag == "Player") 
		{
			mouse.SetBool ("Flee", true);
		}
		
		if (theCollision.gameObject.name == "Cheese 1" && 
		    !disabledmouse) 
		{
			mouse.SetBool ("Cheese", true);
			
			mouse.SetBool ("DisabledMouse", true);

			disabledmouse = true;
		}
	}

	void OnTriggerExit (Collider theCollision)
	{
		if (theCollision.gameObject.tag == "Player") 
		{
			mouse.SetBool ("Flee", false);
		}
	}
}
