using System.Collections;
using UnityEngine;

/// <summary>
/// A fist of the player's character. Its collider is on only while the punch plays.
/// </summary>
public class PunchCollision : MonoBehaviour {

	private Collider fist;
	private ThirdPersonController chara;

	void Start () {

		fist = GetComponent<Collider> ();
		chara = GameObject.FindWithTag ("Player").GetComponent<ThirdPersonController> ();

		fist.enabled = false;

	}

	public IEnumerator UseThisFist () {

		fist.enabled = true;

		// The punch the controller has just played on layer 1 starts on the next frame.
		yield return null;
		yield return new WaitForSeconds (chara.anim.GetCurrentAnimatorStateInfo (1).length);

		fist.enabled = false;

	}

}
