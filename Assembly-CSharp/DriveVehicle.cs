/*
 * Lets the Player-tagged character board, steer and leave this rigidbody vehicle. StartProcess
 * starts a 20-frame glide in Update that moves the character onto characterPos, then parents the
 * character and camera to the vehicle and sets startDriving. While driving, LateUpdate turns the
 * vehicle from the LH axis and FixedUpdate pushes it from the LV axis, with looping sounds on
 * three AudioSources. EndProcess picks a free side to step out, unparents both, and Update then
 * glides the character out over 20 frames. It then restores physics and collisions between layers
 * 0 and 8.
 */
using UnityEngine;
using Rewired;

public class DriveVehicle : MonoBehaviour {

	public GameObject characterPos;

	public bool justTurn;
	public bool leaveThroughRight;

	public bool limitRotation;
	public float rotationBounds;

	public GameObject turnPos;

	public LayerMask whatIsObstruction;

	private ThirdPersonController chara;
	private Player input;
	private Rigidbody charaRB;

	private GameObject cam;

	public AudioClip startSound;
	public AudioClip moveSound;
	public AudioClip reverseSound;
	public AudioClip rotateSound;

	private AudioSource moveS;
	private AudioSource rotS;
	private AudioSource engine;

	private Rigidbody rb;

	/// <summary>
	/// Set by StartProcess and cleared by Update once the entry glide reaches frame 20.
	/// </summary>
	[HideInInspector]
	public bool transportingOn;
	private bool startDriving;
	/// <summary>
	/// Counts entry-glide frames from 0 up to 20.
	/// </summary>
	private int onIt;

	[HideInInspector]
	public bool transportingOff;
	[HideInInspector]
	public bool thisVehicle;
	private Vector3 offPos;
	private int offIt;

	/// <summary>
	/// Steering multiplier: 1 or -1, so that turning flips while reversing.
	/// </summary>
	private float ySign;

	public float drivingSpeed;
	public float brakeIntensity;

	public float turnSpeed;

	private bool canRotate;

	void Start () {
		chara = GameObject.FindWithTag ("Player").gameObject.GetComponent<ThirdPersonController> ();

		input = chara.input;

		charaRB = chara.gameObject.GetComponent<Rigidbody> ();

		cam = GameObject.FindWithTag ("MainCamera").gameObject;

		rb = this.gameObject.GetComponent<Rigidbody> ();

		// The order of the components matters: first for movement, second for rotation, third for
		// the engine. At least three AudioSources are needed.
		AudioSource[] sources = this.gameObject.GetComponents<AudioSource>();
		moveS = sources[0];
		rotS = sources[1];
		engine = sources[2];
	}

	void Update () {

		if (chara == null) {

			chara = GameObject.FindWithTag ("Player").gameObject.GetComponent<ThirdPersonController> ();

		}

		if (input == null && chara != null) {

			input = chara.input;

		}

		if (transportingOn) {

			onIt = onIt + 1;

			// The Lerp factor is onIt/20. It is 0.05 on the first frame and 1 on the 20th, so the
			// character lands exactly on characterPos. The glide counts frames, not seconds.
			chara.transform.position = Vector3.Lerp(chara.transform.position, characterPos.transform.position, onIt/20f);
			chara.transform.forward = Vector3.Lerp (chara.transform.forward, characterPos.transform.forward, onIt / 20f);

			if (onIt == 20) {

				rb.isKinematic = false;

				// Parenting makes the character and camera ride along with the vehicle from here
				// on.
				chara.transform.SetParent (this.transform);
				cam.transform.SetParent (characterPos.transform);

				transportingOn = false;

				startDriving = true;

			}

		}

		if (transportingOff) {

			offIt = offIt + 1;

			chara.transform.position = Vector3.Lerp(chara.transform.position, offPos, offIt/20f);

			if (offIt == 20) {

				// Ends the exit glide and turns physics back on for both bodies, along with the
				// layer 0/8 collisions that StartProcess switched off.
				rb.isKinematic = false;

				transportingOff = false;

				charaRB.isKinematic = false;

				Physics.IgnoreLayerCollision (0, 8, false);

			}

		}

		if (startDriving) {

			// Clears roll on the vehicle and the camera every frame while driving.
			if (this.transform.eulerAngles.z != 0) {

				this.transform.eulerAngles = new Vector3(this.transform.eulerAngles.x, this.transform.eulerAngles.y, 0);

			}

			if (cam.transform.eulerAngles.z != 0) {

				cam.transform.eulerAngles = new Vector3(cam.transform.eulerAngles.x, cam.transform.eulerAngles.y, 0);

			}

		}

	}

	public void StartProcess () {

		thisVehicle = true;

		transportingOn = true;

		// The character is kinematic so physics can't fight the glide. Layers 0 and 8 ignore each
		// other so the character can overlap the vehicle.
		charaRB.isKinematic = true;

		chara.isDriving = true;

		chara.anim.SetBool ("holding", true);

		Physics.IgnoreLayerCollision (0, 8, true);

		rb.isKinematic = true;

		onIt = 0;

		engine.clip = startSound;
		engine.loop = true;

		engine.Play ();

	}

	public void EndProcess () {

		thisVehicle = false;

		transportingOff = true;

		offIt = 0;

		// Tests a 1-unit ray on the preferred side. If it hits an obstruction, the exit point
		// moves to the other side. Example: with leaveThroughRight set and a wall to the right,
		// offPos = characterPos - right, one unit to the left.
		if (leaveThroughRight) {

			if (!Physics.Raycast (characterPos.transform.position, characterPos.transform.right, 1, whatIsObstruction)) {

				offPos = characterPos.transform.position + characterPos.transform.right;

			}

			else {

				offPos = characterPos.transform.position - characterPos.transform.right;

			}

		}

		else {

			if (!Physics.Raycast (characterPos.transform.position, -characterPos.transform.right, 1, whatIsObstruction)) {

				offPos = characterPos.transform.position - characterPos.transform.right;

			}

			else {

				offPos = characterPos.transform.position + characterPos.transform.right;

			}

		}

		// The vehicle stays kinematic until Update finishes the exit glide.
		rb.isKinematic = true;

		startDriving = false;

		chara.anim.SetBool ("holding", false);

		chara.isDriving = false;

		// Unparenting lets the exit glide work in world space, so the vehicle no longer carries
		// the character or camera.
		chara.transform.SetParent (null);
		cam.transform.SetParent (null);

		moveS.Stop ();
		rotS.Stop ();
		engine.Stop ();

	}

	void LateUpdate () {

		if (startDriving) {

			if (input.GetAxis ("LH") != 0) {

				if (!rotS.isPlaying) {

					rotS.clip = rotateSound;
					rotS.loop = true;
					rotS.Play ();

				}

				canRotate = true;

				if (limitRotation) {

					// localEulerAngles.y lies in [0,360). With rotationBounds 30, y=35 blocks
					// further positive input. y=320 gives 320-360 = -40, which is below -30, so
					// further negative input is blocked.
					if ((input.GetAxis ("LH") > 0 && (this.transform.localEulerAngles.y > rotationBounds && this.transform.localEulerAngles.y < 180))
					    || (input.GetAxis ("LH") < 0 && this.transform.localEulerAngles.y - 360 < -rotationBounds && this.transform.localEulerAngles.y > 180)) {

						canRotate = false;

					}

				}

				if (justTurn) {

					ySign = 1;

				}

				else {

					// Mathf.Sign returns 1 for 0, so a stationary vehicle steers as if moving
					// forward.
					ySign = Mathf.Sign (input.GetAxis ("LV"));

				}

				if (canRotate) {

					// Turns turnSpeed*LH degrees on each LateUpdate call.
					this.transform.RotateAround (this.transform.position, this.transform.up, turnSpeed * input.GetAxis ("LH") * ySign);

				}

			}

			else if (rotS.isPlaying) {

				rotS.Stop ();

			}

		}

		// Runs even when not driving, so the vehicle always stays level on local x and z.
		if (this.transform.localEulerAngles.x != 0 || this.transform.localEulerAngles.z != 0) {

			this.transform.localEulerAngles = new Vector3 (0, this.transform.localEulerAngles.y, 0);

		}

	}

	void FixedUpdate () {

		if (startDriving) {

			if (!justTurn) {

				if (input.GetAxis ("LV") > 0) {

					// Multiplying by rb.mass makes the acceleration LV*drivingSpeed whatever the
					// vehicle's mass.
					rb.AddForce (this.transform.forward * input.GetAxis ("LV") * drivingSpeed * rb.mass, ForceMode.Force);

					// The clip check restarts the sound when the direction switches from reverse
					// to forward.
					if (!moveS.isPlaying || moveS.clip != moveSound) {

						moveS.clip = moveSound;
						moveS.loop = true;
						moveS.Play ();

					}

				}

				if (input.GetAxis ("LV") < 0) {

					// LV is negative here, so the force points backward with strength
					// brakeIntensity.
					rb.AddForce (this.transform.forward * input.GetAxis ("LV") * brakeIntensity * rb.mass, ForceMode.Force);

					if (!moveS.isPlaying || moveS.clip != reverseSound) {

						moveS.clip = reverseSound;
						moveS.loop = true;
						moveS.Play ();

					}

				}

				if (input.GetAxis ("LV") == 0 && moveS.isPlaying) {

					moveS.Stop ();

				}

			}

		}

	}

}
