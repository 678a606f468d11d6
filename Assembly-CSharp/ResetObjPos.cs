/*
 * Calls ResetPos on any layer-9 object inside this trigger, unless the player currently holds it
 * as currentObj.
 */
using UnityEngine;

public class ResetObjPos : MonoBehaviour {

	private ObjectUsage useO;
	private ThirdPersonController tpc;

	void Start () {

		tpc = GameObject.FindWithTag ("Player").gameObject.GetComponent<ThirdPersonController> ();

	}

	void OnTriggerStay (Collider x) {

		if (x.gameObject.layer == 9) {

			useO = x.gameObject.GetComponent<ObjectUsage> ();

			if (tpc.currentObj != x.gameObject) {

				useO.ResetPos ();

			}

		}

	}
}
