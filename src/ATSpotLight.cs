/*
 * Turns this object each frame to face the turret controller's current objective, if it has one,
 * and exposes its local rotation as the turret orientation.
 */
using UnityEngine;

public class ATSpotLight : MonoBehaviour {

    [Tooltip("Reference to the turret controller")]
	public ATController tController;

	// Update is called once per frame
	void Update () {
		if (tController.getObjetive() != null)
        {
			transform.LookAt(tController.getObjetive().transform.position);
		}
	}

	public Quaternion getTurretOrientation(){

		return transform.localRotation;

	}

}
