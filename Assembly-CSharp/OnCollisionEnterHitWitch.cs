/*
 * When Character collides, this sets test and the inspector-named bool on the witch animator.
 */
using UnityEngine;

public class OnCollisionEnterHitWitch : MonoBehaviour
{
	public Animator witch;
	public string hitheavystring;
	public bool test;
	
	void OnCollisionEnter (Collision col)
	{
		if (col.gameObject.name == "Character") 
		{
			test = true;

			witch.SetBool (hitheavystring, true);
		}
	}
}
