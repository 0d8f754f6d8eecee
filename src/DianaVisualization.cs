/*
 * Hides this object's mesh when it starts inside the loading scene; in every other scene it stays
 * visible.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DianaVisualization : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (SceneManager.GetActiveScene().buildIndex == SceneInformation.SCENE_LOADING_SCENE) {
			GetComponent<MeshRenderer> ().enabled = false;
		}
	}
	
}
