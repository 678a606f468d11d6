/*
 * Attaches a single public string, type, to a GameObject.
 */
using UnityEngine;

public class ActivateType : MonoBehaviour
{
    public string type;

}
