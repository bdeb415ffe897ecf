using UnityEngine;

public class ActivateObjectDeActivateOtherObject : MonoBehaviour{
	public GameObject activateObject;
	public GameObject deactivateObject;
		
		// Use this for initialization
	void Start () {
		// Runs once when this component starts. activateObject and deactivateObject must be assigned.
		activateObject.SetActive(true);
		deactivateObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
