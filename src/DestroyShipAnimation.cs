/*
 * Spawns pooled item 4 at this transform's position, then destroys the assigned ship object.
 */
using UnityEngine;

public class DestroyShipAnimation : MonoBehaviour {

	public GameObject shipObject;

	public void destroyObject(){
		F3DPool.instance.Spawn (F3DPool.instance.poolItems [4],transform.position,Quaternion.identity);
		Destroy (shipObject);
	}
}
