/*
 * Ambient lighting stays black while Character is inside the trigger and returns to three fixed
 * colours once it leaves. Update applies the current choice every frame.
 */
using UnityEngine;

public class LightsOffOnPlayerEnter : MonoBehaviour
{
	public bool enter;

	/// <summary>
	/// OnTriggerStay sets enter again on each physics step that Character is inside, not only on
	/// entry.
	/// </summary>
	void OnTriggerStay(Collider col)
	{
		if (col.gameObject.name == "Character") 
		{
			enter = true;
		}
	}

	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.name == "Character") 
		{
			enter = false;
		}
	}

	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update ()
	{
		if (enter) 
		{
			RenderSettings.ambientLight = Color.black;
			RenderSettings.ambientEquatorColor = Color.black;
			RenderSettings.ambientGroundColor = Color.black;
		}

		else 
		{
			RenderSettings.ambientLight = new Color(0.6262435f, 0.7009405f,0.8602941f);
			RenderSettings.ambientEquatorColor = new Color(0.3946799f, 0.5918775f, 0.7352941f);
			RenderSettings.ambientGroundColor = new Color(0.8382353f,0.7457828f, 0.560878f);
		}
	}
}
