/*
 * Puts the ship's right and left lateral shooters and its front gun behind one set of public
 * methods. Callers can start or stop each side, or fire the front gun, without holding those
 * references.
 */
using UnityEngine;

public class BigDestroyerController : MonoBehaviour
{
    [Tooltip("Right side shooter controller")]
    public BDLateralShoot rightShootController;
    [Tooltip("Left side shooter controller")]
    public BDLateralShoot leftShootController;
    [Tooltip("Front gun shooter controller")]
    public FrontGunController frontGunController;

    //Activate and deactivate the shooting functions

    public void activateRightShoot()
    {
        rightShootController.activateShooter();
    }

    public void deactivateRightShoot()
    {
        // This only clears the shooter's flag, so a shot already scheduled still fires once.
        rightShootController.deactivateShoot();
    }

    public void activateLeftShoot()
    {
        leftShootController.activateShooter();
    }

    public void deactivateLeftShoot()
    {
        leftShootController.deactivateShoot();
    }

    public void frontGunShoot()
    {
        frontGunController.shoot();
    }
}
