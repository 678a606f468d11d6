/*
 * Fires pooled rocks continuously while Interact is held and this object is the player's current
 * object, at most one shot per fireRate seconds. Start builds forty rock and dust pairs and caches
 * the Animator on animObj. Update aims from shotSpawn toward the camera's target and recycles
 * rocks with the half-pool rule. It also keeps the Animator's OnOff bool true only while this gun
 * is current and Interact is held.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Rewired;

[System.Serializable]
public class Boundary3
{
	public float xMin, xMax, zMin, zMax;
}

public class TommyGun : MonoBehaviour {

	public float speed;
	public Boundary boundary;
	
	public GameObject rock;
	public GameObject particleDust;
	public Transform shotSpawn;
	int shotIt;
	bool foundRock;
	
	/// <summary>
	/// Forty slots; rocks[i] uses dusts[i] as its impact effect.
	/// </summary>
	GameObject[] rocks = new GameObject[40];
	GameObject[] dusts = new GameObject[40];
	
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

	public GameObject animObj;
	private Animator anim;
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
		
		whatCanHit = rock.gameObject.GetComponent<RockCollision> ().whatIsCollision;
		
		input = GameObject.FindWithTag ("Player").GetComponent<ThirdPersonController> ().input;

		// animObj must carry an Animator, because Update reads and writes its OnOff bool every
		// frame.
		anim = animObj.GetComponent<Animator>();
		shotIt = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (chara == null) {
			chara = GameObject.FindWithTag ("Player").gameObject.GetComponent<ThirdPersonController> ();
		}
		if (input == null) {
			input = GameObject.FindWithTag ("Player").GetComponent<ThirdPersonController> ().input;
		}
		
		if (gameObject == chara.currentObj) {
			
			// Aiming starts at shotSpawn, the point rocks spawn from, so shots leave along the aim
			// line.
			aimer.transform.position = shotSpawn.transform.position;
			if (cam == null) {
				cam = GameObject.FindWithTag ("MainCamera").gameObject;
			}
			if(Physics.Linecast(cam.transform.position,cam.transform.position + cam.transform.forward*100, out aimSpot, whatCanHit)){
				aimer.transform.LookAt (aimSpot.point);
			}else{
				aimer.transform.LookAt (cam.transform.position + cam.transform.forward*100);
			}
			speedDir = aimer.transform.forward;
			transform.forward = speedDir;

		}


		
		// GetButton is true on every frame the button is held, so holding Interact keeps firing,
		// gated only by fireDelay.
		if (input.GetButton ("Interact")) {
			if (gameObject == chara.currentObj) {
				// With fireRate 0.1, holding Interact for one second fires at most about ten
				// rocks, and fewer if frames are slower than that.
				if(!fireDelay){
					fireDelay = true;
					StartCoroutine("FireRate");
					
					foundRock = false;
					while(shotIt<rocks.Length && foundRock == false)
					{
						if(!rocks[shotIt].gameObject.activeInHierarchy){
							curRock = rocks[shotIt];
							curRock.SetActive(true);
							foundRock = true;
							// With 40 rocks, shotIt 5 gives s = 5 - 20 = -15, which wraps to 25;
							// that rock is switched off if it is still active.
							s = shotIt - Mathf.RoundToInt(rocks.Length/2f);
							if(s < 0)
								s+= rocks.Length;
							if(rocks[s].gameObject.activeInHierarchy)
								rocks[s].gameObject.SetActive(false);
						}
						shotIt++;
					}
					// When the scan reaches the end of the pool, the next shot searches from index
					// 0.
					if(shotIt==rocks.Length)
						shotIt=0;
					
					
					// The rock spawns exactly at shotSpawn, with no forward offset.
					curRock.transform.position = shotSpawn.transform.position;
					curRock.gameObject.GetComponent<RockCollision> ().StartTimer ();
					rb = curRock.gameObject.GetComponent<Rigidbody> ();
					rb.velocity = speedDir * speed;
					curRock.transform.forward = speedDir;
				}
			}
			
		}
		// OnOff is written only when it changes. It is cleared whenever this gun is not the
		// current object, even while Interact is held.
		if (gameObject == chara.currentObj) {
			if (input.GetButton ("Interact")) {
				if(!anim.GetBool("OnOff")){
					anim.SetBool ("OnOff", true);
				}
			}else{
				if(anim.GetBool("OnOff"))
					anim.SetBool ("OnOff", false);
			}
		} else {
			if(anim.GetBool("OnOff"))
				anim.SetBool ("OnOff", false);
		}
	}
	
	/// <summary>
	/// Only one copy runs at a time, since a new one starts only after fireDelay has been cleared.
	/// </summary>
	IEnumerator FireRate(){
		yield return new WaitForSeconds(fireRate);
		fireDelay = false;
	}
}
