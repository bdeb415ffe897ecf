/*
 * On start, calls the method named funcToExecute1 on sendToObject1's scripts through Unity
 * messaging.
 */
using UnityEngine;

public class SendMessage : MonoBehaviour {

	public GameObject sendToObject1;
	public string funcToExecute1;
	
	// Use this for initialization
	void Start () {
		sendToObject1.SendMessage(funcToExecute1);
	}
}
