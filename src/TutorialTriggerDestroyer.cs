/*
 * Tells the tutorial controller that the big-shield stage is done, then destroys this object.
 */
using UnityEngine;

public class TutorialTriggerDestroyer : MonoBehaviour {
	
	public void finishAction(){
		FindObjectOfType<SpecificTutorialController>().finishActionFunction2();
		Destroy(gameObject);
	}
	
}
