/*
 * Sets the object's world rotation from pitch and yaw angles, and reports whether a ray straight
 * ahead hits something tagged Enemy first.
 */
using UnityEngine;

public class SpotLightTarget : MonoBehaviour
{

    public void setActualOrientation(float xAngle, float yAngle)
    {
        this.transform.rotation = Quaternion.Euler(xAngle, yAngle, 0);
    }

    /// <summary>
    /// Returns if the spotlight is looking at an enemy
    /// </summary>
    public bool isLookingAtEnemy()
    {   
        Vector3 forward = transform.TransformDirection(Vector3.forward);
        RaycastHit hit;
        // The ray has no length limit and only the nearest hit counts, so a differently tagged
        // object in front hides an enemy behind it. No hit at all also returns false.
        if (Physics.Raycast(this.transform.position, forward, out hit))
        {
            if (hit.transform.tag == "Enemy")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }
}
