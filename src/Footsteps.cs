using UnityEngine;

public class Footsteps : MonoBehaviour {

	AudioSource footstep_wood;
	
	// Use this for initialization
	void Start () {
		footstep_wood = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Private, so it is reached only by name. Needs an AudioSource on this object.
	/// </summary>
	void PlayFootstep(){
		footstep_wood.Play();
	}
}
