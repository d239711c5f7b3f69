/*
 * Copies Time.time into a static field each frame for other scripts.
 */
using UnityEngine;

public class timeSinceStart : MonoBehaviour {
	public static float SinceTime;
	
	void LateUpdate()
	{
		SinceTime = Time.time;
		}
}
