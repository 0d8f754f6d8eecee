using UnityEngine;

/// <summary>
/// Root of an enemy squad. The squad counts as one attacker for the GameManager from its Start until
/// its hunter dies.
/// </summary>
public class SingleEnemyController : MonoBehaviour {

	private GameManager gManager;
	private bool hunterAlive = true;

	void Start () {
		gManager = FindObjectOfType<GameManager> ();
		gManager.attackStarted ();
	}

	// A ship can be hit again in the frame it dies, so the attack is reported over only once.
	public void hunterDead(){
		if (hunterAlive) {
			hunterAlive = false;
			gManager.attackOver ();
			Destroy (gameObject);
		}
	}
}
