/*
 * Switches particle emission and a sound on while the character's rigidbody falls at 26 units per
 * second or faster, and switches them off once it slows.
 */
using UnityEngine;

public class ParticlesKinetic : MonoBehaviour {

	public Rigidbody character;
	public GameObject particles;
	public AudioSource sound;
	private ParticleSystem.EmissionModule pEM;

	// Use this for initialization
	void Start () {
		// Emission is disabled through the module handle kept in pEM, which Update reuses.
		pEM = particles.GetComponent<ParticleSystem>().emission;
		pEM.enabled = false;
        sound.enabled = false;
	}

	// Update is called once per frame
	void Update () {

		// A vertical velocity of -30 turns the effects on, while -10 turns them off; the off
		// branch only writes when emission is currently on.
		if (character.velocity.y <= -26.0f) {
			pEM.enabled = true;
			sound.enabled = true;
		} else if (pEM.enabled){
			pEM.enabled = false;
            sound.enabled = false;
		}
	
	}
}
