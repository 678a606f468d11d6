/*
 * Accepts one layer-9 object whose ObjectUsage.objType equals needsObjType and that the player
 * isn't holding. It snaps that object kinematically onto orientation. For "lightbulb" sockets,
 * activateObj is hidden in Start, shown on insert and hidden again when the plug leaves. The inUse
 * flag and currentPlug keep the socket to one plug at a time.
 */
using UnityEngine;

public class Socket : MonoBehaviour {

	public string needsObjType;
	public GameObject orientation;
	public GameObject activateObj;

	private bool inUse;

	private GameObject currentPlug;
	private ThirdPersonController tpc;

	void Start () {

		tpc = GameObject.FindWithTag ("Player").gameObject.GetComponent<ThirdPersonController> ();

		if (needsObjType == "lightbulb") {

			activateObj.gameObject.SetActive (false);

		}

	}

	void TriggerInstance () {

		if (needsObjType == "lightbulb") {

			activateObj.gameObject.SetActive (true);

		}

	}

	void ExitInstance () {

		if (needsObjType == "lightbulb") {

			activateObj.gameObject.SetActive (false);

		}

	}

	void OnTriggerStay (Collider x) {

		if (!inUse) {

			if (x.gameObject.layer == 9) {

				if (x.gameObject != tpc.currentObj) {

					// Any layer-9 object must carry ObjectUsage, or GetComponent returns null
					// here.
					if (x.gameObject.GetComponent<ObjectUsage>().objType == needsObjType) {

						inUse = true;

						currentPlug = x.gameObject;

						// Making it kinematic holds the plug in place against gravity after the
						// snap.
						x.gameObject.GetComponent<Rigidbody> ().isKinematic = true;

						x.gameObject.transform.position = orientation.transform.position;
						x.gameObject.transform.forward = orientation.transform.forward;

						TriggerInstance ();

					}

				}

			}

		}

	}

	void OnTriggerExit (Collider x) {

		if (inUse) {

			// Only the stored plug frees the socket, so other objects leaving the trigger are
			// ignored.
			if (x.gameObject == currentPlug) {

				inUse = false;

				currentPlug = null;

				x.gameObject.GetComponent<Rigidbody> ().isKinematic = false;

				ExitInstance ();

			}

		}

	}
}
