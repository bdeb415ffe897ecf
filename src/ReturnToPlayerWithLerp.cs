/*
 * Moves this object from cameraStartPos's pose to playerCamera's over lerpLength seconds, then
 * clears input, deactivates itself and activates playerController.
 */
using UnityEngine;

public class ReturnToPlayerWithLerp : MonoBehaviour {
    public GameObject playerController;
	public GameObject playerCamera;
    public GameObject cameraStartPos;
    public float lerpLength = 0.5f;

    private float lerpTimer;

	// Use this for initialization
	void Start () {
    
	}

	// Update is called once per frame
	void Update () {
        if (lerpTimer <= lerpLength)
        {
            // Both endpoints are read every frame, so a moving target bends the path; the blend
            // factor runs from 0 to 1 as lerpTimer reaches lerpLength.
            gameObject.transform.position = Vector3.Lerp(cameraStartPos.transform.position, playerCamera.transform.position, lerpTimer * (1 / lerpLength));
            gameObject.transform.rotation = Quaternion.Lerp(cameraStartPos.transform.rotation, playerCamera.transform.rotation, lerpTimer * (1 / lerpLength));
            lerpTimer += Time.deltaTime;
        }
        else
        {
            // ResetInputAxes zeroes axes and buttons for a frame, so keys held during the move
            // don't act on the reactivated controller.
            Input.ResetInputAxes();
            transform.gameObject.SetActive(false);
			playerController.SetActive(true);
        }
	}
}
