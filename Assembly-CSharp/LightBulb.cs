/*
 * Turns this object into a socket for one specific bulb. When regBulb enters its trigger, the bulb
 * is frozen, parented and aligned to socket, and the light shaft turns on. Pressing Interact while
 * the player highlights the socket drops the bulb back to its old parent under physics. Both moves
 * start a one-second cooldown during which the trigger ignores the bulb, so a freshly ejected bulb
 * still inside the trigger is not grabbed again at once.
 */
using UnityEngine;
using System.Collections;

public class LightBulb : MonoBehaviour {

    private GameObject curbulb;
    public GameObject regBulb;
    public GameObject lightshaft;

    public GameObject socket;

    private Rigidbody curbulbRB;
    private SphereCollider socketCol;
    private Collider bulbCol;
    private Transform prevParent;

    public AudioSource sound;
    public AudioClip bulbIN;
    public AudioClip bulbOUT;

    private ThirdPersonController chara;

    public int bulbinint;

    private bool available;

	// Use this for initialization
	void Start () {
        socketCol = gameObject.GetComponent<SphereCollider>();
        // Remembered so a removed bulb returns to the parent it had before it was first socketed.
        prevParent = regBulb.gameObject.transform.parent;
        available = true;
	}

    void Update() {
        if(chara == null) {
            // Looked up lazily and cached; this needs an object tagged Player with a
            // ThirdPersonController.
            chara = GameObject.FindWithTag("Player").gameObject.GetComponent<ThirdPersonController>();
        }

        if(chara.curHighlighted != null && chara.curHighlighted.gameObject == this.gameObject) {
            if (chara.input.GetButtonDown("Interact")) {
                Interact();
            }
        }
    }

    public void Interact() {
        if (curbulb != null) { //if you have a bulb, press a to remove it from the socket.
            lightshaft.SetActive(false);
            curbulb.gameObject.transform.SetParent(prevParent);
            bulbCol.enabled = true;
            curbulbRB.isKinematic = false;
            curbulbRB.useGravity = true;
            curbulb = null;
            sound.clip = bulbOUT;
            sound.loop = false;
            sound.PlayDelayed(0);
            available = false;
            StartCoroutine("Delay");
        }
    }

    void OnTriggerEnter(Collider other) {
        if (available && other.gameObject == regBulb && curbulb == null) { //check for the bulb, and if the socket is empty.
            lightshaft.SetActive(true);
            curbulb = other.gameObject;
            // If the player was carrying the bulb, it is released from their hand so the socket
            // owns it.
            if(chara != null && chara.currentObj != null && other.gameObject == chara.currentObj) {
                chara.currentObj = null;
            }
            curbulbRB = curbulb.gameObject.GetComponent<Rigidbody>();
            curbulbRB.isKinematic = true;
            bulbCol = curbulb.gameObject.GetComponent<Collider>();
            bulbCol.enabled = false;
            curbulb.transform.SetParent(socket.gameObject.transform);
            curbulb.transform.localPosition = Vector3.zero;
            // Points the bulb's up axis along the socket's forward axis, so the socket can face
            // any direction.
            curbulb.transform.up = socket.gameObject.transform.forward;

            // bulbinint counts insertions; bulbIN is assigned only from the second one on, so the
            // first insertion plays whatever clip the source already holds.
            if(bulbinint > 0) {
                sound.clip = bulbIN;
            }
            bulbinint++;
            sound.loop = false;
            sound.PlayDelayed(0);
            available = false;
            StartCoroutine("Delay");
        }
    }

    IEnumerator Delay() {
        yield return new WaitForSeconds(1);
        available = true;
    }
}
