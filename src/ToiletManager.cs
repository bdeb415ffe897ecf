/*
 * Moves the view from the main camera to an animation camera for a sit-down sequence and back.
 * StartToiletIntermediate places an intermediate camera at the main camera's pose. Update then
 * blends that camera toward the animation camera over intermediateTotalTime seconds, switches
 * cameras and fires the SitOnToilet trigger once. TransferControlToPlayer restores the main camera
 * and sends Obj2 to the objective manager.
 */
using UnityEngine;

public class ToiletManager : MonoBehaviour
{
    public Camera mainCamera;
    public Camera intermediateCamera;
    public Camera animationCamera;

    public GameObject toiletCamera;
    private Animator toiletCameraAnimator;

    public GameObject playerController;
    public GameObject objectiveManager;

    string animState = "idle";
    float intermediateTimer;
    public float intermediateTotalTime = 0.5f;

    // Start is called before the first frame update
    void Start()
    {
        toiletCameraAnimator = toiletCamera.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (animState == "intermediate")
        {
            print("intermediateTimer = " + intermediateTimer);
            // The blend fraction is elapsed time over total time, clamped by Lerp to 0..1; with
            // the default 0.5 s, a timer of 0.25 puts the camera halfway.
            intermediateCamera.transform.position = Vector3.Lerp(mainCamera.transform.position, animationCamera.transform.position, intermediateTimer * (1.0f / intermediateTotalTime));
            intermediateCamera.transform.rotation = Quaternion.Lerp(mainCamera.transform.rotation, animationCamera.transform.rotation, intermediateTimer * (1.0f / intermediateTotalTime));

            intermediateTimer += Time.deltaTime;
            if (intermediateTimer >= intermediateTotalTime)
            {
                animState = "sitDownAnimation";
            }
        }
        // This is checked after the blend, so the switch happens in the same frame the timer runs
        // out; returning to idle makes the trigger fire only once.
        if (animState == "sitDownAnimation")
        {
            intermediateCamera.enabled = false;
            animationCamera.enabled = true;
            toiletCameraAnimator.SetTrigger("SitOnToilet");
            animState = "idle";
        }
    }

    void StartToiletIntermediate()
    {
        mainCamera.enabled = false;
        intermediateCamera.enabled = true;
        intermediateCamera.transform.position = mainCamera.transform.position;
        intermediateCamera.transform.rotation = mainCamera.transform.rotation;
        animState = "intermediate";
        intermediateTimer = 0;
    }

    private void TransferControlToPlayer()
    {
        animationCamera.enabled = false;
        mainCamera.enabled = true;
        animState = "idle";
        objectiveManager.SendMessage("Obj2");
    }
}
