/*
 * Holds one inspector-set float, bounceIntensity, with no behavior.
 */
using UnityEngine;

public class TrampolineIntensity : MonoBehaviour {

	public float bounceIntensity;

}
