using UnityEngine;

public class WakeUpAnimationManager : MonoBehaviour
{
    public Camera mainCamera;
    public Camera animationCamera;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Invoked by name via SendMessage; swaps back to the player camera.
    /// </summary>
    private void TransferControlToPlayer()
    {
        animationCamera.enabled = false;
        mainCamera.enabled = true;
    }
}
