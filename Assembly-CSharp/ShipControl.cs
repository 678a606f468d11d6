/*
 * Drives a scene from levers. HRotOn and VRotOn turn spaceBox around world up or forward in
 * Update, and each call flips the direction of spin. Each also stops the other rotation and the
 * button's lever. StraightOn stops both rotations, starts the booster animation and makes
 * FixedUpdate move sun right at moveSpeed. When it's off, sun's velocity is set to zero every
 * step.
 */
using UnityEngine;

public class ShipControl : MonoBehaviour {

	public GameObject spaceBox;
	public GameObject sun;
	public GameObject hLever;
	public GameObject vLever;
	public GameObject button;

	private ActivateLever hl;
	private ActivateLever vl;
	private ActivateLever bt;

	public Animator booster;

	public float moveSpeed;
	public float rotationSpeed;

	[HideInInspector]
	public bool horizontalRot;
	private bool hRotType;

	[HideInInspector]
	public bool verticalRot;
	private bool vRotType;

	[HideInInspector]
	public bool moveStraight;

	private Rigidbody sunRB;

	void Start () {
	
		sunRB = sun.gameObject.GetComponent<Rigidbody>();
		hl = hLever.gameObject.GetComponent<ActivateLever>();
		vl = vLever.gameObject.GetComponent<ActivateLever>();
		bt = button.gameObject.GetComponent<ActivateLever>();

	}

	void Update () {

		if (horizontalRot) {

			if (hRotType) {

				// Turns rotationSpeed degrees per frame, so the actual speed depends on frame
				// rate.
				spaceBox.transform.RotateAround(spaceBox.transform.position, Vector3.up, rotationSpeed);

			}

			else {

				spaceBox.transform.RotateAround(spaceBox.transform.position, Vector3.up, -rotationSpeed);

			}

		}

		if (verticalRot) {

			if (vRotType) {

				spaceBox.transform.RotateAround(spaceBox.transform.position, Vector3.forward, -rotationSpeed);

			}

			else {

				spaceBox.transform.RotateAround(spaceBox.transform.position, Vector3.forward, rotationSpeed);

			}

		}

	}

	void FixedUpdate () {

		if (moveStraight) {

			// Velocity is set directly every step, which overrides any other motion of sun.
			sunRB.velocity = Vector3.right * moveSpeed;

		}

		else {

			sunRB.velocity = Vector3.zero;

		}

	}

	public void HRotOn () {

		VRotOff ();
		bt.LeverOff ();

		horizontalRot = true;
		// Flips direction on each call. Starting from false, the first call spins with
		// +rotationSpeed and the second with -rotationSpeed.
		hRotType = !hRotType;

	}

	public void HRotOff () {

		horizontalRot = false;

	}

	public void VRotOn () {

		HRotOff ();
		bt.LeverOff ();

		verticalRot = true;
		vRotType = !vRotType;

	}

	public void VRotOff () {

		verticalRot = false;

	}

	public void StraightOn () {

		HRotOff ();
		VRotOff ();

		moveStraight = true;

		booster.SetBool ("OnOff", true);

	}

	public void StraightOff () {

		moveStraight = false;

		booster.SetBool ("OnOff", false);

	}

}
