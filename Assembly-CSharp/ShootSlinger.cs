/*
 * Fires pooled rocks along the camera's aim while this object is the player's current object.
 * Start builds thirty rock and dust pairs and gives each rock its dust. Update turns a helper
 * aimer toward the camera's target. On an Interact press, it takes the next inactive rock, places
 * and launches it, and starts its lifetime timer. FireRate limits how fast shots can follow each
 * other, and each rock's RockCollision handles its impact.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Rewired;

[System.Serializable]
public class Boundary2
{
	public float xMin, xMax, zMin, zMax;
}

public class ShootSlinger : MonoBehaviour {

	public float speed;
	public float tilt;
	public Boundary boundary;

	public GameObject rock;
	public GameObject particleDust;
	public Transform shotSpawn;
	int shotIt;
	bool foundRock;

	/// <summary>
	/// These are fixed pools: rocks[i] is paired with dusts[i] in Start.
	/// </summary>
	GameObject[] rocks = new GameObject[30];
	GameObject[] dusts = new GameObject[30];
	
	public float fireRate;
	private Rigidbody rb;
	private GameObject curRock;
	
	private bool fireDelay;

	private GameObject cam;
	private ThirdPersonController chara;
	private Player input;

	private RaycastHit aimSpot;
	private GameObject aimer;
	
	private Vector3 speedDir;
	LayerMask whatCanHit;
	int s;

	// Use this for initialization
	void Start () {
		for (int a = 0; a < rocks.Length; a++) {
			rocks [a] = Instantiate (rock, transform.position, Quaternion.identity) as GameObject;
			rocks [a].gameObject.SetActive (false);

			dusts [a] = Instantiate (particleDust, transform.position, Quaternion.identity) as GameObject;
			rocks [a].gameObject.GetComponent<RockCollision> ().particles = dusts [a];
			dusts [a].gameObject.GetComponent<ParticleSystem> ().Stop ();
		}

		aimSpot = new RaycastHit();
		aimer = new GameObject ();
		aimer.name = "Slingshot Aimer";

		// Aim casts use the layers that set off a rock's impact, so the aim point lands on
		// surfaces a rock reacts to.
		whatCanHit = rock.gameObject.GetComponent<RockCollision> ().whatIsCollision;

		input = GameObject.FindWithTag ("Player").GetComponent<ThirdPersonController> ().input;

		shotIt = 0;

	}
	
	// Update is called once per frame
	void Update () {
		// These lookups are retried each frame while null; chara is only filled in here, not in
		// Start.
		if (chara == null) {
			chara = GameObject.FindWithTag ("Player").gameObject.GetComponent<ThirdPersonController> ();
		}
		if (input == null) {
			input = GameObject.FindWithTag ("Player").GetComponent<ThirdPersonController> ().input;
		}

		if (gameObject == chara.currentObj) {

			aimer.transform.position = transform.position;
			if (cam == null) {
				cam = GameObject.FindWithTag ("MainCamera").gameObject;
			}
			// Aims at the first whatCanHit surface within 100 units along the camera's forward
			// ray, or else at the point 100 units ahead.
			if(Physics.Linecast(cam.transform.position,cam.transform.position + cam.transform.forward*100, out aimSpot, whatCanHit)){
				aimer.transform.LookAt (aimSpot.point);
			}else{
				aimer.transform.LookAt (cam.transform.position + cam.transform.forward*100);
			}
			speedDir = aimer.transform.forward;
			transform.forward = speedDir;
		}

	
		if (input.GetButtonDown ("Interact")) {
			if (gameObject == chara.currentObj) {
				// fireDelay blocks further shots until FireRate clears it fireRate seconds later.
				if(!fireDelay){
					fireDelay = true;
					StartCoroutine("FireRate");

					foundRock = false;
					// Scans forward from shotIt for an inactive rock. On a find, it also switches
					// off the rock half the pool behind: with 30 rocks, shotIt 4 gives s = 4 - 15
					// = -11, which wraps to 19.
					while(shotIt<rocks.Length && foundRock == false)
					{
						if(!rocks[shotIt].gameObject.activeInHierarchy){
							curRock = rocks[shotIt];
							curRock.SetActive(true);
							foundRock = true;
							s = shotIt - Mathf.RoundToInt(rocks.Length/2f);
							if(s < 0)
								s+= rocks.Length;
								// This check runs whether or not s wrapped; only the line above
								// belongs to the if.
								if(rocks[s].gameObject.activeInHierarchy)
									rocks[s].gameObject.SetActive(false);
						}
						shotIt++;
					}
					// When the scan reaches the end of the pool, the next shot searches from index
					// 0.
					if(shotIt==rocks.Length)
						shotIt=0;

					
					// The rock spawns 0.3 units ahead of shotSpawn along its parent's forward
					// axis.
					curRock.transform.position = shotSpawn.transform.position + shotSpawn.gameObject.transform.parent.transform.forward*0.3f;
					// Respawn deactivates the rock after ten seconds. A hit cancels that timer,
					// and the rock then stays active until the half-pool rule switches it off.
					curRock.gameObject.GetComponent<RockCollision> ().StartTimer ();
					rb = curRock.gameObject.GetComponent<Rigidbody> ();
					rb.velocity = speedDir * speed;
					curRock.transform.forward = speedDir;
				}
			}
			
		}
	}
	
	IEnumerator FireRate(){
		yield return new WaitForSeconds(fireRate);
		fireDelay = false;
	}
}
