/*
 * Treats the Escape key, which is also the Android back button, as a back step. From a level it
 * goes to the main menu, from the main menu to mode selection, and from mode selection it quits on
 * Android.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PhysicalButtons : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {

			if (SceneManager.GetActiveScene ().buildIndex == SceneInformation.SCENE_INGAME_LEVEL) {
				DataManager.setTransitionTo (SceneInformation.SCENE_MAIN_MENU);
			} else if (SceneManager.GetActiveScene ().buildIndex == SceneInformation.SCENE_MAIN_MENU) {
				DataManager.setTransitionTo (SceneInformation.SCENE_SELECT_MODE);
			} else if (SceneManager.GetActiveScene ().buildIndex == SceneInformation.SCENE_SELECT_MODE && Application.platform == RuntimePlatform.Android) {
				Application.Quit ();
			}
			// This runs on every Escape press, so in any other case the loading scene reloads with
			// the stored target unchanged.
			SceneManager.LoadScene (SceneInformation.SCENE_LOADING_SCENE);
		}
	}
}
