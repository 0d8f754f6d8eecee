/*
 * Fires the front gun by passing shoot to its spawn point, with false and no target, then playing
 * the shot's audio source.
 */
using UnityEngine;

public class FrontGunController : MonoBehaviour {

	[Tooltip("Reference to the front gun spawnpoint")]
	public SpawnPointController frontGunSpawn;

	[Tooltip("Audio source of the front gun shot")]
	public AudioSource frontGunAudioSource;

	// One shot each call
	public void shoot(){
		frontGunSpawn.shoot (false, null);
		frontGunAudioSource.Play ();
	}
}
