using UnityEngine;

public class LaserBeam : MonoBehaviour {

	[Tooltip("Reference to the laser explossion particle effect")]
	public GameObject laserExplosion;

	private float creationTime;
	private bool playerLaser=true;

	// Use this for initialization
	void Start () {
		// The lifetime is measured against Time.fixedTime, so it counts in fixed-step time rather
		// than frame time.
		creationTime = Time.fixedTime;
	}
	
	// Update is called once per frame
	// Destroy the laser after five seconds in case there is no colission
	void Update () {
		// A beam that never collides is removed after five seconds, so stray shots do not pile up.
		if ((Time.fixedTime - creationTime) >= 5.0f) {
			disableLaserBeam ();
		}
	}

	// Destroy the laser beam gameobject
	private void disableLaserBeam(){
		Destroy (this.gameObject);
	}

	// Manage the collision of the laser with the enemy objects
	void OnCollisionEnter(Collision collision){
		// Get reference to the collision object
		if (collision.transform.tag == "Enemy") {
			// Objects tagged Enemy without an EnemyShipManager are not notified but still get the
			// explosion and the beam is still destroyed.
			if(collision.transform.GetComponent<EnemyShipManager>()!=null)
				collision.transform.GetComponent<EnemyShipManager> ().hit (true,playerLaser);
		} else if(collision.transform.GetComponent<FXExplosionPlayer>()!=null){
			collision.transform.GetComponent<FXExplosionPlayer> ().playSmallExplosion ();
		}
		// Instantiate explossion particle effect
		Instantiate (laserExplosion, transform.position, Quaternion.identity);
		// The explosion and its sound play on every collision, whatever was hit.
		F3DPool.instance.playAudioLaserExp (transform.position);
		// Destroy laser beam
		disableLaserBeam ();
	}

	/// <summary>
	/// Stays true unless the shooter passes false; the value is forwarded to EnemyShipManager.hit.
	/// </summary>
	public void setPlayerLaser(bool isPlayerLaser){
		playerLaser = isPlayerLaser;
	}
}
