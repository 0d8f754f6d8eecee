using UnityEngine;

public class RedLight : MonoBehaviour {

	Light redLight;

	[Tooltip("Time needed to perform a light transition")]
	public float transitionTime = 1.0f;

	[Tooltip("Max value for intensity during transition")]
	public float maxIntensity = 8.0f;

	[Tooltip("Min value for intensity during transition")]
	public float minIntensity = 1.0f;

	bool changeKind;

	// Use this for initialization
	void Start () {
		redLight = GetComponent<Light> ();
		changeKind = true;
	}
	
	// Update is called once per frame
	// Adapt the reed ligh intensity to simulate a blink pattern
	void Update () {
		if (changeKind) {
			if(redLight.intensity<maxIntensity){
				redLight.intensity = redLight.intensity + Time.deltaTime * (1.0f/transitionTime) * (maxIntensity - minIntensity);
			}
			else{
				// The direction flips only on the frame after a bound is reached, so intensity can
				// overshoot by one step.
				changeKind = false;
			}
		} else {
			if(redLight.intensity>minIntensity){
				redLight.intensity = redLight.intensity - Time.deltaTime * (1.0f/transitionTime) * (maxIntensity - minIntensity);
			}
			else{
				changeKind=true;
			}
		}
	}

	public void destroyLight(){
		// Destroys only this component, so the light stops blinking at its current intensity.
		Destroy (this);
	}
}
