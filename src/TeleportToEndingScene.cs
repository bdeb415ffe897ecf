using UnityEngine;

public class TeleportToEndingScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
	// Loads on Start. The scene must be included in the build's scene list.
	Application.LoadLevel("ending_scene");

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
