/*
 * Pools one violet and one yellow shot, plus their two portals, created once at Start and linked
 * to this shooter and to each other. When Interact is pressed while the player holds this object,
 * Update aims from the shot spawn toward what the camera looks at and launches one shot. It then
 * starts a ten-second coroutine that calls NextBallPlease. NextBallPlease hides the shot, plays
 * the create sound on the matching portal, switches to the other colour and allows the next shot.
 * The fireDelay flag allows only one shot in flight at a time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

[Serializable]
public class Boundary
{
	public float xMin, xMax, zMin, zMax;
}

public class ShootPortal : MonoBehaviour {
	/// <summary>
	/// Launch speed in units per second, applied to the unit aim direction.
	/// </summary>
	public float speed;
	public float tilt;
	public Boundary boundary;
	Rewired.Player input;
	public GameObject violetShot;
	public GameObject yellowShot;
	public GameObject violetPortal;
	public GameObject yellowPortal;
	public Transform shotSpawn;
	/// <summary>
	/// True selects the violet shot and false the yellow; it starts false, so the first shot is
	/// yellow.
	/// </summary>
	bool shotIt;
	public float fireRate;
	private float nextFire;
	Rigidbody rb;
	GameObject vBullet;
	GameObject yBullet;
	GameObject p1;
	GameObject p2;
	/// <summary>
	/// True from launch until NextBallPlease; while set, Interact presses are ignored.
	/// </summary>
	bool fireDelay;
	GameObject cam;
	ThirdPersonController chara;
	RaycastHit aimSpot;
	GameObject aimer;
	Vector3 speedDir;
	/// <summary>
	/// Copied at Start from the yellow shot's whatIsWall mask and used for the camera aim linecast.
	/// </summary>
	LayerMask whatCanHit;
	GameObject curBullet;
	public AudioClip portalCreateSound;
	public AudioClip portalEnterSound;
	AudioSource p1S;
	AudioSource p2S;
	public LayerMask whatIsPortal;

	void Start(){
		// Portals are created at the origin and deactivated below; each shot gets its portal, this
		// shooter and the portal mask.
		p1 = Instantiate(violetPortal, Vector3.zero, Quaternion.identity) as GameObject;
		vBullet = Instantiate(violetShot, shotSpawn.position, shotSpawn.rotation) as GameObject;
		vBullet.GetComponent<PortalBallCollision>().portal = p1;
		vBullet.GetComponent<PortalBallCollision>().pa = this;
		vBullet.GetComponent<PortalBallCollision>().whatIsPortalX = whatIsPortal;
		p2 = Instantiate(yellowPortal, Vector3.zero, Quaternion.identity) as GameObject;
		yBullet = Instantiate(yellowShot, shotSpawn.position, shotSpawn.rotation) as GameObject;
		yBullet.GetComponent<PortalBallCollision>().portal = p2;
		yBullet.GetComponent<PortalBallCollision>().pa = this;
		yBullet.GetComponent<PortalBallCollision>().whatIsPortalX = whatIsPortal;
		
		// Cross-links the pair so each StepThroughPortal knows where to send the player.
		p1.gameObject.GetComponent<StepThroughPortal>().otherPortal = p2;
		p2.gameObject.GetComponent<StepThroughPortal>().otherPortal = p1;
		
		p1S = p1.gameObject.GetComponent<AudioSource>();
		p2S = p2.gameObject.GetComponent<AudioSource>();
		
		p1.gameObject.GetComponent<StepThroughPortal>().enterSound = portalEnterSound;
		p2.gameObject.GetComponent<StepThroughPortal>().enterSound = portalEnterSound;
		vBullet.SetActive(false);
		yBullet.SetActive(false);
		p1.SetActive(false);
		p2.SetActive(false);
		whatCanHit = yBullet.GetComponent<PortalBallCollision>().whatIsWall;
		aimSpot = new RaycastHit();
		// A helper object used only to turn a target point into a direction through LookAt.
		aimer = new GameObject();
		aimer.gameObject.name = "Gun Aimer";
		// Requires a Player-tagged object with a ThirdPersonController to exist when Start runs.
		input = GameObject.FindWithTag("Player").GetComponent<ThirdPersonController>().input;
	}


	
	void Update () {
		// Re-fetches the player controller and its input whenever the cached reference is missing.
		if (chara == null){
			chara = GameObject.FindWithTag ("Player").gameObject.GetComponent<ThirdPersonController>();
			input = chara.gameObject.GetComponent<ThirdPersonController>().input;
		}
		if (chara.currentObj != null && input.GetButtonDown("Interact")){
			// Because of the outer null check, this effectively requires the player's current
			// object to be this one.
			if (gameObject == chara.currentObj || (chara.currentObj == null && gameObject == chara.curHighlighted.gameObject)){
			if (fireDelay == false) {
				if (cam == null){
					cam = GameObject.FindWithTag("MainCamera").gameObject;
				}
				aimer.transform.position = shotSpawn.transform.position;

				// Casts 100 units along the camera's view and aims the shot spawn at the hit
				// point, or at the point 100 units ahead. The shot therefore converges on what the
				// camera centres rather than flying parallel to it.
				if (Physics.Linecast(cam.transform.position, cam.transform.position + cam.transform.forward * 100, out aimSpot, whatCanHit)){
					aimer.transform.LookAt(aimSpot.point);
				}else{
					aimer.transform.LookAt(cam.transform.position + cam.transform.forward * 100);
				}
				speedDir = aimer.transform.forward;
				fireDelay = true;
				if (shotIt == true) {
					curBullet = vBullet;
				}else{
					curBullet = yBullet;
				}
				// Started by name so that NextBallPlease can cancel it with StopCoroutine using
				// the same string.
				StartCoroutine("FireRate");
				curBullet.gameObject.SetActive(true);
				
				// Flags cantCreate on the shot when a collider in whatIsPortal lies within 100
				// units of this object along the aim direction.
				if (Physics.Raycast(transform.position, speedDir, 100, whatIsPortal)){
					curBullet.gameObject.GetComponent<PortalBallCollision>().cantCreate = true;
				}else{
					curBullet.gameObject.GetComponent<PortalBallCollision>().cantCreate = false;
				}
				// The pooled shot keeps its last position, so it is moved back to the spawn before
				// its velocity is set. For example, speed 40 gives 40 units per second.
				curBullet.transform.position = shotSpawn.transform.position;
				rb = curBullet.gameObject.GetComponent<Rigidbody>();
				rb.velocity = speedDir * speed;
				curBullet.transform.forward = speedDir;
			}
		}
		}
	}

	/// <summary>
	/// Stops the pending timeout so it cannot end a later shot. The create sound plays on the
	/// portal of the colour just fired, violet p1 when shotIt is true. The colour then flips and
	/// firing is unlocked.
	/// </summary>
	public void NextBallPlease(){
		StopCoroutine("FireRate");
		curBullet.gameObject.SetActive(false);
		if (shotIt == true) {	
			p1S.clip = portalCreateSound;
			p1S.Play();
		} else {
			p2S.clip = portalCreateSound;
			p2S.Play();
		}
		shotIt = !shotIt;
		fireDelay = false;
	}

	/// <summary>
	/// Waits a fixed ten seconds, then ends the shot through NextBallPlease so that a shot that is
	/// still out is recalled.
	/// </summary>
	IEnumerator FireRate(){
		yield return new WaitForSeconds(10f);
		NextBallPlease();
	}
}
