using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LoadSceneController : MonoBehaviour {



	private bool initRequest;
	// Use this for initialization
	void Start () {
		initRequest = false;
	}
	
	// Update is called once per frame
	void Update () {
		// The flag starts the load coroutine on the first frame only, so the scene load is
		// requested once.
		if (!initRequest) {
			StartCoroutine (coRutine ());
			initRequest = true;
		}
	}

	IEnumerator coRutine () {
		// The target scene is whatever was stored with setTransitionTo before this scene was
		// loaded.
		int levelToLoad = DataManager.getTranstiontTo ();
		AsyncOperation async = SceneManager.LoadSceneAsync (levelToLoad);
		yield return async;
	}
}
