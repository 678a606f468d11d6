/*
 * Gravity on this rigidbody marks whether the rabbit is held. Without gravity, the rabbit idles
 * and its NavMeshAgent is turned off. With gravity and a contact, returntorun restores running
 * after a delay.
 */
using UnityEngine;
using System.Collections;

public class RabbitTaken : MonoBehaviour
{
	public GameObject rabbit;
	public Animator rabbitanim;
	
	public bool taken;
	public bool collision;
	
	void Update ()
	{
		if (!GetComponent<Rigidbody>().useGravity) 
		{
			rabbitanim.SetBool("Idle", true);

			rabbit.GetComponent<NavMeshAgent>().enabled = false;

			taken = true;
		}

		if (GetComponent<Rigidbody>().useGravity && collision) 
		{
			taken = false;

			StartCoroutine(returntorun());
		}
	}

	void OnCollisionEnter()
	{
		collision = true;
	}

	void OnCollisionExit()
	{
		collision = false;
	}

	IEnumerator returntorun()
	{
		yield return new WaitForSeconds (3f);
		
		// If Update marked the rabbit as taken again during the three seconds, the rabbit stays
		// idle.
		if (!taken) 
		{	
			rabbit.GetComponent<NavMeshAgent>().enabled = true;

			rabbitanim.SetBool("Idle", false);

			taken = false;
		}
	}
}
