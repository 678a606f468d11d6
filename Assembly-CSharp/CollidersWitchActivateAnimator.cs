/*
 * When Character enters, this pushes the inspector-set truefalse and truefalsewitch values into
 * the two animators and shows or hides particlefly to match truefalse.
 */
using UnityEngine;

public class CollidersWitchActivateAnimator : MonoBehaviour
{
	public Animator collideranimator;
	public bool test;
	public Animator witch;
	public bool truefalsewitch;
	public bool truefalse;
	public GameObject particlefly;
	
	void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.name == "Character") 
		{
			collideranimator.SetBool ("OnOff", truefalse);
			witch.SetBool ("Fall", truefalsewitch);

			if(truefalse)
			{
				particlefly.SetActive (true);
			}
			
			if(!truefalse)
			{
				particlefly.SetActive (false);
			}

			test = true;
		}
	}
}
