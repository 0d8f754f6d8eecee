using UnityEngine;

/// <summary>
/// Joins the parts of an AT turret: the enemy that its selector holds and whether its spotlight sees
/// an enemy.
/// </summary>
public class ATController : MonoBehaviour {

	[Tooltip("Reference to the enemy selector of the turret")]
	public ATEnemySelector enemySelector;

	[Tooltip("Reference to the spotlight target of the turret")]
	public SpotLightTarget spotLightTarget;

	public GameObject getObjetive(){
		return enemySelector.getEnemySelected ();
	}

	public bool isEnemyAtSpotLight(){
		return spotLightTarget.isLookingAtEnemy ();
	}
}
