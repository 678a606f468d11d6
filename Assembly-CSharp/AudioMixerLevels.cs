/*
 * On start, moves the mixer to the assigned snapshot, blending over one second.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;
using UnityStandardAssets.Characters.FirstPerson;
using Rewired;

public class AudioMixerLevels : MonoBehaviour

{
	public AudioMixerSnapshot snapshotaudio;
	// Use this for initialization
	void Start ()
	{
		snapshotaudio.TransitionTo(1.0f);
	}
}
