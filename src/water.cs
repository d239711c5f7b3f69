using UnityEngine;

public class water : MonoBehaviour
{
	public Vector2 speedDirection;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void LateUpdate ()
	{
		// The offset grows by speedDirection every frame, so scroll speed follows frame rate.
		renderer.material.mainTextureOffset += new Vector2 (speedDirection.x, speedDirection.y);
	
	}

}
