/*
 * Holds the inspector-assigned turret manager and two text managers of a player prefab, which
 * PlayerBuilder reads through these getters after instantiation.
 */
using UnityEngine;

public class PlayerConfig : MonoBehaviour {

	public TurretManager tManager;

	public TextManager levelText;
	public TextManager specialText;

	public TurretManager getTManager(){
		return tManager;
	}

	public TextManager getLevelText (){
		return levelText;
	}

	public TextManager getSpecialText(){
		return specialText;
	}
}
