using UnityEngine;

public class ExplosionForce2 : MonoBehaviour {

    ThirdPersonController chara;
    Rigidbody rb;

    public bool enter;
    public Rigidbody characterrigidb;
    public GameObject thisobject;

    public float forceAmount;

    public Vector3 dir;

    // Use this for initialization
    void Start () {
        chara = GameObject.FindWithTag("Player").GetComponent<ThirdPersonController>();
        rb = chara.gameObject.GetComponent<Rigidbody>();
        // This captures the object's world position once, not a direction between two points.
        dir = thisobject.transform.position;
    }
	
	// Update is called once per frame
	void Update () {
        // Once the character is inside, velocity is overwritten every frame, e.g. a position of (1,
        // 0, 2) gives (30, 0, 60).
        if (enter)
        {
            characterrigidb.velocity = dir * 30;
        }
    }

    void OnTriggerStay(Collider other)
    {

        if (other.gameObject.name == "Character")
        {
            enter = true;
        }
    }
}
