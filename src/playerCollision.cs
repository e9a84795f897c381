using UnityEngine;

/// <summary>
/// Handles what the player runs into. The flying disk and the baby cart are power-ups that keep
/// obstacles from costing a heart for powerUpTime seconds.
/// </summary>
public class playerCollision : MonoBehaviour
{
	public float playerCoins;
	public float powerUpTime = 5;
	float powerUpEnd;
	GameMenu gameMenu;
	playerMovement movement;

	void Start()
	{
		gameMenu = FindObjectOfType<GameMenu>();
		movement = GetComponent<playerMovement>();
	}

	void Update()
	{
		GooglePlayManager.Instance.isUsingPowerUp = DiskOrCartActive();
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Coin")
		{
			playerCoins += 1;
		}
		else if(other.tag == "Toy")
		{
			gameMenu.AddToy();
		}
		else if(other.tag == "FlyingDisk")
		{
			powerUpEnd = Time.time + powerUpTime;
			GooglePlayManager.Instance.flyingDiskCount += 1;
		}
		else
		{
			// An obstacle costs a heart unless a power-up is on; the last heart ends the run.
			if(other.tag == "Obstacle" && !DiskOrCartActive() && !gameMenu.LifeThresholdDown())
			{
				movement.Stop();
				StartCoroutine(gameMenu.OnGameOver());
			}
			return;
		}
		other.gameObject.SetActive(false);
	}

	public bool DiskOrCartActive()
	{
		return Time.time < powerUpEnd;
	}

	public void BabyCart()
	{
		powerUpEnd = Time.time + powerUpTime;
		GooglePlayManager.Instance.babyCart += 1;
		StartCoroutine(gameMenu.BabyCartFlash());
	}
}
