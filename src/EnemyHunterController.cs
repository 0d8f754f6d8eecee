/*
 * Runs an enemy hunter's firing loop. While enemyAtSpotlight is set from outside, it asks its
 * child EnemyShipManager to fire every 0.2 seconds. Update starts the loop once, and openFire
 * reschedules itself until the flag turns false. Repeated lookLivesLost calls eventually hit the
 * ship.
 */
using UnityEngine;

public class EnemyHunterController : MonoBehaviour
{
    EnemyShipManager shipManager;
    bool shooting;
    public bool enemyAtSpotlight;

    /// <summary>
    /// Each lookLivesLost call lowers this count, and the value first drops below zero on the
    /// eighth call, which hits the ship. Every later call hits it again.
    /// </summary>
    int failShootsLives = 7;
    // Use this for initialization
    void Start()
    {
        shipManager = this.GetComponentInChildren<EnemyShipManager>();

        if(shipManager == null)
        {
            Debug.LogWarning("EnemyHunterController " + this.name + " has no shipManager");
        }
    }

    private void Update()
    {
        if (enemyAtSpotlight && !shooting)
        {
            shooting = true;
            openFire();
        }
    }
    void openFire()
    {
        // With no ship manager the loop never reschedules, and shooting stays true, so Update does
        // not try again.
        if (shipManager != null)
        {
            if (enemyAtSpotlight)
            {
                shipManager.openFire();
                shooting = true;
                Invoke("openFire", 0.2f);
            }
            else
            {
                shooting = false;
            }
        }
    }

    public void setEnemyAtSpotLight(bool isAtSpotlight)
    {
        if (enemyAtSpotlight != isAtSpotlight)
        {
            enemyAtSpotlight = isAtSpotlight;
        }
    }

    public void lookLivesLost()
    {
        if (shipManager != null)
        {
            failShootsLives -= 1;
            if (failShootsLives < 0)
            {
                shipManager.hit(true, true);
            }
        }
    }
}
