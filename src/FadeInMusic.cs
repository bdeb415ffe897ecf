/*
 * Fades this object's audio in: after waiting delay seconds, each physics step raises its volume
 * by incrementAmount until it reaches maxVolume.
 */
using UnityEngine;

public class FadeInMusic : MonoBehaviour {

    private float volume;
    public float maxVolume = 0.8f;
    public float incrementAmount = 0.05f;
    public float delay;
    private float delayTimer;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    void FixedUpdate()
    {
        if (delayTimer < delay)
        {
            // Inside FixedUpdate, Time.deltaTime gives the fixed step length, so the delay is
            // counted in physics steps.
            delayTimer += Time.deltaTime;
        }
        else
        {
            if(volume < maxVolume)
            {
                // With the defaults, 16 steps of 0.05 reach 0.8.
                volume += incrementAmount;
                gameObject.audio.volume = volume;
            }
        }
	}
}
