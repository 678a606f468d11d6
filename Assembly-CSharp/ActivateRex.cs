/*
 * Each frame, once food is inactive, this sets Attack on the trex animator.
 */
using UnityEngine;

public class ActivateRex : MonoBehaviour
{
	public GameObject food;
	public Animator trex;

	public bool eatenbool;
	
	void Update () 
	{
		if (!food.activeSelf) 
		{
			trex.SetBool("Attack", true);
		}
	}
}
