/*
 * Drives one turret cannon: shoot starts the animation, fires the child spawn point with
 * parentReference and plays the laser sound, and finishShoot hands control back to the parent
 * TurretManager.
 */
using UnityEngine;

public class CannonController : MonoBehaviour {

    public GameObject parentReference;

    [Tooltip("Audio source player - laser audio")]
    public AudioSource laserAudioSource;

	private Animator mAnimator;

	private int cannonIndex;

	private TurretManager turretManager;

	private SpawnPointController spawnPoint;

	// Use this for initialization
	void Start () {

		// Replaces any audio source assigned in the inspector with this object's own AudioSource.
		laserAudioSource = GetComponent<AudioSource> ();
		mAnimator = GetComponent<Animator> ();
		turretManager = GetComponentInParent <TurretManager> ();
		spawnPoint = GetComponentInChildren <SpawnPointController> ();

	}

	public void setCannonIndex(int index){

		cannonIndex = index;

	}

	public void shoot(){

		mAnimator.SetBool ("Shooting", true);

		spawnPoint.shoot (true, parentReference);

		laserAudioSource.Play ();

	}

	public void finishShoot(){

		mAnimator.SetBool ("Shooting", false);
		// Reports the index given by setCannonIndex, so TurretManager can decide whether to chain
		// the next cannon.
		turretManager.shootOver (cannonIndex);

	}

}
