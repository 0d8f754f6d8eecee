/*
 * Casts a ray each frame along this object's forward direction and tells the parent TurretManager
 * whether the first hit is tagged Enemy, passing along that object's EnemyHunterController.
 */
using UnityEngine;

public class SpotLightController : MonoBehaviour {

	private TurretManager turretManager;

	// Use this for initialization
	void Start () {

		turretManager = GetComponentInParent <TurretManager> ();

	}

	// Update is called once per frame
	void Update () {

		// If Start found no TurretManager, the lookup is retried every frame, and no ray is cast
		// until one is found.
		if (turretManager == null) {

			turretManager = GetComponentInParent <TurretManager> ();

		} else {

			Vector3 forward = transform.TransformDirection (Vector3.forward);

			RaycastHit hit;

			if (Physics.Raycast (transform.position, forward, out hit)) {

				if (hit.transform.tag == "Enemy") {


					turretManager.enemyAtSpotlight (true, hit.transform.GetComponent<EnemyHunterController> ());


				} else {

					turretManager.enemyAtSpotlight (false, null);

				}
			} else {

				turretManager.enemyAtSpotlight (false, null);

			}

		}

	}
}
