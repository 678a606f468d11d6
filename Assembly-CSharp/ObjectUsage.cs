/*
 * Adds per-object behaviour to carryable items: swapping meshes between original and transparent
 * materials, holding a fixed local rotation while carried, the screwdriver and lamp actions
 * triggered through Use, and a pinned-height mode for an object named Catapult. On a collision
 * with anything but the Player it can project a decal and takes a pooled particle effect from
 * ParticlePool at the contact point, at most one every half second. Turning that effect's emission
 * off after ten seconds is what lets the pool hand it out again.
 */
using UnityEngine;
using ch.sycoforge.Decal;
using Rewired;
using System.Collections;

public class ObjectUsage : MonoBehaviour {
    public string objType;

    public bool useGunPos;

    public Vector3 addedDisposition;

    public bool correctRotation;
    public bool rotate180;

    public bool changeConstraints;

    public bool useOwnRotation;

    public Vector3 ownRotation;

    public bool canClimb;

    [HideInInspector]
    public bool transparentOn;

    /// <summary>
    /// Whether the transparent materials are currently applied; transparentOn is the requested
    /// state, and Update swaps materials only when the two differ.
    /// </summary>
    private bool tOn;

    /// <summary>
    /// Flat copy of each renderer's first materials, in meshObjects order, with as many per mesh as
    /// that mesh has transparent materials; Update reads it back in the same order.
    /// </summary>
    private Material[] originalMaterials;
    private Renderer[] renderers;
    private Material[] mats;

    public MeshObject[] meshObjects;
    private int total;
    private int origCount;
    private int t;
    private int u;
    private int v;

    public bool useDecal;
    public GameObject decalPrefab;

    [HideInInspector]
    public bool usingObj;
    [HideInInspector]
    public bool holdingObj;

    [HideInInspector]
    public bool colliding;

    [HideInInspector]
    public AudioSource sound;

    private ParticleSystem wallColPS;
    private ParticleSystem.EmissionModule wallColEm;
    private GameObject particleObj;

    private bool useNewEf;

    public AudioClip pickedUpSound;

    private ParticlePool pool;

    private HighlightingSystem.Highlighter h;

    private RaycastHit screwHit;
    private bool screwInAnim;

    private Vector3 startPos;

    private Quaternion own;

    private Rigidbody rb;

    private ThirdPersonController chara;

    private float startposY;

    
    void Start () {
        startPos = this.transform.position;

        AudioSource[] a = GetComponents<AudioSource>();
        if(a.Length > 0) {
            sound = a[0];
        }

        pool = GameObject.Find("ParticlePool").GetComponent<ParticlePool>();

        useNewEf = true;

        h = GetComponent<HighlightingSystem.Highlighter>();
        h.ConstantOffImmediate();

        // Example: two meshes with 2 and 3 transparent materials give total 5; originals 0-1 come
        // from the first renderer and 2-4 from the second.
        if (meshObjects.Length > 0) {
            total = 0;
            int i = 0;
            origCount = 0;
            renderers = new Renderer[meshObjects.Length];
            for (i = 0; i < meshObjects.Length; i++) {
                total += meshObjects[i].transparentMaterials.Length;
                renderers[i] = meshObjects[i].mesh.GetComponent<Renderer>();
            }
            originalMaterials = new Material[total];

            i = 0;
            for (i = 0; i < meshObjects.Length; i++) {
                for (int j = 0; j < meshObjects[i].transparentMaterials.Length; j++) {
                    originalMaterials[origCount] = renderers[i].materials[j];
                    origCount++;
                }
            }
        }
        if (transparentOn) {
            tOn = true;
        }

        if(gameObject.name == "Catapult") { //If this is a catapult
            rb = gameObject.GetComponent<Rigidbody>();
            startposY = gameObject.transform.position.y;
            chara = GameObject.FindWithTag("Player").gameObject.GetComponent<ThirdPersonController>();
        }

    }
	
	void Update () {
        // screwInAnim blocks further screwdriver use until the LeverOnOff bool on this object's
        // child Animator goes false.
        if (screwInAnim && !gameObject.GetComponentInChildren<Animator>().GetBool("LeverOnOff")) {
            screwInAnim = false;
        }

        // With no mesh objects there is nothing to swap, so a transparency request is dropped.
        if (meshObjects.Length == 0) {
            if (transparentOn) {
                transparentOn = false; //stop the loop if there is no mesh objs assigned
            }
        }

        else if (transparentOn) { //make transparent
            if (!tOn) {
                t = 0;
                while (t < renderers.Length) {
                    u = 0;
                    mats = new Material[meshObjects[t].transparentMaterials.Length];           
                    while (u < meshObjects[t].transparentMaterials.Length) {
                        mats[u] = meshObjects[t].transparentMaterials[u];                  
                        u++;                                                               
                    }
                    renderers[t].materials = mats;
                    t++;
                }   
                tOn = true;
            }
        }

        else if (tOn) {
            // v walks originalMaterials across all renderers, so each renderer gets back exactly
            // as many materials as its transparent list holds.
            t = 0;
            v = 0;
            while (t < renderers.Length) {
                u = 0;
                mats = new Material[meshObjects[t].transparentMaterials.Length];    
                while (u < meshObjects[t].transparentMaterials.Length) {
                    mats[u] = originalMaterials[v];
                    u++;
                    v++;                                                                   
                }
                renderers[t].materials = mats;
                t++;
            }
            tOn = false;
        }

        // The quaternion is rebuilt from the Euler angles every frame, so edits to ownRotation
        // take effect while the object is held.
        if (useOwnRotation) {
            own.eulerAngles = ownRotation;
        }
        if(holdingObj && useOwnRotation && transform.localRotation != own) {
            transform.localRotation = own;
        }
    }

    void LateUpdate() {
        // Keeps the catapult on a horizontal plane by zeroing vertical velocity and pinning its
        // height to the value from Start. It keeps sliding only while it is the player's current
        // object or the player reports againstAWall.
        if (gameObject.name == "Catapult") { //If this is a catapult
            rb.velocity = new Vector3(rb.velocity.x, 0, rb.velocity.z);
            gameObject.transform.position = new Vector3(transform.position.x, startposY, transform.position.z);

            if (gameObject != chara.currentObj && !chara.againstAWall) {
                rb.velocity = Vector3.zero;
            }
        }
    }

    /// <summary>
    /// Only the position is restored; rotation and velocity are left as they are.
    /// </summary>
    public void ResetPos() {
        this.transform.position = startPos;
    }

    public void Use() { //Called on Button A
        usingObj = true; //Let the object controller know carry the unctions.
        if (objType == "fireextinguisher") {
           //used in object controller.
        }
        else if (objType == "screwdriver") {
            //code recycled from screwdriver tag
            screwHit = new RaycastHit();
            // Casts 0.7 units along this object's forward axis; only an Activate-tagged hit whose
            // ActivateType type is bolt starts its animation.
            if (!screwInAnim && Physics.Raycast(transform.position, transform.forward, out screwHit, 0.7f)) {
                if (screwHit.collider.gameObject.tag == "Activate" && screwHit.collider.gameObject.GetComponent<ActivateType>().type == "bolt") {
                    screwInAnim = true;
                    screwHit.collider.gameObject.GetComponent<Animator>().SetBool("OnOff", true);
                }

            }
        }
        else if (objType == "lamp") {
            // Lamp objects hand the press to their own LightBulb, which ejects a socketed bulb.
            gameObject.GetComponent<LightBulb>().Interact();
        }
    }

    public void StopUsing() {
        usingObj = false;
        if (objType == "fireextinguisher") {
            //used in object controller.
        }
    }

    void OnCollisionEnter(Collision other) {
        if(other.gameObject.tag != "Player") {
            if (useDecal) {
                // The decal sits at the first contact point, rotated so its up axis matches the
                // contact normal.
                EasyDecal.Project(decalPrefab.gameObject, other.contacts[0].point, Quaternion.FromToRotation(Vector3.up, other.contacts[0].normal));
            }
            // useNewEf allows one effect per 0.5 seconds, and NewEffect sets it back.
            if (useNewEf) {
                useNewEf = false;
                // objType picks the pooled effect kind; the pool may return an idle child or a new
                // instance.
                particleObj = pool.RequestEffect(objType);
                wallColPS = particleObj.GetComponent<ParticleSystem>();
                wallColEm = wallColPS.emission;
                wallColEm.enabled = true;
                wallColPS.Play();
                particleObj.transform.position = other.contacts[0].point;
                StartCoroutine(PEOnOff(wallColEm, wallColPS));

                //use quicker new effect algo.
                StartCoroutine(NewEffect());
            }
        }
    }

    void OnCollisionStay(Collision other) {
        if (other.gameObject.tag != "Player") {
            colliding = true;
        }
    }

    /// <summary>
    /// colliding is a single flag, so with two surfaces touching, leaving either one clears it.
    /// </summary>
    void OnCollisionExit(Collision other) {
        if (other.gameObject.tag != "Player") {
            colliding = false;
        }
    }

    /// <summary>
    /// Turning emission off is the pool's mark that this effect is free again; particles already
    /// emitted finish on their own.
    /// </summary>
    IEnumerator PEOnOff(ParticleSystem.EmissionModule em, ParticleSystem ps) {
        yield return new WaitForSeconds(10f);
        em.enabled = false;
    }

    IEnumerator NewEffect() {
        //wait then toggle newef use.
        yield return new WaitForSeconds(0.5f);
        useNewEf = true;
    }

    /// <summary>
    /// Pairs a mesh object, whose Renderer is read in Start, with the materials that replace that
    /// renderer's materials while transparency is on.
    /// </summary>
    [System.Serializable]
    public class MeshObject {
        public GameObject mesh;
        public Material[] transparentMaterials;
    }



}
