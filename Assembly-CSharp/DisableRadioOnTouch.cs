using UnityEngine;

public class DisableRadioOnTouch : MonoBehaviour
{
	public GameObject radio;
	
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {}

	void OnCollisionEnter (Collision target)
	{
		// Matched by exact object name, so renaming these ground objects stops the radio from
		// hiding.
		if (target.collider.gameObject.name == "Terrain" || 
		    target.collider.gameObject.name == "Terrain(1)" || 
		    target.collider.gameObject.name == "LadingZone") 
		{
			radio.SetActive(false);
		}
	}
}
