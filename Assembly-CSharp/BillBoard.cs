using UnityEngine;

public class BillBoard : MonoBehaviour {

    private bool noCam;

	// Use this for initialization
	void Start () {
        if(Camera.main == null) {
            noCam = true;
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (!noCam) { 
            transform.LookAt(Camera.main.transform.position, Vector3.up);

            transform.RotateAround(transform.position, transform.up, 180f);
        }
	}
}
