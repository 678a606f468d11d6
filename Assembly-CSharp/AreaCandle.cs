/*
 * While an object named Lighter stays in this trigger and the lighter animator's base layer is in
 * the LighterOn state, turns the fire object on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;
using Rewired;

public class AreaCandle : MonoBehaviour
{
	public Animator lighter;
	public GameObject fire;
	public bool test;
	void OnTriggerStay (Collider target)
	{
		if (target.gameObject.name == "Lighter") {
			if (lighter.GetCurrentAnimatorStateInfo(0).IsName("LighterOn")) {
				fire.SetActive(true);
				test = true;
			}
		}
	}
}
