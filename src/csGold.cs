using UnityEngine;

public class csGold : MonoBehaviour {

	// Update is called once per frame
	void LateUpdate () {
		// Scaling by deltaTime keeps the spin rate independent of frame rate.
		transform.RotateAround(Vector3.up, 5*Time.deltaTime);
	}
}
