/*
 * On start this hides the magic walls and sets LeverOnOff true on all three radio animators.
 */
using UnityEngine;

public class DieWitch : MonoBehaviour
{
	public GameObject magicwalls;
	
	public Animator radio1;
	public Animator radio2;
	public Animator radio3;

	void Start ()
	{
		magicwalls.SetActive (false);
			
		radio1.SetBool ("LeverOnOff", true);
		radio2.SetBool ("LeverOnOff", true);
		radio3.SetBool ("LeverOnOff", true);
	}
	
	void Update () {}
}
