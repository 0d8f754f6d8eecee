/*
 * Destroys a drone when a laser beam collides with its body or hit() is called: it notifies the
 * game manager, spawns an explosion at the body and removes the parent object.
 */
using UnityEngine;

public class DroneBodyController : MonoBehaviour
{
    
    public GameObject bigExplossion;
    private SpecificTutorialController stc;
    void Start()
    {
        stc = GameObject.FindObjectOfType<SpecificTutorialController>();
    }

    void OnCollisionEnter(Collision collision)
    {
        if(collision.transform.tag == "LaserBeam")
        {
            this.hit();
        }
    }

    public void hit()
    {
        GameObject.FindObjectOfType<GameManager>().hunterHitNotification(false);
        Instantiate(bigExplossion, this.transform.position, Random.rotation);
        Destroy(this.transform.parent.gameObject);
        // Runs last, after the parent is queued for destruction, and relies on the tutorial
        // controller found in Start.
        stc.droneHitted();
    }
}
