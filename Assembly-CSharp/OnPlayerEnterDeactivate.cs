/*
 * This deactivates objecttodisable and sets test when Character enters the trigger.
 */
using UnityEngine;

public class OnPlayerEnterDeactivate : MonoBehaviour
{
	public GameObject objecttodisable;
	
	public bool test;
	
	void OnTriggerEnter (Collider col2)
	{
		if (col2.gameObject.name == "Character") 
		{
			test = true;

			objecttodisable.SetActive (false);
		}
	}
}
