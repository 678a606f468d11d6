using UnityEngine;

/// <summary>
/// Start and Update are empty, so this component has no effect yet.
/// </summary>
public class AudioMixerCutscene : MonoBehaviour {
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
