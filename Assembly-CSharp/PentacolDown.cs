/*
 * When an object named Character collides with this object, sets the pentacol animator's OnOff
 * flag to true.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;
using Rewired;

public class PentacolDown : MonoBehaviour
{
	public Animator pentacol;
	public bool test;
	void OnCollisionEnter (Collision col)
	{
		if (col.gameObject.name == "Character") {
		pentacol.SetBool("OnOff", true);
			test = true;
		}
	}
}
