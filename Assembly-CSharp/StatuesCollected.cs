/*
 * Each frame, while activate is true, writes 1 to the PlayerPrefs key for this object's statue
 * number, then hides the object whenever that key holds 1. Because the write comes before the
 * check in the same Update, setting activate saves the statue and removes it in one frame; on
 * later loads the stored 1 hides it on its first Update. These Statue keys are the ones
 * StatuesAchievements sums at its Start, and numbers outside 1 to 25 neither save nor hide.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Steamworks;
using UnityStandardAssets.Characters.FirstPerson;
using Rewired;

public class StatuesCollected : MonoBehaviour
{
	/// <summary>
	/// Selects which of the keys Statue1 to Statue25 this object uses; any other value matches no
	/// branch.
	/// </summary>
	public int statuenumber;
	/// <summary>
	/// Nothing in this class sets or clears activate; while it stays true the write repeats every
	/// frame until the object is hidden.
	/// </summary>
	public bool activate;

	// Update is called once per frame
	void Update ()
	{
		if (activate) {
			if (statuenumber == 1) {
				// Example: statuenumber 3 with activate true matches only the third test and
				// writes Statue3 = 1; the other twenty-four tests fail.
				PlayerPrefs.SetInt("Statue1", 1);
			}
			if (statuenumber == 2) {
				PlayerPrefs.SetInt("Statue2", 1);
			}
			if (statuenumber == 3) {
				PlayerPrefs.SetInt("Statue3", 1);
			}
			if (statuenumber == 4) {
				PlayerPrefs.SetInt("Statue4", 1);
			}
			if (statuenumber == 5) {
				PlayerPrefs.SetInt("Statue5", 1);
			}
			if (statuenumber == 6) {
				PlayerPrefs.SetInt("Statue6", 1);
			}
			if (statuenumber == 7) {
				PlayerPrefs.SetInt("Statue7", 1);
			}
			if (statuenumber == 8) {
				PlayerPrefs.SetInt("Statue8", 1);
			}
			if (statuenumber == 9) {
				PlayerPrefs.SetInt("Statue9", 1);
			}
			if (statuenumber == 10) {
				PlayerPrefs.SetInt("Statue10", 1);
			}
			if (statuenumber == 11) {
				PlayerPrefs.SetInt("Statue11", 1);
			}
			if (statuenumber == 12) {
				PlayerPrefs.SetInt("Statue12", 1);
			}
			if (statuenumber == 13) {
				PlayerPrefs.SetInt("Statue13", 1);
			}
			if (statuenumber == 14) {
				PlayerPrefs.SetInt("Statue14", 1);
			}
			if (statuenumber == 15) {
				PlayerPrefs.SetInt("Statue15", 1);
			}
			if (statuenumber == 16) {
				PlayerPrefs.SetInt("Statue16", 1);
			}
			if (statuenumber == 17) {
				PlayerPrefs.SetInt("Statue17", 1);
			}
			if (statuenumber == 18) {
				PlayerPrefs.SetInt("Statue18", 1);
			}
			if (statuenumber == 19) {
				PlayerPrefs.SetInt("Statue19", 1);
			}
			if (statuenumber == 20) {
				PlayerPrefs.SetInt("Statue20", 1);
			}
			if (statuenumber == 21) {
				PlayerPrefs.SetInt("Statue21", 1);
			}
			if (statuenumber == 22) {
				PlayerPrefs.SetInt("Statue22", 1);
			}
			if (statuenumber == 23) {
				PlayerPrefs.SetInt("Statue23", 1);
			}
			if (statuenumber == 24) {
				PlayerPrefs.SetInt("Statue24", 1);
			}
			if (statuenumber == 25) {
				PlayerPrefs.SetInt("Statue25", 1);
			}
		}
		// Runs whether or not activate is set, so a statue saved in an earlier session is removed
		// on this object's first Update.
		if (statuenumber == 1 && PlayerPrefs.GetInt("Statue1") == 1) {
			// Deactivating the GameObject stops further Update calls, so the writes and checks end
			// once it is hidden.
			gameObject.SetActive(false);
		}
		if (statuenumber == 2 && PlayerPrefs.GetInt("Statue2") == 1) {
			gameObject.SetActive(false);
		}
		if (statuenumber == 3 && PlayerPrefs.GetInt("Statue3") == 1) {
			gameObject.SetActive(false);
		}
		if (statuenumber == 4 && PlayerPrefs.GetInt("Statue4") == 1) {
			gameObject.SetActive(false);
		}
		if (statuenumber == 5 && PlayerPrefs.GetInt("Statue5") == 1) {
			gameObject.SetActive(false);
		}
		if (statuenumber == 6 && PlayerPrefs.GetInt("Statue6") == 1) {
			gameObject.SetActive(false);
		}
		if (statuenumber == 7 && PlayerPrefs.GetInt("Statue7") == 1) {
			gameObject.SetActive(false);
		}
		if (statuenumber == 8 && PlayerPrefs.GetInt("Statue8") == 1) {
			gameObject.SetActive(false);
		}
		if (statuenumber == 9 && PlayerPrefs.GetInt("Statue9") == 1) {
			gameObject.SetActive(false);
		}
		if (statuenumber == 10 && PlayerPrefs.GetInt("Statue10") == 1) {
			gameObject.SetActive(false);
		}
		if (statuenumber == 11 && PlayerPrefs.GetInt("Statue11") == 1) {
			gameObject.SetActive(false);
		}
		if (statuenumber == 12 && PlayerPrefs.GetInt("Statue12") == 1) {
			gameObject.SetActive(false);
		}
		if (statuenumber == 13 && PlayerPrefs.GetInt("Statue13") == 1) {
			gameObject.SetActive(false);
		}
		if (statuenumber == 14 && PlayerPrefs.GetInt("Statue14") == 1) {
			gameObject.SetActive(false);
		}
		if (statuenumber == 15 && PlayerPrefs.GetInt("Statue15") == 1) {
			gameObject.SetActive(false);
		}
		if (statuenumber == 16 && PlayerPrefs.GetInt("Statue16") == 1) {
			gameObject.SetActive(false);
		}
		if (statuenumber == 17 && PlayerPrefs.GetInt("Statue17") == 1) {
			gameObject.SetActive(false);
		}
		if (statuenumber == 18 && PlayerPrefs.GetInt("Statue18") == 1) {
			gameObject.SetActive(false);
		}
		if (statuenumber == 19 && PlayerPrefs.GetInt("Statue19") == 1) {
			gameObject.SetActive(false);
		}
		if (statuenumber == 20 && PlayerPrefs.GetInt("Statue20") == 1) {
			gameObject.SetActive(false);
		}
		if (statuenumber == 21 && PlayerPrefs.GetInt("Statue21") == 1) {
			gameObject.SetActive(false);
		}
		if (statuenumber == 22 && PlayerPrefs.GetInt("Statue22") == 1) {
			gameObject.SetActive(false);
		}
		if (statuenumber == 23 && PlayerPrefs.GetInt("Statue23") == 1) {
			gameObject.SetActive(false);
		}
		if (statuenumber == 24 && PlayerPrefs.GetInt("Statue24") == 1) {
			gameObject.SetActive(false);
		}
		if (statuenumber == 25 && PlayerPrefs.GetInt("Statue25") == 1) {
			gameObject.SetActive(false);
		}
	}
}
