using UnityEngine;

/// <summary>
/// The front guns fire as a bomber's do (activateShoot, deactivateShoot); big missiles leave from the
/// missile launcher through the level's RocketController.
/// </summary>
public class MediumDestroyerController : BomberController {

	[Tooltip("Reference to the missile launcher of the destroyer")]
	public Transform missileLauncher;

	public void shootMissile(GameObject target){
		RocketController.instance.shootMissile (missileLauncher.position, missileLauncher.rotation, RocketController.MissileKind.BIG_MISSILE, target);
	}
}
