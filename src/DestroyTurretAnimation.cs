/*
 * Spawns pooled item 4 where this object stands, then deactivates the object rather than
 * destroying it.
 */
using UnityEngine;

public class DestroyTurretAnimation : MonoBehaviour {

	public void disableObjectAnimation(){
		F3DPool.instance.Spawn (F3DPool.instance.poolItems [4],transform.position,Quaternion.identity);
		gameObject.SetActive(false);
	}
}
