/*
 * On start, blends the mixer to the snapshotaudio snapshot over one second of transition time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;
using UnityStandardAssets.Characters.FirstPerson;
using Rewired;

public class AudioMixer : MonoBehaviour

{
	public AudioMixerSnapshot snapshotaudio;
	public AudioMixerSnapshot snapshotaudiozero;

	// Use this for initialization
	void Start ()
	{
			snapshotaudio.TransitionTo(1.0f);
	}
}
