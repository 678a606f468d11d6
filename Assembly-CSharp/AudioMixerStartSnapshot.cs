using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;
using UnityStandardAssets.Characters.FirstPerson;
using Rewired;

public class AudioMixerStartSnapshot : MonoBehaviour

{
	public AudioMixerSnapshot snapshotaudio;
	public AudioMixerSnapshot snapshotaudiozero;
	// Use this for initialization
	void Start ()
	{
		// Fades to snapshotaudiozero, not snapshotaudio, over one second at Start.
		snapshotaudiozero.TransitionTo(1.0f);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}


}
