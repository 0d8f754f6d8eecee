using UnityEngine;

/// <summary>
/// Manage common UI text
/// </summary>
public class TextManager : MonoBehaviour {

	private TextMesh textMesh;
	private float opacity;
	
	//text status
	public static int STATUS_NO_STATUS = 0;
	public static int STATUS_GAME_OVER = 1;
	public static int STATUS_LEVEL_COMPLETE = 2;
	private int status;
	
	void Start () {
		textMesh = GetComponent<TextMesh>();
		// textMesh is null before Start runs, so no text method may be called earlier.
		textMesh.text = string.Empty;
	}

	public void setInmediateText(string nText){
		textMesh.text = nText;
	}

	/* Text apperance - from level - change scene */
	public void setTextAppear(string text, int nStatus, float timeToText){
		status = nStatus;
		textMesh.text = text;
		Color newColor = textMesh.color;
		newColor.a = 0;
		textMesh.color = newColor;
		opacity = 0;
		CancelInvoke("textDissapear");
		// Fades in by 0.01 every 0.02 s: 100 steps, taking at least 2 s after timeToText.
		Invoke("textAppear", timeToText);
	}
	
	public void setTextSize(int nSize){
		textMesh.fontSize = nSize;
	}

	void textAppear(){
		if (opacity<1){
			opacity = opacity + 0.01F;
			Color newColor = textMesh.color;
			newColor.a = opacity;
			textMesh.color = newColor;
			Invoke("textAppear", 0.02f);
		}
	}
	
	public void textDissapear(){
		// Fades from the opacity left by setTextAppear, stopping its fade-in; setInmediateText
		// never changes it.
		CancelInvoke("textAppear");
		if (opacity>0){
			opacity = opacity - 0.01F;
			Color newColor = textMesh.color;
			newColor.a = opacity;
			textMesh.color = newColor;
			Invoke("textDissapear", 0.02f);
		}
	}

	public int getStatus(){
		return status;
	}
}
