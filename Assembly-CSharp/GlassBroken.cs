/*
 * When a collider tagged ActivatorMain enters, this sets glass OnOff and sets test to 1.
 */
using UnityEngine;

public class GlassBroken : MonoBehaviour
{
	public Animator glass;
	
	public int test;

	// Use this for initialization
	void Start () {}
	
	void OnTriggerEnter (Collider target)
	{
		if (target.tag == "ActivatorMain") 
		{
			test = 1;

			glass.SetBool ("OnOff", true);
		}
	}
}
