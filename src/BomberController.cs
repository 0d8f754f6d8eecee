using UnityEngine;

public class BomberController : MonoBehaviour {


    public SpawnPointController bomberSpawn;
    public AudioSource bomberAudioSource;

    bool shooting = false;


    public void activateShoot()
    {
        // The guard, and the cancel of a shot still pending, stop a second chain. The first shot is
        // immediate, then one every 0.3 s until deactivated.
        if (!shooting)
        {
            shooting = true;
            CancelInvoke("shoot");
            shoot();
        }
    }

    public void deactivateShoot()
    {
        shooting = false;
    }

    public void shoot()
    {
        if (shooting)
        {
            bomberSpawn.shoot(false, null);
            bomberAudioSource.Play();
            Invoke("shoot", 0.3f);
        }
    }
}
