/*
 * This counts accepted items that fall into the trigger and pushes the count to the Water
 * parameter of boilingwater every frame. Separately, once waterblack reaches its WaterBlack state,
 * it sets Die on slurp.
 */
using UnityEngine;

public class BoilingWater : MonoBehaviour
{
	public Animator boilingwater;
	public bool activated;
	public int integerwater;
	
	public Animator waterblack;
	public Animator slurp;
	
	void Update ()
	{
		boilingwater.SetInteger ("Water", integerwater);
		
		if (waterblack.GetCurrentAnimatorStateInfo (0).IsName ("WaterBlack")) 
		{
			slurp.SetBool ("Die", true);
		}
	}
	
	void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.name == "BookRecipt" || 
		    col.gameObject.name == "ChickenRubber" || 
		    col.gameObject.name == "Bone" || 
		    col.gameObject.name == "rabbit@run" || 
		    col.gameObject.name == "MouseWizard") 
		{
			if (col.gameObject.name == "rabbit@run") 
			{
				col.gameObject.SetActive(false);
			}
			
			// Passing the collider to Destroy removes only that Collider component; the GameObject
			// stays, and only the rabbit is also deactivated.
			Destroy (col);

			integerwater++;

			activated = true;
		}
	}
}
