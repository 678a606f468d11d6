using UnityEngine;
using UnityEngine.EventSystems;

public class NPC : MonoBehaviour {

	private AudioSource reply;

	void Start () {

		reply = GetComponent<AudioSource> ();

	}

	/// <summary>
	/// Answers a click passed on by OnClickNPC.
	/// </summary>
	public void HitReply (PointerEventData eventData) {

		reply.Play ();

	}

}
