/*
 * The egg moves through cooking levels. The trigger handler picks the next level from the
 * animator's current EggLevel state. Update then starts the matching coroutine when reenable
 * allows it. Each coroutine holds its Level bool for three seconds, then sets reenable again and
 * moves cooking one step down.
 */
using UnityEngine;
using System.Collections;

public class CookEgg : MonoBehaviour
{
	public Animator egg;
	
	public bool test;
	public int cooking;
	public bool reenable;
	
	void Update ()
	{
		// Clearing reenable here stops later frames from starting another copy until the coroutine
		// running now sets it again.
		if (cooking == 1 && reenable) 
		{
			reenable = false;

			StartCoroutine (Cooking1 ());
		}

		if (cooking == 2 && reenable) 
		{ 
			reenable = false;

			StartCoroutine (Cooking2 ());
		}

		// Level3 is set on every frame while cooking is 3, even when reenable is false.
		if (cooking == 3)
		{
			egg.SetBool ("Level3", true);
			
			if (reenable)
			{
				reenable = false;
				
				egg.SetBool ("Level3", true);

				StartCoroutine (Cooking3 ());
			}
		}
	}

	void OnTriggerEnter (Collider col3)
	{ 
		// Which Cook object entered makes no difference; the current state alone sets the level.
		// For example, EggLevel1 with any Cook gives cooking 2.
		if (egg.GetCurrentAnimatorStateInfo (0).IsName ("EggLevel0"))
		{
			if (col3.gameObject.name == "Cook1") 
			{
				cooking = 1;
			}
			
			if (col3.gameObject.name == "Cook2") 
			{
				cooking = 1;
			}

			if (col3.gameObject.name == "Cook3") 
			{
				cooking = 1;
			}
		}

		if (egg.GetCurrentAnimatorStateInfo (0).IsName ("EggLevel1"))
		{
			if (col3.gameObject.name == "Cook2") 
			{
				cooking = 2;
			}
			
			if (col3.gameObject.name == "Cook3") 
			{
				cooking = 2;
			}

			if (col3.gameObject.name == "Cook1") 
			{
				cooking = 2;
			}
		}

		if (egg.GetCurrentAnimatorStateInfo (0).IsName ("EggLevel2"))
		{
			if (col3.gameObject.name == "Cook3") 
			{
				cooking = 3;
			}
			
			if (col3.gameObject.name == "Cook1") 
			{
				cooking = 3;
			}

			if (col3.gameObject.name == "Cook2") 
			{
				cooking = 3;
			}
		}	
	}

	IEnumerator Cooking1 ()
	{
		egg.SetBool ("Level1", true);
		
		yield return new WaitForSeconds (3); 
		
		reenable = true;

		cooking = 0;
		
		egg.SetBool ("Level1", false);	
	}

	IEnumerator Cooking2 ()
	{
		egg.SetBool ("Level2", true);

		// These checks start Cooking3 only if the trigger raised cooking to 3 before that point.
		if (cooking == 3) 
		{
			StartCoroutine (Cooking3 ());
		}
		
		yield return new WaitForSeconds (3); 
		
		if (cooking == 3) 
		{
			StartCoroutine (Cooking3 ());
		}

		reenable = true;

		// With cooking at 1 and reenable true, the next Update starts Cooking1. So a finished
		// Cooking3 leads to Cooking2, then Cooking1, then cooking 0.
		cooking = 1;

		egg.SetBool ("Level2", false);	
	}

	IEnumerator Cooking3 ()
	{
		egg.SetBool ("Level3", true);
		
		yield return new WaitForSeconds (3); 
		
		reenable = true;

		cooking = 2;
		
		egg.SetBool ("Level3", false);	
	}
}
