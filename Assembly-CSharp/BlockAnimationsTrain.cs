/*
 * When a Player-tagged collider hits this body, this sets OnOff on the train, its items and the
 * arrival animators, and pauses the terrain animator by setting its speed to zero.
 */
using UnityEngine;

public class BlockAnimationsTrain : MonoBehaviour
{
	public bool test;
	public Animator train;
	public Animator itemsintrain;
	public Animator terrain;
	public Animator trainarriving;
	
	void OnCollisionEnter (Collision target)
	{
		if (target.collider.gameObject.tag == "Player")
		{
			test = true;

			train.SetBool("OnOff", true);

			itemsintrain.SetBool("OnOff", true);
			terrain.speed = 0f;

			trainarriving.SetBool("OnOff", true);
		}
	}
}
