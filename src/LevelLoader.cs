using UnityEngine;

public class LevelLoader : MonoBehaviour {

	public GameObject[] levelPrefabs;
	public Material[] levelSkyBoxes;
	private int actualLevel;

	// Use this for initialization
	void Start () {
		// If more than one loader exists, all but the first found are destroyed and place no level.
		if (FindObjectOfType<LevelLoader> () != this) {
			Destroy(this);
			return;
		}
		// Selected levels start at 1, so level n uses prefab and skybox index n-1; both arrays
		// must cover every level.
		Instantiate(levelPrefabs[DataManager.getSelectedLevel()-1]);
		RenderSettings.skybox = levelSkyBoxes [DataManager.getSelectedLevel () - 1];
	}
}
