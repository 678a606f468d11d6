/*
 * Drives a lever that either starts a vehicle through DriveVehicle or fires animator, ship or
 * blimp actions chosen by eventID. LeverOn sets the lever animator's "LeverOnOff" bool and runs
 * PlayEvent or dv.StartProcess. LeverOff runs ExitEvent or dv.EndProcess, then TurnOff clears the
 * bool and leverOn. For vehicles, canDrive blocks re-entry for two seconds after leaving, and
 * Update releases the lever when Interact is pressed while driving. Several coroutines reset the
 * lever or its target a frame or an animation length later.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using HighlightingSystem;

public class ActivateLever : MonoBehaviour
{
    public int eventID;
    public bool onByDefault;
    private Animator anim;
    [HideInInspector]
    public bool leverOn;
    /// <summary>
    /// These are the targets of PlayEvent and ExitEvent: ids 0, 1 and 5 set "OnOff" on animobject,
    /// and id 1 also sets it on animobject2 and animobject3 when they are assigned.
    /// </summary>
    public Animator animobject, animobject2, animobject3, animobject4;
    private RaycastHit rayHitClick;
    private Ray clickRay;
    private bool clickCheck;
    private int clickA;
    private float clickB;
    private float clickC;
    private int clickD;
    private ThirdPersonController chara;
    private Rewired.Player input;
    private Highlighter h;
    public bool autoReset;
    public bool autoResetAnimObj;
    private GameObject parCheck;
    private DriveVehicle dv;
    private ShipControl ship;
    private BlimpControl blimp;
    /// <summary>
    /// This is false for two seconds after a vehicle lever is released (see DriveDelay). While it
    /// is false, LeverOn ignores Vehicle-tagged levers.
    /// </summary>
    private bool canDrive;

    // Use this for initialization
    void Start ()
    {
        if (!onByDefault)
        {
            leverOn = false;
        }
        else
        {
            leverOn = true;
        }

        // Falls back to a child Animator when the lever has none. LeverOn and TurnOff tolerate a
        // null anim, but autoReset and ExitEvent ids 0 and 5 read it directly, so those need one.
        if (gameObject.GetComponent<Animator>() == null)
        {
            anim = gameObject.GetComponentInChildren<Animator>();
        }
        else
        {
            anim = gameObject.GetComponent<Animator>();
        }

        rayHitClick = new RaycastHit();
        clickRay = new Ray();
        chara = GameObject.FindWithTag("Player").GetComponent<ThirdPersonController>();
        input = chara.input;
        h = GetComponent<Highlighter>();

        // ship and blimp are set only when the Handler object carries those components. eventIDs
        // 2–4 need ShipControl, and 6–7 need BlimpControl.
        if (GameObject.FindWithTag("Handler").GetComponent<ShipControl>() != null)
            ship = GameObject.FindWithTag("Handler").GetComponent<ShipControl>();
        if (GameObject.FindWithTag("Handler").GetComponent<BlimpControl>() != null)
            blimp = GameObject.FindWithTag("Handler").GetComponent<BlimpControl>();

        h.ConstantOffImmediate();

        canDrive = true;
    }

    void Update ()
    {
        // Re-finds the player whenever the controller or its input reference is missing.
        if (chara == null || input == null)
        {
            chara = GameObject.FindWithTag("Player").GetComponent<ThirdPersonController>();
            input = chara.input;
        }
        // With autoReset, once the animator shows the lever on, leverOn is cleared immediately and
        // the bool is dropped at end of frame. The lever springs back without running ExitEvent.
        if (autoReset)
        {
            if(anim.GetBool("LeverOnOff") && leverOn)
            {
                leverOn = false;
                StartCoroutine("AutoTurnOff");
            }
        }

        // Only a lever whose DriveVehicle has been cached by LeverOn and reports thisVehicle
        // listens for Interact. The player must also be driving, with no transport transition in
        // progress.
        if(chara != null && input != null && dv != null && chara.clickCheck == false && dv.thisVehicle == true && dv.transportingOn == false && dv.transportingOff == false && chara.isDriving == true)
        {
            if(input.GetButtonDown("Interact"))
            {
                LeverOff();
            }
        }
    }

    public void LeverOn()
    {
        // Non-vehicle levers always pass; vehicle levers pass only while canDrive is true.
        if((canDrive == true && gameObject.tag == "Vehicle") || gameObject.tag != "Vehicle")
        {
            // eventID 8 hands off to ActivateLeverFridge and touches no lever state.
            if (eventID == 8)
                gameObject.GetComponent<ActivateLeverFridge>().Use();
            else
            {
                if (anim != null)
                {
                    anim.SetBool("LeverOnOff", true);
                }
                leverOn = true;

                if (gameObject.tag == "Vehicle")
                {
                    if (dv == null)
                    {
                        // Walks up the parents until one has DriveVehicle, so a vehicle lever must
                        // sit under such an object. Reaching the root without one leaves
                        // transform.parent null.
                        parCheck = gameObject;
                        while (parCheck.gameObject.GetComponent<DriveVehicle>() == null)
                        {
                            parCheck = parCheck.transform.parent.gameObject;
                        }
                        if (parCheck.gameObject.GetComponent<DriveVehicle>() != null)
                            dv = parCheck.gameObject.GetComponent<DriveVehicle>();
                    }

                    // dv is cached after the first search, so later pulls skip the walk.
                    dv.StartProcess();
                }
                else
                {
                    PlayEvent();
                }

                if(canDrive == false)
                {
                    LeverOff();
                }
            }
        }
    }

    public void LeverOff()
    {
        // Leaving a vehicle starts the DriveDelay lockout before it can be started again.
        if (gameObject.tag == "Vehicle")
        {
            canDrive = false;
            dv.EndProcess();
            StartCoroutine(DriveDelay());
        }
        else
        {
            ExitEvent();
        }
        // TurnOff runs in both branches, so the lever animation and leverOn always end off.
        TurnOff();
    }

    void PlayEvent()
    {
        if (eventID == 0)
        {   
            // Activate the object
            animobject.SetBool("OnOff", true);

            // With autoResetAnimObj, leverOn is cleared and ExitEvent runs at end of frame, so the
            // object gets a single true-then-false pulse on "OnOff".
            if (autoResetAnimObj)
            {
                leverOn = false;
                StartCoroutine("AutoTurnOffObj");
            }
        }
        if (eventID == 1)
        {
            // Activate the object and sub-object (Used for doors with locks)
            animobject.SetBool("OnOff", true);
            if (animobject2 != null)
                animobject2.SetBool("OnOff", true);
            if (animobject3 != null)
                animobject3.SetBool("OnOff", true);
        }
        // Ids 2–4 start ship motions and 6–7 blimp motions; each is stopped by the matching call
        // in ExitEvent.
        if(eventID == 2)
        {
            ship.HRotOn();
        }
        if (eventID == 3)
        {
            ship.VRotOn();
        }
        if(eventID == 4)
        {
            ship.StraightOn();
        }
        if(eventID == 5)
        {
            animobject.SetBool("OnOff", true);
            StartCoroutine("AutoFalseCrusher");
        }
        if(eventID == 6)
        {
            blimp.StraightOn();
        }
        if(eventID == 7)
        {
            // The direction is read from blimp.rightState at the moment the lever is pulled.
            if (blimp.rightState)
            {
                blimp.LRotOn();
            }
            else
            {
                blimp.RRotOn();
            }
               
        }
    }

    void ExitEvent()
    {
        if (eventID == 0)
        {
            // Close the object
            animobject.SetBool("OnOff", false);
            if (anim.GetBool("LeverOnOff"))
            {
                anim.SetBool("LeverOnOff", false);
            }
        }

            if (eventID == 1)
            {
                // Close the secondary object
                animobject.SetBool("OnOff", false);
                if (animobject2 != null)
                    animobject2.SetBool("OnOff", false);
                if (animobject3 != null)
                    animobject3.SetBool("OnOff", false);
            }
        if (eventID == 2)
        {
            ship.HRotOff();
        }
        if (eventID == 3)
        {
            ship.VRotOff();
        }
        if (eventID == 4)
        {
            ship.StraightOff();
        }
        if (eventID == 5)
        {
            animobject.SetBool("OnOff", false);
            if (anim.GetBool("LeverOnOff"))
            {
                anim.SetBool("LeverOnOff", false);
            }
            // StopCoroutine by name only halts coroutines started by name, which is how PlayEvent
            // starts AutoFalseCrusher.
            StopCoroutine("AutoFalseCrusher");
        }
        if (eventID == 6)
        {
            blimp.StraightOff();
        }
        if (eventID == 7)
        {
            // Chooses the stop call from blimp.rightState as read now: RRotOff when it is true,
            // LRotOff otherwise.
            if (blimp.rightState)
            {
                blimp.RRotOff();
            }
            else
            {
                blimp.LRotOff();
            }
                
        }
    }

    void TurnOff()
    {
        if(anim != null)
        {
            anim.SetBool("LeverOnOff", false);
        }
        leverOn = false;
    }

    IEnumerator AutoTurnOff()
    {
        // The bool stays true until the end of the current frame before being cleared.
        yield return new WaitForEndOfFrame();

        anim.SetBool("LeverOnOff", false);
    }

    IEnumerator AutoTurnOffObj()
    {
        yield return new WaitForEndOfFrame();

        ExitEvent();
    }

    IEnumerator AutoFalseCrusher()
    {
        yield return new WaitForEndOfFrame();
        // Waits for the length of the state the crusher's animator is moving into, read after a
        // frame so the "OnOff" change has started a transition.
        yield return new WaitForSeconds(animobject.GetNextAnimatorStateInfo(0).length);

        animobject.SetBool("OnOff", false);
        if (anim.GetBool("LeverOnOff"))
        {
            anim.SetBool("LeverOnOff", false);
        }

        // Finishes through LeverOff, so ExitEvent and TurnOff follow as if the lever were released
        // by hand.
        LeverOff();
    }

    IEnumerator DriveDelay()
    {
        // Two seconds is the whole lockout; canDrive then lets LeverOn start the vehicle again.
        yield return new WaitForSeconds(2f);
        canDrive = true;
    }
}
