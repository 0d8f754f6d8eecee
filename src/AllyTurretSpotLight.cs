using UnityEngine;

public class AllyTurretSpotLight : MonoBehaviour
{
    /// <summary>
    /// Actual enemy reference
    /// </summary>
    GameObject enemyActualReference;

    private void Update()
    {
        // Unity's overloaded null check also skips an enemy that has been destroyed.
        if(enemyActualReference != null)
        {
            // The angle getters read local rotation, so they are relative to the parent turret.
            this.transform.LookAt(enemyActualReference.transform.position);
        }
    }

    /// <summary>
    /// Returns the horizontal rotation of the cannon
    /// 0 = up, 90 = right, 180 is down and 270 is left
    /// </summary>
    public float getHorizontalRotation()
    {
        return this.transform.localRotation.eulerAngles.y;
    }



    /// <summary>
    /// Returns the vertical rotation of the cannon
    /// 0 = forward, 90 = up, 180 is backwards and 270 is down
    /// </summary>
    public float getVerticalRotation()
    {
        return this.transform.localRotation.eulerAngles.x;
    }

    public void setEnemy(GameObject enemyRef)
    {
        enemyActualReference = enemyRef;
    }

    public GameObject getEnemy()
    {
        return enemyActualReference;
    }
}
