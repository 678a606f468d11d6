/*
 * Pushes the player's Rigidbody and seventeen assigned Rigidbodies toward or away from this object
 * on every physics step while turnOn is set. Update detects turnOn switching on and calls
 * Activate, which finds the Player rigidbody. FixedUpdate applies force only once both flags are
 * true. Every force uses the same direction, from the player to this object, so items move
 * parallel to the player rather than toward the object. item1 and item2 get force, the others
 * smallforce, and attract decides the sign.
 */
using UnityEngine;

public class AttractRepel : MonoBehaviour
{
    public bool turnOn;
    public bool attract;
    public float force;
    public float smallforce;
    /// <summary>
    /// Tracks the last seen turnOn so Activate runs once per off-to-on change. charaRB is set only
    /// in Activate, so FixedUpdate depends on Activate having run.
    /// </summary>
    private bool turnedOn;
    private Rigidbody charaRB;
    /// <summary>
    /// All seventeen must be assigned, because FixedUpdate calls AddForce on each one unchecked.
    /// </summary>
    public Rigidbody item1, item2, item3, item4, item5, item6, item7, item8, item9, item10, item11, item12, item13, item14, item15, item16, item17;

    // Update is called once per frame
    void Update ()
    {
        // Setting turnOn false clears turnedOn, so the next true re-runs Activate and re-finds the
        // player.
        if (turnOn && !turnedOn)
        {
            turnedOn = true;
            Activate();
        }
        if (!turnOn && turnedOn)
        {
            turnedOn = false;
        }
            
    }

    void FixedUpdate()
    {
        // Both flags are needed because FixedUpdate can run before Update in the frame turnOn
        // becomes true, when charaRB is not yet set.
        if (turnOn && turnedOn)
        {
            if(attract)
            {
                // The direction is normalized, so its magnitude is force at any distance. For
                // example, with the object at (0,0,10), the player at the origin and force 5, the
                // force is (0,0,5), applied continuously with ForceMode.Force. If the positions
                // coincide, Normalize gives a zero vector and no push.
                charaRB.AddForce((Vector3.Normalize(transform.position - charaRB.transform.position)) * force, ForceMode.Force);
                // Items reuse the player's direction, not their own offset from this object.
                item1.AddForce((Vector3.Normalize(transform.position - charaRB.transform.position)) * force, ForceMode.Force);
                item2.AddForce((Vector3.Normalize(transform.position - charaRB.transform.position)) * force, ForceMode.Force);
                // Items 3 through 17 are pushed with smallforce instead of force.
                item3.AddForce((Vector3.Normalize(transform.position - charaRB.transform.position)) * smallforce, ForceMode.Force);
                item4.AddForce((Vector3.Normalize(transform.position - charaRB.transform.position)) * smallforce, ForceMode.Force);
                item5.AddForce((Vector3.Normalize(transform.position - charaRB.transform.position)) * smallforce, ForceMode.Force);
                item6.AddForce((Vector3.Normalize(transform.position - charaRB.transform.position)) * smallforce, ForceMode.Force);
                item7.AddForce((Vector3.Normalize(transform.position - charaRB.transform.position)) * smallforce, ForceMode.Force);
                item8.AddForce((Vector3.Normalize(transform.position - charaRB.transform.position)) * smallforce, ForceMode.Force);
                item9.AddForce((Vector3.Normalize(transform.position - charaRB.transform.position)) * smallforce, ForceMode.Force);
                item10.AddForce((Vector3.Normalize(transform.position - charaRB.transform.position)) * smallforce, ForceMode.Force);
                item11.AddForce((Vector3.Normalize(transform.position - charaRB.transform.position)) * smallforce, ForceMode.Force);
                item12.AddForce((Vector3.Normalize(transform.position - charaRB.transform.position)) * smallforce, ForceMode.Force);
                item13.AddForce((Vector3.Normalize(transform.position - charaRB.transform.position)) * smallforce, ForceMode.Force);
                item14.AddForce((Vector3.Normalize(transform.position - charaRB.transform.position)) * smallforce, ForceMode.Force);
                item15.AddForce((Vector3.Normalize(transform.position - charaRB.transform.position)) * smallforce, ForceMode.Force);
                item16.AddForce((Vector3.Normalize(transform.position - charaRB.transform.position)) * smallforce, ForceMode.Force);
                item17.AddForce((Vector3.Normalize(transform.position - charaRB.transform.position)) * smallforce, ForceMode.Force);
            }
            else
            {
                // Repel negates the same vectors, driving everything along the line from this
                // object through the player.
                charaRB.AddForce((Vector3.Normalize(transform.position - charaRB.transform.position)) * -force, ForceMode.Force);
                item1.AddForce((Vector3.Normalize(transform.position - charaRB.transform.position)) * -force, ForceMode.Force);
                item2.AddForce((Vector3.Normalize(transform.position - charaRB.transform.position)) * -force, ForceMode.Force);
                item3.AddForce((Vector3.Normalize(transform.position - charaRB.transform.position)) * -smallforce, ForceMode.Force);
                item4.AddForce((Vector3.Normalize(transform.position - charaRB.transform.position)) * -smallforce, ForceMode.Force);
                item5.AddForce((Vector3.Normalize(transform.position - charaRB.transform.position)) * -smallforce, ForceMode.Force);
                item6.AddForce((Vector3.Normalize(transform.position - charaRB.transform.position)) * -smallforce, ForceMode.Force);
                item7.AddForce((Vector3.Normalize(transform.position - charaRB.transform.position)) * -smallforce, ForceMode.Force);
                item8.AddForce((Vector3.Normalize(transform.position - charaRB.transform.position)) * -smallforce, ForceMode.Force);
                item9.AddForce((Vector3.Normalize(transform.position - charaRB.transform.position)) * -smallforce, ForceMode.Force);
                item10.AddForce((Vector3.Normalize(transform.position - charaRB.transform.position)) * -smallforce, ForceMode.Force);
                item11.AddForce((Vector3.Normalize(transform.position - charaRB.transform.position)) * -smallforce, ForceMode.Force);
                item12.AddForce((Vector3.Normalize(transform.position - charaRB.transform.position)) * -smallforce, ForceMode.Force);
                item13.AddForce((Vector3.Normalize(transform.position - charaRB.transform.position)) * -smallforce, ForceMode.Force);
                item14.AddForce((Vector3.Normalize(transform.position - charaRB.transform.position)) * -smallforce, ForceMode.Force);
                item15.AddForce((Vector3.Normalize(transform.position - charaRB.transform.position)) * -smallforce, ForceMode.Force);
                item16.AddForce((Vector3.Normalize(transform.position - charaRB.transform.position)) * -smallforce, ForceMode.Force);
                item17.AddForce((Vector3.Normalize(transform.position - charaRB.transform.position)) * -smallforce, ForceMode.Force);
            }
        }
    }

    /// <summary>
    /// Can be called directly; it sets both flags, so Update won't call it again for the same
    /// switch-on.
    /// </summary>
    public void Activate()
    {
        turnedOn = true;
        turnOn = true;
        charaRB = GameObject.FindWithTag("Player").GetComponent<Rigidbody>();
    }

}
