using UnityEngine;

public class RotationObject : MonoBehaviour {
	
	public float velocity;
	
	// Update is called once per frame
	void Update () {
		// Degrees per second about local z, independent of frame rate, so velocity 90 makes a
		// quarter turn each second.
		transform.Rotate(0, 0, Time.deltaTime * velocity);
	}
}
