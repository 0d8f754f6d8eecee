/*
 * Turns the object about its vertical axis toward a target yaw set from outside, at a fixed speed
 * in degrees per second, and reports its current yaw.
 */
using UnityEngine;

public class AllyTurretBase : MonoBehaviour
{
    float hRotationObjetive;
    float hRotationSpeed = 50f;

    private void Update()
    {
        // The sign of this difference picks the direction. For example, target 90 and current 30
        // give 60, so it turns positive; target 10 and current 350 give -340, so it turns
        // negative.
        float diff = hRotationObjetive - transform.rotation.eulerAngles.y % 360;
        // The 0.5-degree dead zone stops the base from jittering back and forth around the target.
        if (Mathf.Abs(diff) > 0.5f)
        {
            if (diff > 0 && diff <= 180)
            {
                transform.Rotate(Vector3.up * hRotationSpeed * Time.deltaTime);
            }
            else
            {
                transform.Rotate(-Vector3.up * hRotationSpeed * Time.deltaTime);
            }

        }
    }

    public void setHRotationObjetive(float hRotation)
    {
        hRotationObjetive = hRotation;
    }

    public float getBaseRotation()
    {
        return this.transform.rotation.eulerAngles.y;
    }
}
