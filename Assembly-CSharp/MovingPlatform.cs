using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves the rigidbody through positions in order, pausing waitTime at each point and looping from
/// the last point back to the first.
/// </summary>
public class MovingPlatform : MonoBehaviour {

    Rigidbody rb;

    public Vector3[] positions;
    public float speed;
    public float waitTime;

    bool notMoving = false;

    int nextPosIndex;
    int lastPosIndex;
    Vector3 direction;
    float distToTravel;
    float travelledDist;

    // Use this for initialization
    void Start () {
        rb = this.gameObject.GetComponent<Rigidbody>();
        // With fewer than two points the platform never moves and the arrays are never indexed in
        // Update.
        if (positions.Length < 2)
        {
            notMoving = true;
        }
        // Assumes the platform starts at positions[0] and heads to positions[1].
        nextPosIndex = 1;
        lastPosIndex = positions.Length - 1;

        if (!notMoving)
        {
            direction = Vector3.Normalize(positions[1] - positions[0]);
            distToTravel = Vector3.Distance(positions[1], positions[0]);
        }
    }
	
	// Update is called once per frame
	void Update () {
        if (!notMoving)
        {
            //=============================
            //This is to avoid an impossible
            //comparison between the last one
            //going down in the array and
            //going back up to be moved
            if (nextPosIndex == 0)
            {
                // Progress is measured from the current segment's start point. When heading back
                // to index 0, that start is the last point.
                travelledDist = Vector3.Distance(transform.position, positions[lastPosIndex]);
            }
            else
            {
                travelledDist = Vector3.Distance(transform.position, positions[nextPosIndex - 1]);
            }
            //=============================

            //move to the next point
            if (travelledDist < distToTravel)
            {
                //using physics, to move the player
                rb.MovePosition(rb.position + direction * speed);
            }
            // Any overshoot is removed by snapping exactly onto the target before the next segment
            // is set up.
            if (travelledDist >= distToTravel)
            {
                //prepare to stop
                notMoving = true;
                //get the exact position (no lag)
                transform.position = positions[nextPosIndex];
                //this is to wait for a bit until
                //restarting
                StartCoroutine(ReachedEnd());
                //move to the next index to go on
                nextPosIndex++;
                // The new segment starts at the point just reached.
                int dirPositionIndex = nextPosIndex - 1;
                //avoid out of bounds
                if (nextPosIndex >= positions.Length)
                {
                    nextPosIndex = 0;
                    dirPositionIndex = lastPosIndex;
                }
                //get the normalized direction again
                direction = Vector3.Normalize(positions[nextPosIndex] - positions[dirPositionIndex]);
                //get the distance to travel
                distToTravel = Vector3.Distance(positions[nextPosIndex], positions[dirPositionIndex]);
                //at this point this function waits the
                //time given in the editor until
                //moving again
            }
        }
        //if not moving, do not move
        if (notMoving)
        {
            // Velocity is cleared while waiting so the platform does not drift during the pause.
            rb.velocity = Vector3.zero;
        }
    }

    /// <summary>
    /// Movement resumes only after waitTime; Update skips movement until then.
    /// </summary>
    IEnumerator ReachedEnd()
    {
        yield return new WaitForSeconds(waitTime);
        notMoving = false;
    }

}
