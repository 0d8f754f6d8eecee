/*
 * Replays designer-placed attacks. One index selects a position, a rotation and an attacker prefab
 * index from three parallel arrays, and createManualAttack passes them to the assigned
 * EnemyCreator, which checks the prefab index again.
 */
using UnityEngine;

public class ManualLevelAttacker : MonoBehaviour {

	/// <summary>
	/// This is set in Start, so it stays null until then and afterwards refers to the most recent
	/// instance that started.
	/// </summary>
	public static ManualLevelAttacker instance;

	[Tooltip("Reference to the enemy creator of the level")]
	public EnemyCreator enemyCreator;

	[Tooltip("Attacking positions for the enemies")]
	public Vector3[] attackPositions;

	[Tooltip("Attacking angles for the enemy to attack each position")]
	public Vector3[] attackRotations;

	[Tooltip("Attacking enemy index")]
	public int[] attackerIndex;

	// Use this for initialization
	void Start () {
		instance = this;
	}
	
	// Create the designated attack
	public void createManualAttack(int enemyIndex){
		if (enemyIndex < attackPositions.Length && enemyIndex < attackRotations.Length && enemyIndex < attackerIndex.Length) {
			enemyCreator.manualAttack (attackPositions [enemyIndex], attackRotations [enemyIndex], attackerIndex [enemyIndex]);
		} else {
			Debug.LogWarning ("MANUAL LEVEL ATTACKER: index " + enemyIndex + " out of bounds");
		}
	}
}
