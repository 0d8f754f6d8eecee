using UnityEngine;

/// <summary>
/// Tracks a selected enemy plus the most recent enemy to enter the trigger, which is used as the
/// fallback when the selected one leaves.
/// </summary>
public class ATEnemySelector : MonoBehaviour {

	public GameObject auxEnemyRef;
	public GameObject enemy;

	void OnTriggerEnter(Collider collider){


		if(collider.tag == "Enemy")
			auxEnemyRef = collider.transform.gameObject;

		// The selection is only filled when empty, so a newcomer never replaces an enemy that is
		// still selected.
		if (enemy == null)
			enemy = auxEnemyRef;
	}

	void OnTriggerExit(Collider collider){
		
		if (auxEnemyRef != null && collider.transform.gameObject == auxEnemyRef.transform.gameObject)
			auxEnemyRef = null; //If the enemy that has the selector just exited the collider, then there's no new reference.

		if (enemy != null && collider.transform.gameObject == enemy.gameObject)
			enemy = auxEnemyRef; //If the one that left was the selected one, then we will set it to the last reference (wich can be null).

	}

	public GameObject getEnemySelected(){
		return enemy;
	}

	public void forceEnemy(GameObject forcedEnemy){

		enemy = forcedEnemy;

	}

	public void emptyEnemy(){
		enemy = null;
	}

}
