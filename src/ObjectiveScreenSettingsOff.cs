using UnityEngine;

public class ObjectiveScreenSettingsOff : MonoBehaviour {

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // Runs every frame, so any listener pause set elsewhere is undone while this is active.
        if (AudioListener.pause == true)
        {
            AudioListener.pause = false;
        }
    }
}
