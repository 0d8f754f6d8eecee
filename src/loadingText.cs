using UnityEngine;

public class loadingText : MonoBehaviour {

	private int nPoints;

	private TextMesh textMeshLoad;

	// Use this for initialization
	void Start () {
		nPoints = 0;
		textMeshLoad = GetComponent<TextMesh> ();
		// Updates every 0.5 s and cycles through zero to three dots.
		InvokeRepeating ("updateText", 0.5f,0.5f);
	}

	// Adapt the status of the loading text asigning loading points to simulate a progress bar
	private void updateText(){
		textMeshLoad.text = "Loading";
		for(int i=0; i<nPoints;++i){
			textMeshLoad.text = textMeshLoad.text + ".";
		}
		// Wraps 0,1,2,3,0, so the text never exceeds "Loading...".
		nPoints = (nPoints + 1)%4;
	}
}
