/*
 * This spins the skybox material's _Rotation with time, at a rate chosen by the three flags.
 */
using UnityEngine;

public class RotatingSkyAccelerate : MonoBehaviour
{
	public bool rotatingskybox1;
	public bool rotatingskybox2;
	public bool rotatingskybox3;
	
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update ()
	{
		if (rotatingskybox1 && 
		    !rotatingskybox2 && 
		    !rotatingskybox3) 
		{
			RenderSettings.skybox.SetFloat("_Rotation", Time.time * 3);
		}
		
		if(rotatingskybox2) 
		{
			RenderSettings.skybox.SetFloat("_Rotation", Time.time * 6);
		}

		// This check runs last, so rotatingskybox3 overrides 2. For example, at Time.time 10 with
		// both set, the rotation is 90, not 60.
		if (rotatingskybox3) 
		{
			RenderSettings.skybox.SetFloat("_Rotation", Time.time * 9);
		}
	}
}
