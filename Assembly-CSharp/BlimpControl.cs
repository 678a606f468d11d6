/*
 * Moves the blimp from flags that the On and Off methods set. Update moves it forward moveSpeed
 * units a second and turns it about its own vertical axis by rotationSpeed degrees a frame, a turn
 * not scaled by time. When both turns are on they cancel out, and rightState records which turn
 * was started last.
 */
using UnityEngine;

public class BlimpControl : MonoBehaviour {

	public GameObject blimp;

	public float moveSpeed;
	public float rotationSpeed;
	public float altitudeStep;

	[HideInInspector]
	public bool rightState;

	[HideInInspector]
	public int lowerAltitude;
	private int loweredSteps;

	private bool moveStraight;
	private bool leftRot;
	private bool rightRot;

	void Update () {

		if (moveStraight) {

			blimp.transform.Translate (Vector3.forward * moveSpeed * Time.deltaTime);

		}

		if (leftRot) {

			blimp.transform.RotateAround (blimp.transform.position, Vector3.up, -rotationSpeed);

		}

		if (rightRot) {

			blimp.transform.RotateAround (blimp.transform.position, Vector3.up, rotationSpeed);

		}

		// One step down for each bird hit counted since the last frame.
		if (lowerAltitude > loweredSteps) {

			// With altitudeStep 2, lowerAltitude rising from 1 to 3 drops the blimp by 4; setting
			// lowerAltitude lower drops nothing.
			blimp.transform.position -= Vector3.up * altitudeStep * (lowerAltitude - loweredSteps);
			loweredSteps = lowerAltitude;

		}

	}

	public void StraightOn () {

		moveStraight = true;

	}

	public void StraightOff () {

		moveStraight = false;

	}

	public void LRotOn () {

		leftRot = true;
		rightState = false;

	}

	public void LRotOff () {

		leftRot = false;

	}

	public void RRotOn () {

		rightRot = true;
		rightState = true;

	}

	public void RRotOff () {

		rightRot = false;

	}

}
