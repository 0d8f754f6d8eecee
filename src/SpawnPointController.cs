using UnityEngine;

public class SpawnPointController : MonoBehaviour {

	[Tooltip("Reference to the laser baem that will be shooted by the turret")]
	public GameObject laserBeam;

	/// <summary>
	///Instantiate a specific laser object at the last transform point of the turret. Add a force to the laser in the shooting-forward direction
	/// </summary>
	public void shoot(bool playerShoot, GameObject parentObject){
		GameObject shootObject = Instantiate (laserBeam, transform.position, transform.rotation);
		if (parentObject != null) {
			shootObject.transform.parent = parentObject.transform;
		}
		shootObject.GetComponent<LaserBeam> ().setPlayerLaser (playerShoot);
		// A fixed force of 50000 along the laser's local forward, so speed depends on the prefab's
		// Rigidbody mass.
		shootObject.GetComponent<Rigidbody> ().AddRelativeForce (Vector3.forward * 50000.0f);
	}
}
