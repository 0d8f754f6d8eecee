using UnityEngine;

public class AllyTurretController : MonoBehaviour
{
    /// <summary>
    /// Object reference to the enemy the turret is trying to shoot
    /// </summary>
    public GameObject enemy;

    AllyTurretCannon[] turretCannons;
    AllyTurretBase turretBase;
    AllyTurretSpotLight turretSpotLight;

    private void Start()
    {
        turretCannons = GetComponentsInChildren<AllyTurretCannon>();
        turretBase = GetComponentInChildren<AllyTurretBase>();
        turretSpotLight = GetComponentInChildren<AllyTurretSpotLight>();
    }

    // Update is called once per frame
    void Update()
    {
        if (enemy != null)
        {
            // On a new target the spotlight is retargeted and aiming waits a frame, since the
            // spotlight turns only in its own Update.
            if(turretSpotLight.getEnemy() != enemy)
            {
                turretSpotLight.setEnemy(enemy);
                return;
            }

            //Set rigth horizontal rotation
            turretBase.setHRotationObjetive((180 + turretSpotLight.getHorizontalRotation()) % 360);


            for (int i = 0; i < turretCannons.Length; i++)
            {
                // Every cannon receives the same pitch objective.
                turretCannons[i].setVRotationObjetive(Mathf.Abs(180f - turretSpotLight.getVerticalRotation()));
            }

        }

    }

    void setObjetive(GameObject nEnemy)
    {
        enemy = nEnemy;
    }

}
