/*
 * Makes each portal of a linked pair teleport the player's body to a point two units in front of
 * the partner portal. The entry pose relative to this portal is carried over, and the camera moves
 * with the player. After a warp the partner's useDelay is set so it ignores the player. The
 * partner's own Update then starts DelayActive, which clears that flag after half a second, or
 * with a zero-second wait when the portals face differently. FixedUpdate reports a fast fall to
 * the controller, and the enter sound cycles through this object's AudioSources.
 */
using UnityEngine;
using System.Collections;

public class StepThroughPortal : MonoBehaviour {
	/// <summary>
	/// Assigned by ShootPortal when the pair is created.
	/// </summary>
	public GameObject otherPortal;
	StepThroughPortal otherCS;
	GameObject charRelative;
	GameObject cam;
	GameObject warpPoint;
	/// <summary>
	/// Set by the partner right after a warp; while true this portal does not warp the player.
	/// </summary>
	bool useDelay;
	/// <summary>
	/// Ensures DelayActive is started only once per delay.
	/// </summary>
	bool startedDelay;
	[HideInInspector]
	public AudioClip enterSound;
	AudioSource[] sounds;
	/// <summary>
	/// Index of the next AudioSource to play, cycling through 0 to 3.
	/// </summary>
	int psit;
	Rigidbody charaRB;
	public LayerMask whatIsPortal;
	ThirdPersonController chara;


	void Start(){
		sounds = gameObject.GetComponents<AudioSource>();
		psit = 0;
	}

	void Update(){
		if (useDelay == true && startedDelay == false) {
			StartCoroutine(DelayActive());
		}
	}

	void FixedUpdate(){
		if (charaRB != null){
			// charaRB is only cached after this portal has warped the player once. When the player
			// falls at 26 or more with no whatIsPortal collider within 100 units in front of this
			// portal, the controller is told about it. This only happens if the two portals differ
			// in height by more than 0.1.
			if (charaRB.velocity.y <= -26.0f && !Physics.Raycast(transform.position + transform.forward, transform.forward, 100, whatIsPortal)) {
				if (Mathf.Abs(transform.position.y - otherPortal.transform.position.y) > .1f){
					chara.portalDie = true;
					// The fall speed is redirected along the partner's facing, e.g. a velocity of
					// (0,-30,0) and a partner forward of (1,0,0) give (30,0,0).
					chara.portalVelo = otherPortal.transform.forward * Vector3.Magnitude (charaRB.velocity);
				}
			}
		}
	}

	void OnTriggerStay(Collider other) {
		// Only the player's solid collider counts, and only when this portal is not cooling down
		// and its partner is active.
		if (other.tag == "Player" && other.isTrigger == false && useDelay == false && otherPortal.gameObject.activeInHierarchy == true) {
			otherCS = otherPortal.GetComponent<StepThroughPortal>();
			otherCS.useDelay = true;
			otherCS.startedDelay = false;
			// Cached on the first warp through this portal, so capSpeed is set only that once.
			if (charRelative == null) {
				charRelative = other.gameObject.GetComponent<ThirdPersonController>().relative;
				other.gameObject.GetComponent<ThirdPersonController>().capSpeed = true;
			}
			if (warpPoint == null) {
				// One shared object named "portalpoint" serves as the warp pivot for every portal.
				warpPoint = GameObject.Find("portalpoint").gameObject;
			}
			if (cam == null) {
				cam = GameObject.FindWithTag("MainCamera").gameObject;
			}
			if (charaRB == null) {
				charaRB = other.gameObject.GetComponent<Rigidbody>();
			}
			if (chara == null){
				chara = other.gameObject.GetComponent<ThirdPersonController>();
			}
			// The pivot is placed on this portal facing into it. The player is parented to it, and
			// the camera to the player, so their poses are held relative to the entry face.
			warpPoint.transform.SetParent(transform);
			warpPoint.transform.localEulerAngles = Vector3.zero;
			warpPoint.transform.forward = -transform.forward;
			
			other.gameObject.transform.SetParent(warpPoint.transform);
			cam.transform.SetParent(other.gameObject.transform);

			// SetParent keeps world poses. Zeroing the local position and rotation afterwards then
			// moves and turns the pivot onto the partner, carrying the player and camera with it.
			warpPoint.transform.SetParent(otherPortal.transform);

			other.gameObject.transform.SetParent(warpPoint.transform);

			warpPoint.transform.localPosition = Vector3.zero;
			// Offsets the exit two units along the partner's forward.
			warpPoint.transform.position += otherPortal.transform.forward * 2.0f;
			warpPoint.transform.localEulerAngles = Vector3.zero;
			other.transform.localPosition = Vector3.zero;
			other.transform.SetParent(null);
			other.transform.localScale = Vector3.one;
			warpPoint.transform.SetParent(null);
			warpPoint.transform.localScale = Vector3.one;
			cam.transform.SetParent(null);
			// Keeps only the player's yaw and drops the camera's roll after the turn through the
			// portals.
			other.transform.localEulerAngles = new Vector3(0, other.transform.localEulerAngles.y, 0);
			cam.transform.localEulerAngles = new Vector3(cam.transform.localEulerAngles.x, cam.transform.localEulerAngles.y, 0);
			
			// Because psit reaches 3, this object needs at least four AudioSource components.
			sounds[psit].clip = enterSound;
			sounds[psit].loop = false;
			sounds[psit].Play();
			psit++;
			if (psit > 3) {
				psit = 0;
			}
		}
	}

	IEnumerator DelayActive(){
		startedDelay = true;
		// The forward y values are compared exactly: equal values, e.g. both on walls with y of 0,
		// wait half a second, and unequal values use a zero-second wait.
		if (transform.forward.y == otherPortal.transform.forward.y) {
			yield return new WaitForSeconds(.5f);
		} else {
			yield return new WaitForSeconds(.0f);
		}
		useDelay = false;
		startedDelay = false;
	}
}
