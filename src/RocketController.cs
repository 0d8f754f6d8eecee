using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Launches the level's missiles. Each flies to its target, and where it arrives one of the
/// explosions is spawned and the missile removed.
/// </summary>
public class RocketController : MonoBehaviour {

	public enum MissileKind {BIG_MISSILE};

	public static RocketController instance;

	[Tooltip("Missile prefabs, in MissileKind order")]
	public GameObject[] missilePrefabs;

	[Tooltip("Explosions that a missile can make")]
	public GameObject[] explossionPrefabs;

	[Tooltip("Missile speed, units per second")]
	public float missileSpeed = 100f;

	private List<GameObject> missiles = new List<GameObject> ();
	private List<Transform> missileTargets = new List<Transform> ();

	void Awake () {
		instance = this;
	}

	void Update () {
		for (int i = missiles.Count - 1; i >= 0; i--) {
			Transform missile = missiles [i].transform;
			// A target destroyed on the way leaves the missile to explode where it is.
			Vector3 targetPosition = missileTargets [i] != null ? missileTargets [i].position : missile.position;
			float step = missileSpeed * Time.deltaTime;
			if (Vector3.Distance (missile.position, targetPosition) <= step) {
				Instantiate (explossionPrefabs [Random.Range (0, explossionPrefabs.Length)], targetPosition, Quaternion.identity);
				Destroy (missiles [i]);
				missiles.RemoveAt (i);
				missileTargets.RemoveAt (i);
			} else {
				missile.LookAt (targetPosition);
				missile.position += missile.forward * step;
			}
		}
	}

	public void shootingWithObject(GameObject launcher, MissileKind kind, GameObject target){
		shootMissile (launcher.transform.position, launcher.transform.rotation, kind, target);
	}

	public void shootMissile(Vector3 position, Quaternion rotation, MissileKind kind, GameObject target){
		missiles.Add (Instantiate (missilePrefabs [(int)kind], position, rotation));
		missileTargets.Add (target.transform);
	}
}
