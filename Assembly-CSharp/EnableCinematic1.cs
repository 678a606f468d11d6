using UnityEngine;

public class EnableCinematic1 : MonoBehaviour {

	public GameObject wowarea;
	public bool test;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Stored in PlayerPrefs, so the flag lasts beyond the current session once saved.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player") {
		test = true;
			PlayerPrefs.SetInt("Cinematic1", 1);		
		}

	}
}
