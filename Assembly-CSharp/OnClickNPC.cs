/*
 * Forwards pointer clicks on this object, with their event data, to the assigned NPC's HitReply.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class OnClickNPC : MonoBehaviour, IPointerClickHandler
{
    public NPC npcScript;

    public void OnPointerClick(PointerEventData eventData)
    {
        npcScript.HitReply(eventData);
    }

}
