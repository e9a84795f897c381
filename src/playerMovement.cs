using UnityEngine;

/// <summary>
/// Runs the player forward along z while the run is on; GameMenu scores the distance as
/// position.z * 10.
/// </summary>
public class playerMovement : MonoBehaviour
{
	public float speed = 10;
	// How far LifeUsed sets the player forward, past the obstacle that ended the run.
	public float lifeStep = 2;
	bool isRunning = true;

	void Update()
	{
		if(isRunning)
		{
			transform.position += Vector3.forward * speed * Time.deltaTime;
		}
	}

	public void Stop()
	{
		isRunning = false;
	}

	public void ContinueGame()
	{
		isRunning = true;
	}

	public void LifeUsed()
	{
		transform.position += Vector3.forward * lifeStep;
	}
}
