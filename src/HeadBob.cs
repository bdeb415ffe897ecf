using UnityEngine;

/// <summary>
/// Moves this object's local Y around midpoint in a sine wave while movement input is held, and
/// holds it at midpoint otherwise.
/// </summary>
public class HeadBob : MonoBehaviour
{
	// Variables
	private float	timer;
	private float	bobbingSpeed 	= 0.25f;
	public float	bobbingAmount 	= 0.05f;
	public float	midpoint	= 0.6f;
	
	// Update is called once per frame
	void Update () 
	{		
		float waveslice = 0.0f;
		float horizontal = Input.GetAxis("Horizontal");  
		float vertical = Input.GetAxis("Vertical");
		
		// Checks to see if the character is actually moving. If we're not moving
		// then don't do anything.
		if (Mathf.Abs(horizontal) == 0 && Mathf.Abs(vertical) == 0)
		{
		     timer = 0.0f; 
		}
		else
		{	
			// Sine is sampled before timer advances, so the first moving frame gives sin(0) = 0
			// and the object stays at midpoint.
			waveslice = Mathf.Sin(timer);
			// Advances per frame rather than per second, so the bob rate follows the frame rate.
			timer = timer + bobbingSpeed;
 
			// Wrapping at 2π keeps timer small without changing the sine value.
			if (timer > Mathf.PI * 2)
			{ 
		    		timer = timer - (Mathf.PI * 2); 
			}	
		}
		
		if (waveslice != 0) 
		{
			float bobOffset = waveslice * bobbingAmount;
			// Scales the bob by input strength, capped at 1. Full input at the sine peak gives 0.6
			// + 0.05 * 1 = 0.65.
			float totalAxes =  Mathf.Abs(horizontal) + Mathf.Abs(vertical);
			totalAxes = Mathf.Clamp(totalAxes, 0.0f, 1.0f);
			bobOffset = totalAxes * bobOffset;
			Vector3 tempTransformPosition = transform.localPosition;
			// With timeScale 0 the offset is zero, so the object sits at midpoint.
			tempTransformPosition.y = midpoint + bobOffset * Time.timeScale;
			
			// Set the position of this object to the newly modified version.
			transform.localPosition = tempTransformPosition;
		}
		else 
		{
			// This keeps the bob within the object.
     			Vector3 tempTransformPosition = transform.localPosition;
			tempTransformPosition.y = midpoint;
			transform.localPosition = tempTransformPosition;
		}
	}
}
