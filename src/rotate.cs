/*
 * Spins its object about the z axis at 360 degrees per second, scaled by frame time.
 */
using UnityEngine;

public class rotate : MonoBehaviour 
{	
	private void Update()
	{
		transform.Rotate(-Vector3.forward, 360.0f*Time.deltaTime);
	}
	
}
