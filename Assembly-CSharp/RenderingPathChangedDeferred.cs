using UnityEngine;

public class RenderingPathChangedDeferred : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Camera.main.renderingPath = RenderingPath.DeferredLighting;
	}
	
	// Update is called once per frame
	void Update () {
		// Reapplied every frame so the main camera keeps the deferred path.
		Camera.main.renderingPath = RenderingPath.DeferredLighting;
	}
}
