/*
 * This spawns a pair of barrels at the two positions with this object's rotation, then waits 3.5
 * seconds before the next pair.
 */
using UnityEngine;
using System.Collections;

public class InstantiateBarrel : MonoBehaviour
{
	public GameObject barrelprefab;
	public GameObject position1;
	public GameObject position2;
	
	public bool test;

	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () 
	{
		if (!test) 
		{
			StartCoroutine(InstantiatePrefabs());
		}
	}

	IEnumerator InstantiatePrefabs()
	{
		Instantiate(barrelprefab, position1.transform.position, transform.rotation);
		
		Instantiate(barrelprefab, position2.transform.position, transform.rotation);
		
		// test is set before the wait so Update starts no other spawn while this one is pending.
		test = true;

		yield return new WaitForSeconds(3.5f);
		
			test = false;
	}
}
