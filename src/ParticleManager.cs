/*
 * Holds a list of particle systems, stops all of them in Start, and plays or stops one by index on
 * request, logging a warning for an index outside the list.
 */
using UnityEngine;

public class ParticleManager : MonoBehaviour {

    [Tooltip("Particle systems that must be controlled")]
	public ParticleSystem[] particleEffects;

	// Use this for initialization
	void Start () {
		
		for (int i = 0; i < particleEffects.Length; i++) {
			activateParticleSystem (i, false);
		}

	}

	public void activateParticleSystem (int index, bool status){

		if (index >= 0 && index < particleEffects.Length) {

			if (status) {
				// Checking isPlaying first means a system that is already running is left alone
				// instead of being played again.
				if (!particleEffects [index].isPlaying) {

					particleEffects [index].Play ();

				}
			} else {
				if (particleEffects [index].isPlaying) {

					particleEffects [index].Stop ();

				}
			}

		} else {
			Debug.LogWarning ("ParticleManager - Reference out of bounds" );
		}

	}

}
