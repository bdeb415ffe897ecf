using UnityEngine;

public class ParticleToggle : MonoBehaviour {

	public GameObject pEmitter;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Private and uncalled here, so it is reachable only by name, for example SendMessage.
	/// pEmitter must be assigned.
	/// </summary>
	void ParticleActivate(){
		pEmitter.SetActive(true);
	}

	void ParticleDeactivate(){
		pEmitter.SetActive(false);
	}
}
