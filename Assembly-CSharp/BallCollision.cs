/*
 * Places a portal where a projectile meets a wall. When the trigger enters a default-layer
 * collider tagged "PortalSurface", it casts forward up to 7 units. If no portal-layer object is in
 * the way, the wall hit sets the portal's position and facing, unless cantCreate is set. Either
 * way, pa.NextBallPlease() is then called.
 */
using UnityEngine;

public class BallCollision : MonoBehaviour
{
    public GameObject portal;
    public ShootPortal pa;
    [HideInInspector]
    public bool cantCreate;
    RaycastHit hit;
    public LayerMask whatIsWall;
    public LayerMask whatIsPortalX;

    void Start()
    {
        hit = new RaycastHit();
    }

    void OnTriggerEnter(Collider o)
    {
        if (o.gameObject.layer == 0)
        {
            if (o.gameObject.tag == "PortalSurface")
            {
                // The ray starts one unit behind the ball, so a surface it already touches is
                // still hit.
                if (!Physics.Raycast(transform.position - transform.forward, transform.forward, out hit, 7, whatIsPortalX))
                {
                    Physics.Raycast(transform.position - transform.forward, transform.forward, out hit, 7, whatIsWall);
                    // The wall cast's return value is ignored, so a null collider stands for a
                    // miss.
                    if (hit.collider != null && !cantCreate)
                    {
                        portal.gameObject.SetActive(true);
                        portal.transform.position = hit.point;
                        portal.transform.forward = hit.normal;
                    }
                }
                this.pa.NextBallPlease();
            }
        }
    }
}
