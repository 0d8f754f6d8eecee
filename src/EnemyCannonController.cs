/*
 * Fires the first child SpawnPointController, looked up once in Start, each time shoot is called.
 */
using UnityEngine;

public class EnemyCannonController : MonoBehaviour
{
    SpawnPointController spawnPoint;
    // Use this for initialization
    void Start()
    {
        spawnPoint = this.GetComponentInChildren<SpawnPointController>();
    }

    public void shoot()
    {
        spawnPoint.shoot(false, null);
    }
}
