/*
 * Opens a door animator once, when ActivateLever forwards eventID 8. It sets "DoorOpen" only if
 * layer 0 is in one of the two listed states, and isOpen then blocks later calls.
 */
using UnityEngine;

public class ActivateLeverFridge : MonoBehaviour {

    public Animator doorOpenAnimator;
    private bool isOpen;

    public void Use()
    {
        if (!isOpen)
        {
            if (doorOpenAnimator.GetCurrentAnimatorStateInfo(0).IsName("RefrigeratorNoRope") || doorOpenAnimator.GetCurrentAnimatorStateInfo(0).IsName("RefrigeratorNoRopeDown"))
            {
                isOpen = true;
                doorOpenAnimator.SetBool("DoorOpen", true);
            }
        }
    }
}
