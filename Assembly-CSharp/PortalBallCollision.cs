/*
 * Places the portal where this ball hits a "PortalSurface" collider on layer 0, unless a portal is
 * already in the way, then asks pa for the next ball.
 */
using UnityEngine;

public class PortalBallCollision : MonoBehaviour
{

	public GameObject portal;
	public ShootPortal pa;
	[HideInInspector]
	public bool cantCreate;

	private RaycastHit hit;
	public LayerMask whatIsWall, whatIsPortalX;

	void Start()
	{
		hit = new RaycastHit();
	}



	void OnTriggerEnter(Collider o)
	{
		if (o.gameObject.layer == 0 && o.gameObject.tag == "PortalSurface")
		{
			// Starting one unit behind the ball lets the ray hit a surface the ball already
			// overlaps; anything on whatIsPortalX within 7 units blocks placement.
			if (!Physics.Raycast(transform.position - transform.forward, transform.forward, out hit, 7f, whatIsPortalX))
			{
				Physics.Raycast(transform.position - transform.forward, transform.forward, out hit, 7f, whatIsWall);

				if (hit.collider != null && !cantCreate)
				{
					portal.gameObject.SetActive(true);
					portal.transform.position = hit.point;
					portal.transform.forward = hit.normal;
				}
			}

			// Runs whether or not a portal was placed.
			pa.NextBallPlease();


		}
	}

}
