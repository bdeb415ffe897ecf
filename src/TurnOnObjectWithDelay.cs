/*
 * Counts fixed-step time until it reaches delay seconds, then activates objectToTurnOn, and calls
 * SetActive(true) again on every later physics step.
 */
using UnityEngine;

public class TurnOnObjectWithDelay : MonoBehaviour
{
    public GameObject objectToTurnOn;
    float delayTimer;
    public float delay = 590f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        if (delayTimer < delay)
        {
            delayTimer += Time.deltaTime;
        }
        else
        {
            objectToTurnOn.SetActive(true);
        }
    }
}
