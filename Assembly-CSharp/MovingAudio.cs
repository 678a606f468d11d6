/*
 * Each frame enables the audio object's AudioSource while the rigidbody's speed is above 0.005
 * units per second and disables it at or below that, so the sound follows linear motion.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;
using Rewired;

public class MovingAudio : MonoBehaviour
{

	public Vector3 lastPos;
	public bool moving;
	float threshold;
	public Rigidbody obj;
	public GameObject audioobject;
	// Use this for initialization
	void Start ()
	{
		lastPos = obj.position;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (obj.velocity.magnitude <= 0.005f) {
			moving = false;
			audioobject.GetComponent<AudioSource>().enabled =false;
		} else {
			moving = true;
			audioobject.GetComponent<AudioSource>().enabled =true;
		}
	}
}
