/*
 * Tracks whether playerFrustum's collider is inside this trigger and, when CheckPlayerFrustum is
 * called, tells parentTrigger to run ExecuteTrigger only while it is.
 */
using UnityEngine;

public class FrustumDetector : MonoBehaviour {
	public GameObject playerFrustum;
	public GameObject parentTrigger;

	private bool frustumInCollider = false;

	void CheckPlayerFrustum () {
		if (frustumInCollider == true){
			parentTrigger.SendMessage("ExecuteTrigger");
		}
	}	
	
	void OnTriggerEnter (Collider obj){
		// Only playerFrustum's own collider counts; any other collider is ignored.
		if(obj == playerFrustum.gameObject.collider){
			frustumInCollider = true;
		}
	}

	void OnTriggerExit(Collider obj){
		if(obj == playerFrustum.gameObject.collider){
			frustumInCollider = false;
		}
	}
}
