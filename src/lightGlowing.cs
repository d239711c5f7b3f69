using UnityEngine;

public class lightGlowing : MonoBehaviour 
{
	public float dumping = 0f;

	float minVal, maxVal, curVal;

	public float maxIntencity;
	public float minIntencity;

	bool go = true;
	bool bc = false;

	void LateUpdate () 
	{
		maxVal = maxIntencity;
		minVal = minIntencity;
		light.intensity = curVal;
		if (go) 
		{
			curVal = Mathf.Lerp (curVal, maxVal , Time.deltaTime * dumping);
			if (curVal >= maxVal - 0.2f)
			{
				go = false;
				bc = true;
			}
		}
		if (bc) 
		{
			curVal = Mathf.Lerp (curVal, minVal , Time.deltaTime * dumping);
			if (curVal <= minVal + 0.2f) 
			{
				bc = false;
				go = true;
			}
		}

	}

}
