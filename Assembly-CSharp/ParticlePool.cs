/*
 * Hands out particle effect objects kept as children of this object, reusing an idle child before
 * creating a new one.
 */
using UnityEngine; 

public class ParticlePool : MonoBehaviour {
    public GameObject[] particleEffects = new GameObject[10];
    private int checkID;
    private GameObject curChild;
    private GameObject useChild;
    private bool found;

    private string lookFor;
    private int lookID;

    public GameObject RequestEffect(string objtype) {
        checkID = 0;
        found = false;

        lookFor = "DustMini"; //default
        lookID = 0; //default

        // Only these two type strings map to the Splash effect in slot 1; every other type gets
        // DustMini from slot 0.
        if(objtype == "burger" || objtype == "other obj that uses splash") { //add in more here. ones that poof.
            lookFor = "Splash";
            lookID = 1;
        }

        if (this.transform.childCount > 0) {
            while (checkID < this.transform.childCount && !found) {
                curChild = this.transform.GetChild(checkID).gameObject;
                // A child counts as idle when its name matches and its emission is off; the first
                // such child in child order is reused.
                if (curChild.name == lookFor) { //Check ALL children. Will find inactive children if it has the correct name.
                    if (!curChild.GetComponent<ParticleSystem>().emission.enabled) {
                        useChild = curChild;
                        found = true;
                    }
                }
                checkID++;
            }
        }

        if (!found) {
            // New instances are renamed to the lookup name so later scans match them; the pool
            // only grows, since nothing here removes children.
            curChild = Instantiate(particleEffects[lookID], this.transform) as GameObject;
            curChild.name = lookFor; 
            useChild = curChild;
        }


        return (useChild);
    }
}
