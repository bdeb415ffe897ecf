/*
 * On start, moves playerController to this object's position and parents it under parentObject. It
 * then turns parentObject to this object's rotation and sets rotateObject's local yaw to 180.
 * Finally it deactivates itself and activates playerController.
 */
using UnityEngine;

public class ReturnControlToPlayer : MonoBehaviour {

	public GameObject playerController;
	public GameObject playerCamera;
	public GameObject parentObject;
	public GameObject rotateObject;

	float tempVar;
	
	// Use this for initialization
	void Start () {
		playerController.transform.position = gameObject.transform.position;

		// parentObject first copies the player's pose so the player's local offset and rotation
		// become zero once parented.
		parentObject.transform.position = playerController.transform.position;
		parentObject.transform.eulerAngles = playerController.transform.eulerAngles;

		playerController.transform.parent = parentObject.transform;
		// Because the player is now a child with zero local rotation, turning parentObject gives
		// the player this object's rotation.
		parentObject.transform.eulerAngles = gameObject.transform.eulerAngles;

		print("before playerController rotation" + playerController.transform.eulerAngles);
		
		rotateObject.transform.localEulerAngles = new Vector3(0,180,0);
		print("after playerController rotation" + playerController.transform.eulerAngles);

		gameObject.SetActive(false);
		playerController.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
