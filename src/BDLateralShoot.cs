using UnityEngine;

public class BDLateralShoot : MonoBehaviour
{
    [Tooltip("Reference to the lateral shooter spawnpoints")]
    public SpawnPointController[] sidesShooters;
    [Tooltip("Reference to the lateral shooter audioSources")]
    public AudioSource[] aSourceShoot;
    [Tooltip("Unified clip for the shooters")]
    public AudioClip laserClip;

    int lShootIndex;
    bool activeShoot;
    [Tooltip("Time between shoots")]
    public float tShoot = 0.4f;

    // Use this for initialization
    void Start()
    {
        activeShoot = false;
        lShootIndex = 0;


        //Assign all the shoot sounds 
        for (int i = 0; i < aSourceShoot.Length; i++)
        {
            aSourceShoot[i].clip = laserClip;
        }
    }

    /// <summary>
    /// Activates the shooter sincro shoots
    /// </summary>
    public void activateShooter()
    {
        if (!activeShoot)
        {
            activeShoot = true;
           
            // The guard and the cancel of a shot still pending prevent a second Invoke chain.
            // The first shot comes 0.1 s after activation.
            CancelInvoke("shoot");
            Invoke("shoot", 0.1f);
        }
    }

    /// <summary>
    /// Disables the sinchro shooter
    /// </summary>
    public void deactivateShoot()
    {
        activeShoot = false;
    }

    public void changeShootTime(float nTime)
    {
        tShoot = nTime;
    }

    void shoot()
    {
        sidesShooters[lShootIndex].shoot(false, null);
        aSourceShoot[lShootIndex].Play();

        // Cycles through the shooters one at a time. Example: 4 shooters at 0.4 s give one full
        // round in 1.6 s.
        lShootIndex = (lShootIndex + 1) % sidesShooters.Length;
       
        if (activeShoot)
        {
            // A new tShoot applies from the next scheduled shot. A shot already pending still
            // fires after deactivateShoot, unless the shooter is activated again first.
            Invoke("shoot", tShoot);
        }
    }
}
