/*
 * Each frame writes Time.timeScale: 1 if rallentyoff, 0.5 if rallentyon; with both set, the later
 * write leaves 0.5.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;
using Rewired;

public class TimeRallenty : MonoBehaviour
{
	public bool rallentyoff;
	public bool rallentyon;
	// Use this for initialization
	void Start ()
	{
	}

	void Update ()
	{
		if (rallentyoff) {
			Time.timeScale = 1.0f;
		}
		if (rallentyon) {
			Time.timeScale = 0.5f;
		}
	}
}
