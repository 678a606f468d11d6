/*
 * This activates objecttoenable and sets test when Character enters the trigger.
 */
using UnityEngine;

public class OnPlayerEnterActivate : MonoBehaviour
{
	public GameObject objecttoenable;
	
	public bool test;
	
	void OnTriggerEnter (Collider col2)
	{
		if (col2.gameObject.name == "Character") 
		{
			test = true;

			objecttoenable.SetActive (true);
		}
	}
}
