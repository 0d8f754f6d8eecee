/*
 * Pitches a cannon toward a target angle set from outside and, while lookingAtEnemy is true, fires
 * its child spawn points in turn every 0.2 seconds. Update moves the pitch each frame and starts
 * the firing loop. openFire then reschedules itself with Invoke until it finds the flag false, and
 * clears shooting so Update can start it again.
 */
using UnityEngine;

public class AllyTurretCannon : MonoBehaviour
{
    public bool lookingAtEnemy;

    float vRotationObjetive;
    float vSpeed = 50f;

    bool shooting;

    int actualCannon;
    SpawnPointController[] spawnPointControllers;

    private void Start()
    {
        spawnPointControllers = GetComponentsInChildren<SpawnPointController>();
    }

    // Update is called once per frame
    void Update()
    {
        // The target pitch is 180 minus the given angle, and only results up to 90 are followed,
        // so given angles below 90 leave the cannon where it is. For example, a given 170 gives
        // 10, and the cannon moves until its x is within 0.5 of 10.
        float diffV = 180 - vRotationObjetive;
        if (diffV <= 90)
        {
            if (Mathf.Abs(this.transform.rotation.eulerAngles.x - diffV) > 0.5f)
            {
                if (this.transform.rotation.eulerAngles.x < diffV)
                {
                    moveCannonUp();
                }
                else
                {
                    moveCannonDown();
                }
            }
        }

        if (lookingAtEnemy && !shooting)
        {
            openFire();
        }
    }

    void moveCannonUp()
    {
        transform.Rotate(Vector3.right * vSpeed * Time.deltaTime);
    }

    void moveCannonDown()
    {
        transform.Rotate(Vector3.left * vSpeed * Time.deltaTime);

        // If moving down wraps x past zero into values above 300, the step is undone, which holds
        // the cannon at about 0.
        if (this.transform.rotation.eulerAngles.x > 300f)
        {
            transform.Rotate(Vector3.right * vSpeed * Time.deltaTime);
        }
    }

    public void setVRotationObjetive(float vAngles)
    {
        vRotationObjetive = vAngles;
    }

    public float getVRotationCannon()
    {
        return this.transform.rotation.eulerAngles.x;
    }

    public void openFire()
    {
        if (lookingAtEnemy)
        {
            if (!shooting)
            {
                shooting = true;
            }
            spawnPointControllers[actualCannon].shoot(false, null);

            // Round-robin over the spawn points: with three of them the index runs 0, 1, 2, 0.
            actualCannon = (actualCannon + 1) % spawnPointControllers.Length;

            // The loop runs on its own through Invoke and ends only on a later call that finds
            // lookingAtEnemy false.
            Invoke("openFire", 0.2f);
        }
        else
        {
            shooting = false;
        }
    }

    public void setLookingAtEnemy(bool looking)
    {
        lookingAtEnemy = looking;
    }
}
