/*
 * Pulses the attached light's intensity between minIntencity and maxIntencity, easing toward one
 * bound and reversing once within 0.2 of it.
 */
using UnityEngine;

public class lightGlowing : MonoBehaviour 
{
	public float dumping = 0f;

	float minVal, maxVal, curVal;

	public float maxIntencity;
	public float minIntencity;

	bool rising = true;
	bool falling = false;

	void LateUpdate () 
	{
		maxVal = maxIntencity;
		minVal = minIntencity;
		// This applies last frame's value, so the light trails curVal by one step.
		light.intensity = curVal;
		if (rising) 
		{
			curVal = Mathf.Lerp (curVal, maxVal , Time.deltaTime * dumping);
			if (curVal >= maxVal - 0.2f)
			{
				rising = false;
				falling = true;
			}
		}
		if (falling) 
		{
			curVal = Mathf.Lerp (curVal, minVal , Time.deltaTime * dumping);
			if (curVal <= minVal + 0.2f) 
			{
				falling = false;
				rising = true;
			}
		}

	}

}
