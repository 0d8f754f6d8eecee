/*
 * Spins the gun and fires from its spawn point while the turret controller sees an enemy in the
 * spotlight, with each burst lasting at least one second.
 */
using UnityEngine;

public class ATGun : MonoBehaviour {

	private const float shootTime = 0.33f;

    public ATController tController;
	public SpawnPointController spawnPoint;

	private bool shooting;
	private float rotationSpeed = 360f;

	private float lastShoot = 1f;

	// Update is called once per frame
	void Update () {

		if (shooting) {

			transform.Rotate (0, 0, rotationSpeed * Time.deltaTime);
			openFire ();


		} else if (tController.isEnemyAtSpotLight ()) {

			activateShoot ();

		}

	}

	public void activateShoot(){

        if (!shooting)
        {
            shooting = true;
            Invoke("stopShoot", 1f);
        }

	}

	public void stopShoot(){

		if (tController.isEnemyAtSpotLight ()) {

			// Re-arms itself, so shooting ends only on the first one-second check that finds no
			// enemy.
			Invoke ("stopShoot", 1f);

		} else
			shooting = false;

	}

	private void openFire(){

		// The first shot waits about one second from the initial value of 1. Each shot then resets
		// the wait to shootTime, and any remainder carries over into the next burst.
		lastShoot -= Time.deltaTime;

		if (lastShoot <= 0) {

			spawnPoint.shoot (false, null);
			lastShoot = shootTime;

		}

	}

}
