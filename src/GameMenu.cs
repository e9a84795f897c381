/*
 * Runs the in-game HUD and the end-of-run flow. Update shows coins and a distance score each frame
 * and mirrors both into GooglePlayManager. Once started, OnGameOver either offers a stored extra
 * life, which YesLife turns back into play through ContinueGame, or calls EndGame. EndGame totals
 * the score, adds the run's coins to the stored Coins and writes back the remaining Upgrade5 and
 * Upgrade6 counts. The Used counters track what this run has spent, so the stored counts are
 * lowered only in EndGame, and panels are shown and hidden by alpha through SetPanelState.
 */
using UnityEngine;
using System.Collections;

public class GameMenu : MonoBehaviour
{
	public UIPanel gameScreen,
				   gameScore,
				   pauseScreen,
				   scoreScreen,
				   menuConfirm,
				   lifeScreen,
				   highScoreScreen,
				   upgradeScreen;
	UpgradeMenu upgrades;
	public Transform basePlayer;
	playerCollision player;
	playerMovement playerMovement;

	public UILabel countdown, coins, score, totalCoins, toys, hearts;
	bool isHighScore;
	public UILabel highScore, finalCoins, finalScore;
	public Transform babyCartFlash;
	public Transform[] heartFills;
	int heartLevel;
	/// <summary>
	/// Stored counts read from PlayerPrefs, and the uses made this run; for example, 3 stored and 1
	/// used saves 2 in EndGame.
	/// </summary>
	int Upgrade5Amount, UsedUpgrade5Amount, Upgrade6Amount, UsedUpgrade6Amount, StartUpgrade6Amount;
	int ToyAmount = 0;
	/// <summary>
	/// Static; holds the final score from EndGame that ShowHighScore displays.
	/// </summary>
	public static float _score;

	AudioSource audio;
	public AudioClip HighScoreSFX;

	void Start()
	{
		player = basePlayer.GetComponent<playerCollision>();
		playerMovement = basePlayer.GetComponent<playerMovement>();
		audio = basePlayer.GetComponent<AudioSource>();

		//Load Data Necessary for Life
		Upgrade5Amount = PlayerPrefs.GetInt("Upgrade5");
		Upgrade6Amount = PlayerPrefs.GetInt("Upgrade6");
		StartUpgrade6Amount = Upgrade6Amount;

		upgrades = transform.GetComponent<UpgradeMenu> ();


		GooglePlayManager.Instance.ShowBannerAd();
	}
	
	void Update()
	{
		coins.text = player.playerCoins.ToString("n0");
		// The distance score is ten times the player's z, so z 123.4 shows as 1,234; the int casts
		// for GooglePlayManager drop the fraction.
		float scorePosition = basePlayer.position.z*10;
		score.text = scorePosition.ToString("n0");

		//Update Google Play variables
		GooglePlayManager.Instance.GameScore = (int)scorePosition;
		GooglePlayManager.Instance.GameCoins = (int)player.playerCoins;

		
	}

	public void OnPause()
	{
		SetPanelState(gameScreen, false);
		SetPanelState(gameScore, false);
		SetPanelState(pauseScreen, true);
		// A timeScale of 0 freezes scaled time. It stays 0 through OpenMenuConfirm and MenuCancel
		// until OnResume or MenuConfirmed sets it back to 1.
		Time.timeScale = 0;
	}

	public void OnResume()
	{
		SetPanelState(gameScreen, true);
		SetPanelState(gameScore, true);
		SetPanelState(pauseScreen, false);
		Time.timeScale = 1;
	}

	public IEnumerator OnGameOver()
	{
		SetPanelState(gameScreen, false);
		SetPanelState(gameScore, false);
		// Waits 1.5 s of scaled time, then reads the Upgrade6 count from PlayerPrefs again rather
		// than using the value from Start.
		yield return new WaitForSeconds(1.5f);

		//Update Life Amount
		Upgrade6Amount = PlayerPrefs.GetInt("Upgrade6");


		//Bring up Interstital for game over 
		GooglePlayManager.Instance.ShowInterstetialAd();

		//If life is available
		if(Upgrade6Amount - UsedUpgrade6Amount > 0)
		{
			// Reached when stored lives exceed lives used this run; for example, 2 stored and 1
			// used offers another life, while 1 stored and 1 used goes to EndGame. An interstitial
			// is requested in both cases.
			SetPanelState(lifeScreen, true);
			SetPanelState(gameScore, true);
		}
		else
		{
			EndGame();
		}
		yield return null;
	}


	public void EndGame()
	{
		// The final score adds distance, coins and toys: z 150, 40 coins and 2 toys give 1500 +
		// 400 + 2000 = 3900.
		_score = (basePlayer.position.z*10) + (player.playerCoins*10) + (ToyAmount * 1000);
		// isHighScore is only ever set to true here, and OnHome and TryAgain use it to route
		// through ShowHighScore.
		if(_score>PlayerPrefs.GetInt ("HighScore"))
		{
			isHighScore = true;
		}

		//Save Coin Data
		float totalCoin = (PlayerPrefs.GetFloat ("Coins") + player.playerCoins);
		PlayerPrefs.SetFloat("Coins",totalCoin);

		//Save Upgrade Information
		PlayerPrefs.SetInt("Upgrade5",(Upgrade5Amount - UsedUpgrade5Amount));

		Upgrade6Amount = PlayerPrefs.GetInt("Upgrade6");
		PlayerPrefs.SetInt("Upgrade6",(Upgrade6Amount - UsedUpgrade6Amount));

		if(isHighScore)
		{
			// The int cast drops any fraction of the score.
			PlayerPrefs.SetInt("HighScore",(int)_score);	
		}

		finalScore.text = _score.ToString("n0");
		finalCoins.text = player.playerCoins.ToString();
		totalCoins.text = totalCoin.ToString();
		toys.text = ToyAmount.ToString();
		hearts.text = PlayerPrefs.GetInt("Upgrade6").ToString();
		SetPanelState(scoreScreen, true);
		GooglePlayManager.Instance.SubmitScoreToLeaderboard((int)_score);
	}

	IEnumerator ShowHighScore(int levelId)
	{
		SetPanelState(scoreScreen, false);
		SetPanelState(highScoreScreen, true);
		highScore.text = _score.ToString("n0");
		audio.PlayOneShot(HighScoreSFX);
		// The high score panel shows for five seconds of scaled time before the level chosen by
		// OnHome (1) or TryAgain (3) loads.
		yield return new WaitForSeconds(5);
		Application.LoadLevel(levelId);
		yield return null;
	}
	
	public void OnHome()
	{
		if(!isHighScore)
		{
			Application.LoadLevel(1);
		}
		else
		{
			StartCoroutine(ShowHighScore (1));			
		}
	}

	public void TryAgain()
	{
		if(!isHighScore)
		{
			Application.LoadLevel(3);
        }
        else
        {
			StartCoroutine(ShowHighScore (3));
        }
	}

	public void OnRateClicked()
	{
		Debug.Log("OnrateClicked");

		Application.OpenURL("https://play.google.com/store/apps/details?id=com.AlvaNo.RockingRunners&hl=en");
	}

	public void OnVideoAdClicked()
	{
		GooglePlayManager.Instance.ShowVideoAd();
	}

	public void YesLife()
	{
		SetPanelState(lifeScreen, false);
		SetPanelState(gameScreen, true);

		//Set Amount of life used
		UsedUpgrade6Amount += 1;
		
		// UsedUpgrade6Amount is counted before play resumes, so the next OnGameOver check and
		// EndGame's saved count both include this life.
		StartCoroutine(ContinueGame(true));
	}

	IEnumerator ContinueGame(bool lifeUsed)
	{
		// The hearts refill to the first fill before play resumes. LifeUsed runs before
		// ContinueGame on the player movement, and the time scale is set to 1 last.
		ResetLife();
		if(lifeUsed)
		{
			playerMovement.LifeUsed();
		}
		if(lifeUsed)
		{
			playerMovement.ContinueGame();
		}
		Time.timeScale = 1;
		yield return null;
	}

	public void NoLife()
	{
		SetPanelState(lifeScreen, false);
		SetPanelState(gameScore, false);
		EndGame();
	}

	void SetPanelState(UIPanel panel, bool active)
	{
		if(active)
		{
			panel.alpha = 1;
		}
		else
		{
			panel.alpha = 0;
		}
	}

	public void OpenMenuConfirm()
	{
		SetPanelState(pauseScreen, false);
		SetPanelState(menuConfirm, true);
	}

	public void MenuConfirmed()
	{
		// Time.timeScale is global and survives a scene load, so it is reset from the paused value
		// of 0 before the menu loads.
		Time.timeScale = 1;
		Application.LoadLevel(1);
	}

	public void MenuCancel()
	{
		SetPanelState(pauseScreen, true);
		SetPanelState(menuConfirm, false);
	}

	public void AddToy()
	{
		// Each toy adds 1000 to the final score in EndGame.
		ToyAmount++;
		GooglePlayManager.Instance.toyCount = ToyAmount;
	}

	public void BabyCartActivate()
	{
		// A cart needs stock left for this run and no disk or cart already active, and a use is
		// counted only when the cart starts.
		if(Upgrade5Amount - UsedUpgrade5Amount > 0 && !player.DiskOrCartActive())
		{
			
			player.BabyCart();
			UsedUpgrade5Amount += 1;
		}
	}

	public IEnumerator BabyCartFlash()
	{
		babyCartFlash.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.15f);
		babyCartFlash.gameObject.SetActive(false);
		yield return null;
	}

	/// <summary>
	/// heartLevel runs from 0 to 2, with one fill shown at a time. At level 0 it hides fill 0 and
	/// shows fill 1, at level 1 it moves to fill 2, and at level 2 it returns false without
	/// changing anything.
	/// </summary>
	public bool LifeThresholdDown()
	{
		if(heartLevel == 2)
		{
			return false;
		}
		heartFills[heartLevel].gameObject.SetActive(false);
		heartFills[++heartLevel].gameObject.SetActive(true);
		return true;
	}
	
	/// <summary>
	/// heartFills must hold at least three entries; only the first is left showing.
	/// </summary>
	void ResetLife()
	{
		heartLevel = 0;
		heartFills[0].gameObject.SetActive(true);
		heartFills[1].gameObject.SetActive(false);
		heartFills[2].gameObject.SetActive(false);
	}

	public void OnUpgradesClicked()
	{
		SetPanelState(scoreScreen, false);

		upgrades.InitializeMenu();
		SetPanelState(upgradeScreen, true);
		
	}

	public void OnUpgradesClose()
	{
		SetPanelState(scoreScreen, true);
		SetPanelState(upgradeScreen, false);
		
		// Coins are read from PlayerPrefs again, so the label reflects any change made while the
		// upgrade screen was open.
		totalCoins.text = PlayerPrefs.GetFloat("Coins").ToString();
	}

	public void Upgrade1()
	{
		upgrades.Purchase (1);
	}
	
	public void Upgrade2()
	{
		upgrades.Purchase (2);	
	}
	public void Upgrade3()
	{
		upgrades.Purchase (3);	
	}
	public void Upgrade4()
	{
		upgrades.Purchase (4);	
	}
	
	public void Upgrade5()
	{
		upgrades.Purchase (5);	
	}
	
	public void Upgrade6()
	{
		upgrades.Purchase (6);	
	}
}
