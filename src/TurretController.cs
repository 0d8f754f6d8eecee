using UnityEngine;

public class TurretController : MonoBehaviour
{
    public bool shooting;
    public SpawnPointController turretSpawnPoint;
    public float shootTime = 0.5f; //Time between shootings
    AudioSource aSource;

    private void Start()
    {
        aSource = GetComponent<AudioSource>();
    }

    public void turretOpenFire()
    {
        // The guard, and the cancel of a shot still pending, keep a second call from starting a
        // parallel Invoke chain.
        if (!shooting)
        {
            shooting = true;
            CancelInvoke("shoot");
            shoot();
        }
    }

    public void turretStopShooting()
    {
        shooting = false;
    }

    void shoot()
    {
        turretSpawnPoint.shoot(false, null);
        aSource.Play();

        if (shooting)
        {
            // A shot already scheduled still fires once after turretStopShooting, unless fire
            // opens again first.
            Invoke("shoot", shootTime);
        }
    }
}
