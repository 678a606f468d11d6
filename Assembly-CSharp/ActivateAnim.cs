/*
 * Plays a one-shot "Activate" animation on this object's Animator the first time a Player-tagged
 * collider enters its trigger. After the clip's length, it either disables the object or returns
 * to "Default". The activated flag blocks re-entry while the PlayAnim coroutine runs.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class ActivateAnim : MonoBehaviour
{
    public int eventID;
    private Animator anim;
    private bool activated;
    public bool deactivateAfterAnim;

    void Start ()
    {
        anim = gameObject.GetComponent<Animator>();
        activated = false;
    }



	private void OnTriggerEnter(Collider col)
    {
		if (col.gameObject.tag == ("Player") && !activated)
        {
            anim.Play("Activate", 0);
            activated = true;
            PlayEvent();
            StartCoroutine("PlayAnim");
        }
    }

    void PlayEvent()
    {
        if (eventID == 0) { }
    }

    IEnumerator PlayAnim()
    {
        // Play switches the state at the animator's next update, so its length is read a frame later.
        yield return null;
        yield return new WaitForSeconds(anim.GetCurrentAnimatorStateInfo(0).length);

        if (deactivateAfterAnim)
            gameObject.SetActive(false);
        else
        {
            // Clearing the flag re-arms the trigger for the next time the player enters.
            activated = false;
            anim.Play("Default", 0);
        }
    }

}
