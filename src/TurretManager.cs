/*
 * Runs the player turret: it registers itself as the static instance, picks the starting camera,
 * and fires its child cannons one after another while SpotLightController reports an enemy in the
 * spotlight. Update starts a chain with the current cannon, and each cannon calls shootOver when
 * its shot finishes. shootOver then moves to the next cannon, or ends the chain once the spotlight
 * is clear. Spotlight reports also call lookLivesLost on the seen enemy at most once per 0.1
 * seconds.
 */
using UnityEngine;

public class TurretManager : MonoBehaviour {

    [Tooltip("Reference to the main camera")]
    public Camera mainCamera;

    [Tooltip("Reference to the special events camera")]
    public Camera specialEventsCamera;

    [Tooltip("Indicates (if flagged) that a special scene must be performed at the beginning")]
    public bool initialScene;

    public static TurretManager instance;

    private bool atSpootlight;

	private CannonController[] cannonTurret;

	private bool shooting;

	private int actualShoot;

	private bool cannonIndexReady;

	private bool countTimeLive = true;

	private bool shootEnabled = true;

	// Use this for initialization
	void Start () {

        TurretManager.instance = this;

        if (initialScene)
        {
            setSpecialCamera();
        }
        else
        {
            setMainCamera();
        }
    }
	
	// Update is called once per frame
	void Update () {

		// Cannons are collected and numbered on the first Update rather than in Start, and each
		// cannon reports its index back to shootOver.
		if (!cannonIndexReady) {

			cannonTurret = GetComponentsInChildren <CannonController> ();

			for (int i = 0; i < cannonTurret.Length; i++) {

				cannonTurret [i].setCannonIndex (i);

			}

			cannonIndexReady = true;

		}

		if (atSpootlight && !shooting) {

			openFire ();

		}

	}

	public void setShootEnabled(bool status) {
		shootEnabled = status;
	}

    public void enemyAtSpotlight(bool isAtSpotlight, EnemyHunterController enemy){

        atSpootlight = isAtSpotlight;

		if(isAtSpotlight && countTimeLive && (enemy != null)) {

			// Closes a 0.1-second window, so lookLivesLost runs at most once per window while the
			// ray keeps hitting.
			countTimeLive = false;

			enemy.lookLivesLost ();

			Invoke ("activateCountTimeLive", 0.1f);

		}

    }

	private void activateCountTimeLive(){
		countTimeLive = true;
	}

	private void openFire(){

		// While shooting is disabled, shooting stays false, so Update tries again every frame
		// while an enemy is in view.
		if (shootEnabled) {

			shooting = true;

			cannonTurret [actualShoot].shoot ();

		}
	}

	public void shootOver(int turretIndex){

		if (atSpootlight) {

			// Round robin: with three cannons, index 2 wraps to (2+1)%3 = 0. shootEnabled is
			// checked only when a chain starts in openFire.
			actualShoot = (actualShoot + 1) % cannonTurret.Length;

			cannonTurret [actualShoot].shoot ();

		} else
			shooting = false;

	}

    public void setMainCamera()
    {
        // Exactly one of the two cameras is enabled at any time.
        specialEventsCamera.enabled = false;
        mainCamera.enabled = true;
    }

    public void setSpecialCamera()
    {
        specialEventsCamera.enabled = true;
        mainCamera.enabled = false;
    }

}
