using UnityEngine;

public class SendObjSettingsOff : MonoBehaviour {

    public GameObject objectiveObject;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Sent every frame, so the unlock holds while this object stays active.
        objectiveObject.SendMessage("ObjSettingsOff");
    }

}
