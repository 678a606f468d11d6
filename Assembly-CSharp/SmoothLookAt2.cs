/*
 * In LateUpdate this turns the object toward target. Smooth mode slerps toward it. Otherwise the
 * object snaps to face the target and an alpha value eases by distance.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Look At CS")]
public class SmoothLookAt2 : MonoBehaviour
{
	public Transform target;
	public float damping = 6.0f;
	public bool smooth = true;
	private Color color;
	public float minDistance = 10;
	public string property = string.Empty;
	private Transform _myTransform;
	private float alpha = 1;
	
	void Awake()
	{
		_myTransform = transform;
	}

	void Start ()
	{}

	void Update()
	{}

	void LateUpdate()
	{
		if (target)
		{
			if (smooth)
			{
				Quaternion rotation = Quaternion.LookRotation(target.position - _myTransform.position);
				
				// Each frame this closes a fraction of deltaTime times damping of the remaining
				// angle; at 60 fps with damping 6, that fraction is 0.1.
				_myTransform.rotation = Quaternion.Slerp(_myTransform.rotation, rotation, Time.deltaTime * damping);
			}
			
			else
			{
				Vector3 forward = new Vector3(target.position.x, target.position.y, target.position.z) - _myTransform.position;

				// This maps -forward onto the target direction, so the object's back points at the
				// target.
				_myTransform.rotation = Quaternion.FromToRotation(-Vector3.forward, forward.normalized);
				
				float distance = Vector3.Distance(target.position, _myTransform.position); 
				
				// Alpha eases toward 0 inside minDistance and toward 1 beyond it, at a rate of
				// deltaTime times 2.
				if (distance < minDistance)
				{
					alpha = Mathf.Lerp(alpha, 0, Time.deltaTime * 2);
				}

				else
				{
					alpha = Mathf.Lerp(alpha, 1, Time.deltaTime * 2);
				}
			}
		}
	}
}
