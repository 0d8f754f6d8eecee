using UnityEngine;

public class BlackHunterShoot : MonoBehaviour {

    [Tooltip("Cannon shooters - spawnpoints of the ship")]
    public SpawnPointController[] cannons;

    AudioSource aSource;    //audiosource del boss

    int actualCannon = 0;
    bool shooting = false;

    void Start () {
        shooting = false;
        aSource = GetComponent<AudioSource>();  //audiosource del boss
    }
	
    public void startShoot()
    {
        // The guard, and the cancel of a call still pending, stop a second Invoke chain from
        // doubling the fire rate.
        if (!shooting)
        {
            shooting = true;
            CancelInvoke("openFire");
            Invoke("openFire", 0.25f);
        }
    }

    public void openFire()
    {
        // After stopShoot, the pending Invoke still runs once but fires nothing and does not
        // reschedule.
        if (shooting)
        {
            // The index advances before firing, so the first shot uses index 1. cannons must not
            // be empty.
            actualCannon = (actualCannon + 1) % cannons.Length; //lo hace ciclico

            cannons[actualCannon].shoot(false, null);
            Invoke("openFire", 0.25f);

            if (aSource != null)
            {
                aSource.Play();
            }
            
        }
    } 

    public void stopShoot()
    {
        shooting = false;
    }
}
