using UnityEngine;

public class EnableSphereEnergy : MonoBehaviour
{
	public GameObject sphereenergy;

	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update ()
	{
		// Forced on every frame, so disabling it from elsewhere won't last while this component is
		// enabled.
		sphereenergy.SetActive (true);
	}
}
