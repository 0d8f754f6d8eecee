/*
 * Spawns enemy attacker prefabs at ally ships. createEnemy picks a random ship and, only when that
 * ship's flag in allyShipActive is set, instantiates a random attacker at the ship's position with
 * a random tilt. manualAttack instead places a chosen attacker at a given position and rotation.
 * The enable and disable methods switch those per-ship flags, which share their index with
 * allyShipsAttacked.
 */
using UnityEngine;

public class EnemyCreator : MonoBehaviour {

	[Tooltip("Reference to the enemy attackers that can be instantiated in the level")]
	public GameObject[] enemyAttackers;

	[Tooltip("Reference to the level ally ships that can be attacked")]
	public GameObject[] allyShipsAttacked;

	public bool[] allyShipActive;

	[Tooltip("Indicates if attacks from down are allowed")]
	public bool oppositeDirectionAllowed;

	/// <summary>
	/// This stays 0 until createEnemy rolls it, which it does only when oppositeDirectionAllowed is
	/// set, so with that flag off from the start every attacker takes the upper tilt.
	/// </summary>
	private float underAttack;

	// Use this for initialization
	void Start () {
		if (enemyAttackers.Length == 0) {
			Debug.LogWarning ("ENEMYCREATOR - No enemies defined for the level");
		}
	}
	
	// Instantiate an enemy attacker gameobject
	public void createEnemy(){

		// Elegir una nave cualquiera
		int nShip = Random.Range (0,allyShipsAttacked.Length);
		// When the drawn ship is inactive, this call spawns nothing and does not try another ship.
		if (allyShipActive [nShip]) {
			// Seleccionar el enemigo a instanciar
			GameObject tempObject = Instantiate (enemyAttackers [Random.Range (0, enemyAttackers.Length)], allyShipsAttacked [nShip].transform.position, Quaternion.identity);
			if (oppositeDirectionAllowed) {
				underAttack = Random.Range (0f, 1f);
			}
			// About half of the rolls exceed 0.5 and get an X pitch of 180 to 200 degrees, which
			// turns the attacker beneath the ship; the rest pitch 0 to 50 degrees, and both get a
			// random yaw.
			if (underAttack > 0.5f) { // Create attacker from down
				tempObject.transform.Rotate (Random.Range (180f, 200f), Random.Range (0f, 360f), 0f);
			} else { 
				tempObject.transform.Rotate (Random.Range (0f, 50f), Random.Range (0f, 360f), 0f);
			}
		}
	}

	//Instantiate an enemy attacker gameobject at the specified position. Ajust also the specific rotation
	public void manualAttack(Vector3 attackPosition, Vector3 attackRotation, int enemyAttackerIndex){
		if (enemyAttackerIndex < enemyAttackers.Length && enemyAttackerIndex >=0) {
			GameObject tempObject = Instantiate (enemyAttackers [enemyAttackerIndex], attackPosition, Quaternion.identity);
			// The object spawns with identity rotation, so this applies attackRotation as plain
			// Euler degrees.
			tempObject.transform.Rotate (attackRotation);
		} else {
			Debug.LogWarning("WARNING: Index out of bounds - manual attack disabled");
		}
	}

	public void enableAttackOnShip(int nShip){
		if (nShip < allyShipsAttacked.Length && nShip >=0) {
			allyShipActive[nShip] = true;
		}
	}

	public void disableAttackOnShip(int nShip){
		if (nShip < allyShipsAttacked.Length && nShip >=0) {
			allyShipActive[nShip] = false;
		}
	}
}
