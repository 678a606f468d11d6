using UnityEngine;

/// <summary>
/// The first-person camera. It turns by the player's right stick, sits at the player's fpv bone
/// and has the player face where it looks through RelativeSet.
/// </summary>
public class CameraFollower : MonoBehaviour {

	public bool fpvInvertXAxis;
	public bool fpvInvertYAxis;
	public int cameraSpeed;

	[HideInInspector]
	public bool fpvMode;
	[HideInInspector]
	public bool isPaused;
	[HideInInspector]
	public Transform fpvPOS;

	private ThirdPersonController chara;

	void Start () {

		chara = GameObject.FindWithTag ("Player").GetComponent<ThirdPersonController> ();
		fpvPOS = chara.fpvBonePosition.transform;

	}

	void LateUpdate () {

		if (!isPaused) {

			float turnX = chara.input.GetAxis ("RH") * cameraSpeed;
			float turnY = chara.input.GetAxis ("RV") * cameraSpeed;

			if (fpvInvertXAxis) {

				turnX = -turnX;

			}

			if (fpvInvertYAxis) {

				turnY = -turnY;

			}

			// Pitch is kept short of straight up and down so the view never turns over.
			float pitch = Mathf.Clamp (Mathf.DeltaAngle (0, transform.eulerAngles.x) - turnY, -89f, 89f);

			transform.rotation = Quaternion.Euler (pitch, transform.eulerAngles.y + turnX, 0);
			transform.position = fpvPOS.position;

			chara.RelativeSet ();

		}

	}

}
