using UnityEngine;

public class TransferControlToPlayer : MonoBehaviour
{
    public GameObject targetObject;
    public GameObject objectiveObject;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Sends both messages every frame for as long as this component is enabled.
        targetObject.SendMessage("TransferControlToPlayer");
        objectiveObject.SendMessage("ObjSettingsOff");
    }
}
