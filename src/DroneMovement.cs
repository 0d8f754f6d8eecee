/*
 * Flies an active drone toward its target, easing its rotation toward it each frame and moving
 * forward at velocity units per second. Its tag is Enemy from Start when it is already active, or
 * one second after activateDroneMovement. Each laser trigger entry takes one of four lives, and
 * the fourth calls hit() on the child body.
 */
using UnityEngine;

public class DroneMovement : MonoBehaviour
{
    public Transform target;
    public bool active = false;
    public bool activationTrigger = false;

    public float velocity = 300.0f;
    public float alignSpeed = 1.0f;
    Vector3 step;

    private int nLives = 4;
        
    void Start()
    {
        if (this.active)
        {
            this.transform.tag = "Enemy";
        } 
        else
        {
            this.transform.tag = "Untagged";
        }
    }

    
    void Update()
    {
        if (this.active)
        {
            // The Lerp fraction is deltaTime times alignSpeed, about 0.016 at 60 fps with
            // alignSpeed 1, so each frame turns a small share of the remaining angle.
            transform.rotation = Quaternion.Lerp(transform.rotation,
                Quaternion.LookRotation(target.position - transform.position), Time.deltaTime * alignSpeed);
            step = transform.forward * Time.deltaTime * velocity;
            transform.position += step;

        }
    }

    public void activateDroneMovement()
    {
        this.active = true;
        Invoke("activateDroneAsEnemy", 1);
        
    }

    public void activateDroneAsEnemy()
    {
        this.transform.tag = "Enemy";
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.transform.tag == "LaserBeam")
        {
            nLives--;
            if (nLives == 0)
            {
                this.GetComponentInChildren<DroneBodyController>().hit();
            }
        }
    }
}
