/*
 * Each frame measures the distance from the Player-tagged object, found once at Start, to this
 * object. It shows obj when that distance is strictly under distance and hides it at or beyond.
 */
using UnityEngine;

public class ActivateAtDistanceNew : MonoBehaviour {

	private GameObject chara;
	public GameObject obj;
	public float distance;
	private float dist;
	
	// Use this for initialization
	void Start () {
		chara = GameObject.FindWithTag("Player").gameObject;
		obj.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		
		dist = Vector3.Distance(chara.transform.position, transform.position);
		
		// Testing the current state first means SetActive is only called when the visibility has
		// to change.
		if(obj.activeInHierarchy == true && dist >= distance){
		
			obj.SetActive(false);
		
		}
		
		if(obj.activeInHierarchy == false && dist < distance){
		
			obj.SetActive(true);
		
		}
	
	}
}
