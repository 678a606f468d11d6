using UnityEngine;

public class RotatingSkybox : MonoBehaviour {

	public float adjustment;

	// Update is called once per frame
	void Update () {
		// Set from total time rather than accumulated, so adjustment 2 gives 20 after 10 seconds.
		RenderSettings.skybox.SetFloat("_Rotation", Time.time*adjustment);
	}
}
