using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;
using Rewired;

public class ChangeSceneCustom : MonoBehaviour
{	
	public int scenetochange;
	// Use this for initialization
	void Start ()
	{
		// Loads the inspector's build index as soon as this starts.
		UnityEngine.SceneManagement.SceneManager.LoadScene(scenetochange);
	}
	// Update is called once per frame
	void Update ()
	{
	}
}
