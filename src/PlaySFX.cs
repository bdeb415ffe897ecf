using UnityEngine;

public class PlaySFX : MonoBehaviour {

	AudioSource mySFX;
	
	// Use this for initialization
	void Start () {
		mySFX = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Private, so it is reached only by name. Needs an AudioSource on this object.
	/// </summary>
	void PlayThisSFX(){
		mySFX.Play();
	}
}
