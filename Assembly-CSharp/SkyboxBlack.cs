/*
 * Each frame swings the skybox material's _Tint between colorStart and colorEnd and forces all
 * three ambient light colors to black.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;
using Rewired;

public class SkyboxBlack : MonoBehaviour
{		
    public Color colorStart = Color.blue;
    public Color colorEnd = Color.green;
    public float duration = 1.0F;    
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
        // PingPong runs from 0 to duration and back; with duration 1 at Time.time 1.5 it returns
        // 0.5, so t is 0.5.
        float t = Mathf.PingPong(Time.time, duration) / duration;
        RenderSettings.skybox.SetColor("_Tint", Color.Lerp(colorStart, colorEnd, t));
		RenderSettings.ambientLight = Color.black;
		RenderSettings.ambientEquatorColor = Color.black;
		RenderSettings.ambientGroundColor = Color.black;

	}
}
