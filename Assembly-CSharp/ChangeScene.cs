using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;
using Rewired;

public class ChangeScene : MonoBehaviour
{	
	public int scenetochange;
	// Use this for initialization
	void Start ()
	{
		// Once completelevel1 is 1, build index 3 replaces the inspector value; the load happens
		// at Start.
		if (PlayerPrefs.GetInt("completelevel1") == 1) {
			scenetochange = 3;
		}
		UnityEngine.SceneManagement.SceneManager.LoadScene(scenetochange);
	}
	// Update is called once per frame
	void Update ()
	{
	}
}
