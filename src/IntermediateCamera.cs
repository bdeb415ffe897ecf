/*
 * Moves this camera from playerCamera's pose to animationCamera's over lerpLength seconds, then
 * activates animationCamera and deactivates itself.
 */
using UnityEngine;

public class IntermediateCamera : MonoBehaviour {
	public GameObject playerCamera;
	public GameObject animationCamera;
    public float lerpLength = 0.5f;

    private float lerpTimer;

	// Use this for initialization
	void Start () {
        transform.position = playerCamera.transform.position;
        transform.rotation = playerCamera.transform.rotation;
	}
	
	// Update is called once per frame
	void Update () {
        if (lerpTimer <= lerpLength)
        {
            // The blend factor is the elapsed fraction: with lerpLength 0.5 and 0.25 s elapsed it
            // is 0.5, halfway between the cameras, and it never passes 1 inside this branch.
            transform.position = Vector3.Lerp(playerCamera.transform.position, animationCamera.transform.position, lerpTimer * (1 / lerpLength));
            transform.rotation = Quaternion.Lerp(playerCamera.transform.rotation, animationCamera.transform.rotation, lerpTimer * (1 / lerpLength));
            lerpTimer += Time.deltaTime;
        }
        else
        {
            // The hand-off happens on the first frame after lerpTimer passes lerpLength.
            animationCamera.gameObject.SetActive(true);
            transform.gameObject.SetActive(false);
        }
	}
}
