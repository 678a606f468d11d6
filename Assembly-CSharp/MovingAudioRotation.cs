/*
 * Each frame enables the audio object's AudioSource while the rigidbody spins faster than 0.005
 * radians per second and disables it at or below that; linear movement alone changes nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;
using Rewired;

public class MovingAudioRotation : MonoBehaviour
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
		if (obj.angularVelocity.magnitude <= 0.005f) {
			moving = false;
            audioobject.GetComponent<AudioSource>().enabled = false;
        } else {
			moving = true;
            audioobject.GetComponent<AudioSource>().enabled = true;
        }
	}
}
