using UnityEngine;

public class SendObjSettingsOn : MonoBehaviour {

    public GameObject objectiveObject;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Sent every frame, so the lock holds while this object stays active.
        objectiveObject.SendMessage("ObjSettingsOn");

    }
}
