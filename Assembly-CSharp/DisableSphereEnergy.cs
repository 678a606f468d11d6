using UnityEngine;

public class DisableSphereEnergy : MonoBehaviour
{
	public GameObject sphereenergy;

	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update ()
	{
		// Forced off every frame, so enabling it from elsewhere won't last while this component is
		// enabled.
		sphereenergy.SetActive (false);
	}
}
