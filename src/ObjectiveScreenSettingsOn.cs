/*
 * Freezes or restores player control from objScreenOn. While it is true, every frame disables the
 * player's movement, footstep and both mouse-look components, and while it is false it re-enables
 * them. ObjSettingsOn and ObjSettingsOff only flip the flag, and because Update reapplies it each
 * frame, the flag overrides other scripts that toggle those components.
 */
using UnityEngine;

public class ObjectiveScreenSettingsOn : MonoBehaviour {

    public bool objScreenOn = true;
    public GameObject player;
    public GameObject mainCamera;

    private bool workIsDone = false;
    FirstPersonDrifter firstPersonDrifter;
    FootstepManager footstepManager;
    MouseLook2 playerMouseLook;
    MouseLook2 cameraMouseLook;

    // Use this for initialization
    void Start()
    {
        // player must carry FirstPersonDrifter, FootstepManager and MouseLook2, and mainCamera
        // must carry MouseLook2, before Update runs.
        firstPersonDrifter = player.GetComponent<FirstPersonDrifter>();
        footstepManager = player.GetComponent<FootstepManager>();
        cameraMouseLook = mainCamera.GetComponent<MouseLook2>();
        playerMouseLook = player.GetComponent<MouseLook2>();
    }

    // Update is called once per frame
    void Update()
    {

        if (objScreenOn == true)
        {
            firstPersonDrifter.enabled = false;
            footstepManager.enabled = false;
            playerMouseLook.enabled = false;
            cameraMouseLook.enabled = false;
        }
        if (objScreenOn == false)
        {
            firstPersonDrifter.enabled = true;
            footstepManager.enabled = true;
            playerMouseLook.enabled = true;
            cameraMouseLook.enabled = true;
        }
    }

    void ObjSettingsOn()
    {
        objScreenOn = true;
    }

    void ObjSettingsOff()
    {
        objScreenOn = false;
    }
}
