/*
 * Spawns the player rig for the current scene. The stored VR flag and the mainMenu switch choose
 * one of four prefabs. In a level, the new player is parented under this builder. Its PlayerConfig
 * then passes the level text, special text and turret managers to the scene's
 * GenericLevelController.
 */
using UnityEngine;

public class PlayerBuilder : MonoBehaviour {

	[Tooltip("Prefab for VR player")]
	public GameObject VRPlayer;

	[Tooltip("Prefab for NO VR Player")]
	public GameObject GyroPlayer;

	[Tooltip("Prefab for VR Main Menu")]
	public GameObject VRMain;

	[Tooltip("Prefab for Gyro Main Menu")]
	public GameObject GyroMain;

	[Tooltip("Indicate to the player builder if the scene is main menu or not")]
	public bool mainMenu;

	private bool vrMode;

	private GenericLevelController specificLevel;

	// Use this for initialization
	void Start () {
		vrMode = DataManager.vrModeSelected ();
		specificLevel = FindObjectOfType<GenericLevelController> ();
		GameObject tempObject;
		if (vrMode) {
			if (mainMenu) {
				tempObject = Instantiate (VRMain, transform.position, Quaternion.identity);
			} else {
				tempObject = Instantiate (VRPlayer, transform.position, Quaternion.identity);
			}
				
		} else {
			if (mainMenu) {
				tempObject = Instantiate (GyroMain, transform.position, Quaternion.identity);
			} else {
				tempObject = Instantiate (GyroPlayer, transform.position, Quaternion.identity);
			}
		}
		// Main menu rigs need no wiring, so nothing more happens for them.
		if (mainMenu) {
			
		}
		else{
			// From here on, the code relies on the scene having a GenericLevelController and the
			// level player prefab carrying a PlayerConfig.
			tempObject.transform.parent = gameObject.transform;
			// Referer a la config g general del escenario
			PlayerConfig tempConfig = tempObject.GetComponent<PlayerConfig> ();
			specificLevel.setLevelText (tempConfig.getLevelText ());
			specificLevel.setSpecialText (tempConfig.getSpecialText ());
			specificLevel.setTuretManager (tempConfig.getTManager ());
		}
	}
}
