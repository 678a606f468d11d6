/*
 * When an object named AirshipLevel enters this trigger, sets the airship animator's OnOff flag to
 * true.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;
using Rewired;

public class OnTriggerEnterAnimatorEnable : MonoBehaviour
{
	public Animator airship;
	void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.name == "AirshipLevel") {
			airship.SetBool("OnOff", true);
		}
	}
}
