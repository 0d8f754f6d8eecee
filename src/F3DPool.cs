using UnityEngine;

/// <summary>
/// Places the level's effects: explosions, and the sound of a laser explosion.
/// </summary>
public class F3DPool : MonoBehaviour {

	public static F3DPool instance;

	[Tooltip("Effects that the level spawns")]
	public GameObject[] poolItems;

	[Tooltip("Laser explosion sound object, with FXLaserExpAudio")]
	public GameObject laserExplosionAudio;

	void Awake () {
		instance = this;
	}

	public void Spawn(GameObject prefab, Vector3 position, Quaternion rotation){
		Spawn (prefab, position, rotation, null);
	}

	// With a parent the copy follows it; with null it stays where it was placed.
	public void Spawn(GameObject prefab, Vector3 position, Quaternion rotation, Transform parent){
		GameObject spawned = Instantiate (prefab, position, rotation);
		if (parent != null) {
			spawned.transform.parent = parent;
		}
	}

	public void playAudioLaserExp(Vector3 position){
		Spawn (laserExplosionAudio, position, Quaternion.identity);
	}
}
