/*
 * Stores the chosen VR or gyro mode, then goes through the loading scene with the main menu set as
 * the next target.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ClickableButton : MonoBehaviour {


	[Tooltip("Indicates if the game mode is VR:TRUE or GYRO:FALSE")]
	public bool VRMode;

	public void clickEvent(){
		DataManager.setMode (VRMode);
		DataManager.setTransitionTo (SceneInformation.SCENE_MAIN_MENU);
		SceneManager.LoadScene (SceneInformation.SCENE_LOADING_SCENE);
	}
}
