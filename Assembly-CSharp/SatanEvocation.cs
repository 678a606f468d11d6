/*
 * Tracks four conditions and, once all hold in the same frame, hides the goat and sets the
 * satanevoke animator's OnOff flag. The book and radio flags follow their animator states each
 * frame, while the candle and goat flags latch true and are never cleared.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;
using Rewired;

public class SatanEvocation : MonoBehaviour
{
	public GameObject goat;
	public GameObject cassette;

	public Animator book;
	public Animator radio;

	public bool bookon;
	public bool radioon;
	public bool candle;
	public bool goaton;

	public GameObject candlefire1;
	public GameObject candlefire2;
	public GameObject candlefire3;
	public GameObject candlefire4;
	public GameObject candlefire5;

	public Animator satanevoke;
	void OnTriggerStay (Collider col)
	{
		if (col.gameObject.name == "Goat") {
			goaton = true;
		}
	}

	void Update ()
	{
		if (book.GetCurrentAnimatorStateInfo(0).IsName("BookOn")) {
			bookon = true;
		}
		if (book.GetCurrentAnimatorStateInfo(0).IsName("BookOff")) {
			bookon = false;
		}
		// The radio state is read only after the cassette object is inactive; until then radioon
		// keeps its last value.
		if (cassette.activeSelf == false) {
			if (radio.GetCurrentAnimatorStateInfo(0).IsName("On")) {
				radioon = true;
			}
			if (radio.GetCurrentAnimatorStateInfo(0).IsName("Off")) {
				radioon = false;
			}
		}
		if (candlefire1.activeSelf && candlefire2.activeSelf && candlefire3.activeSelf && candlefire4.activeSelf && candlefire5.activeSelf ) {
			candle = true;
		}
		if (candle && radioon && bookon && goaton) {
			goat.SetActive(false);
			satanevoke.SetBool("OnOff", true);

		}
	}

}
