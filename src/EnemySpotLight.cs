using UnityEngine;

public class EnemySpotLight : MonoBehaviour {
    /// <summary>
    /// Reference to the main controller of this elemento
    /// </summary>
    EnemyHunterController eHunterController;

    private void Start()
    {
        eHunterController = GetComponentInParent<EnemyHunterController>();
        // Checks once per second rather than every frame, so firing can start or stop up to a
        // second late.
        InvokeRepeating("checkHit", 0f, 1f);
    }

    /// <summary>
    /// Check if is looking at some ally. Function used to open fire
    /// </summary>
    void checkHit()
    {
        Vector3 forward = transform.TransformDirection(Vector3.forward);
        RaycastHit hit;
        // Only the nearest collider straight ahead matters. An Ally behind something else is not
        // seen.
        if(Physics.Raycast(transform.position, forward, out hit))
        {
            if(hit.transform.tag == "Ally")
            {
                eHunterController.setEnemyAtSpotLight(true);
            }
            else
            {
                eHunterController.setEnemyAtSpotLight(false);
            }
        }
        else
        {
            eHunterController.setEnemyAtSpotLight(false);
        }
    }
}
