using UnityEngine;

public class EnemyShipManager : MonoBehaviour {
    /// <summary>
    /// Amount of lives of the enemy ship
    /// </summary>
    [Tooltip("Amount of lives for the enemy ship")]
    public int lives;
    /// <summary>
    /// What will be instantiated when the ship dies
    /// </summary>
    [Tooltip("Reference to the ship explosion")]
    public GameObject bigExplossion;
    [Tooltip("Reference to the squad main controller")]
    public SingleEnemyController squadController;

    int actualCannon;
    EnemyCannonController[] enemyCannons;

    void Start()
    {
        enemyCannons = this.GetComponentsInChildren<EnemyCannonController>();
    }

    public void hit(bool laserHit, bool timeBonus)
    {
        // Every hit costs a life, even one that destroys the ship outright.
        lives--;
        // Laser hits destroy the ship only when lives reach zero. Only this path notifies the
        // GameManager and passes the time bonus.
        if (lives <= 0 && laserHit)
        {
            FindObjectOfType<GameManager>().hunterHitNotification(timeBonus);
            Instantiate(bigExplossion, this.transform.position, Random.rotation); 
            squadController.hunterDead();
            Destroy(this.transform.gameObject);
        }

        // Any non-laser hit destroys the ship at once, without notifying the GameManager.
        if (!laserHit)
        {
            Instantiate(bigExplossion, this.transform.position, Random.rotation);
            squadController.hunterDead();
            Destroy(this.transform.gameObject);
        }
    }

    /// <summary>
    /// Shoot function. Has to be activated by a EnemyHuntedController script
    /// </summary>
    public void openFire()
    {
        enemyCannons[actualCannon].shoot();
        // Rotates through the child cannons and needs at least one.
        actualCannon = (actualCannon + 1) % enemyCannons.Length;
    }

    private void OnCollisionEnter(Collision collision)
    {
        // Any collision not tagged LaserBeam counts as a non-laser hit.
        if(collision.transform.tag != "LaserBeam")
        {
            hit(false, false);
        }
    }
}
