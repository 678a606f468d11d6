/*
 * Deactivates item once when this component starts.
 */
using UnityEngine;

public class StartingDeactivated : MonoBehaviour {

	public GameObject item;

	void Start () {
		item.active = false;
	}

	void Update () {
	
	}
}
