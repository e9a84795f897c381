/*
 * Drives the main menu scene. It loads owned characters, coins and the sound setting from
 * PlayerPrefs, and each button handler then swaps which panels show by setting their alpha. The
 * base panel's BoxCollider is turned off while an overlay is open and turned on again when that
 * overlay closes. currentState records the open screen; within this class only OnApplicationFocus
 * reads it, to close the Play Games overlay when the app regains focus. The character picker
 * shares characterNum among the arrow handlers, UpdateArrows, CheckCharacterUnlocked and the buy
 * and select handlers, and SlideCharacters moves the character row to match. Coin totals are
 * reread from PlayerPrefs when the picker or the upgrades screen opens, and purchases write them
 * back at once.
 */
using UnityEngine;
using System.Collections;

public class FR_MainMenu : MonoBehaviour
{
	public UIPanel characterSelection;
	public GameObject characterButtonsPanel;
	public UIPanel settingsPanel;
	public UIPanel upgradesPanel;
	public UIPanel buttonPanel_1,
				   buttonPanel_2;
	public UIPanel quitConfirmationPanel;
	public UIPanel achievementPanel;
	public UIPanel notEnoughCoinsPanel;
	public UIPanel storePanel;
	public UIPanel creditsPanel;
	public UIPanel devPanel;
    public Transform characterNameTransform;
    public UIPanel[] characterNameSubPanels;
    public UIPanel leftArrow, rightArrow;
    public Transform characters;
	/// <summary>
	/// The UpgradeMenu on this same GameObject, fetched in Start, so the upgrade handlers need
	/// Start to have run first.
	/// </summary>
	UpgradeMenu upgrades;
	public Transform basePanel;
	/// <summary>
	/// BoxCollider on basePanel, fetched in Start; disabled while an overlay screen is open and
	/// enabled again by the matching close handler.
	/// </summary>
	BoxCollider gameCollider;
	public UIToggle sound;

	/// <summary>
	/// Cached copy of the SoundDisabled pref: 1 means muted, and 0 (also the value when the key is
	/// missing) means sound on.
	/// </summary>
	int soundValue;
	public enum MAINMENU_STATES{MAINMENU_BASE, SETTINGS, UPGRADES, ACHIEVEMENT, QUITCONFIRMATION, NOTENOUGHCOINS, STORE};

    /// <summary>
    /// Index of the character shown in the picker, 0 to 4. It is kept between openings of the
    /// picker within the scene, so reopening shows the last one viewed.
    /// </summary>
    int characterNum = 0;
    bool isInTransition = false;
	/// <summary>
	/// Ownership flags loaded from the Character1 to Character4 prefs: 0, the default for a missing
	/// key, means locked and 1 means bought. Character 0 has no flag and can always be selected.
	/// </summary>
	int Character1, Character2, Character3, Character4;
	public float Character1Price, Character2Price, Character3Price, Character4Price;
	public UILabel CharacterPrice, TotalCoins;
	/// <summary>
	/// Cached coin total, read from the Coins pref in Start, OnPlayerClicked and OnUpgradesClose
	/// before it is shown or spent.
	/// </summary>
	float coins;
	public GameObject CharacterBuy, CharacterSelect;

	public GameObject SR_Ad;
    
    public MAINMENU_STATES currentState = MAINMENU_STATES.MAINMENU_BASE;

	/// <summary>
	/// Runs before OnEnable and Start: it sets up billing, asks GooglePlayManager to query the
	/// inventory and has Chartboost cache an interstitial, whose didCacheInterstitial event
	/// OnEnable subscribes to.
	/// </summary>
	void Awake()
	{
		string key = "YOUR_BASE64_ENCODED_PUBLIC_KEY";

		GoogleIAB.init(key);

		GooglePlayManager.Instance.QueryInventory();

		ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);

	}

	// Use this for initialization
	void Start ()
    {
		Character1 = PlayerPrefs.GetInt("Character1");
		Character2 = PlayerPrefs.GetInt("Character2");
		Character3 = PlayerPrefs.GetInt("Character3");
		Character4 = PlayerPrefs.GetInt("Character4");
		// A missing key reads as 0, so a first run starts with 0 coins and all four flagged
		// characters locked.
		coins = PlayerPrefs.GetFloat("Coins");
		gameCollider = basePanel.GetComponent<BoxCollider>();

		soundValue = PlayerPrefs.GetInt("SoundDisabled");

		// The toggle is on when sound is enabled; for example, SoundDisabled 1 gives a toggle
		// value of false and a volume of 0.
		sound.value = PlayerPrefs.GetInt("SoundDisabled") == 1 ? false : true;
		AudioListener.volume = soundValue == 1 ? 0 : 1;
		upgrades = transform.GetComponent<UpgradeMenu> ();
		// An interstitial is requested every time the menu starts, apart from the one shown when
		// Chartboost reports a cached ad.
		GooglePlayManager.Instance.ShowInterstetialAd();
	}

	/// <summary>
	/// Chartboost's events are static, so the handlers are added here and removed in OnDisable;
	/// without the removal, a disabled or destroyed menu would still receive them.
	/// </summary>
	void OnEnable()
	{
		// Listen to all impression-related events
		ChartboostSDK.Chartboost.didCacheInterstitial += didCacheInterstitial;
		ChartboostSDK.Chartboost.shouldDisplayInterstitial += shouldDisplayInterstitial;

		GooglePlayManager.Instance.HideBannerAd();
	}
	
	void OnDisable()
	{
		// Remove event handlers
		ChartboostSDK.Chartboost.didCacheInterstitial -= didCacheInterstitial;
		ChartboostSDK.Chartboost.shouldDisplayInterstitial -= shouldDisplayInterstitial;
	}
	
	/// <summary>
	/// Called when Chartboost has cached the interstitial requested in Awake; the ad is then shown
	/// through GooglePlayManager.
	/// </summary>
	void didCacheInterstitial(ChartboostSDK.CBLocation location)
	{
		Debug.Log("didCacheInterstitial: " + location);
		
		// Show an interstitial
		GooglePlayManager.Instance.ShowInterstetialAd();
	}

	bool shouldDisplayInterstitial(ChartboostSDK.CBLocation location)
	{
		Debug.Log("shouldDisplayInterstitial: " + location);
		
		// Return true if you want to allow the interstitial to be displayed or false to cancel it.
		// For example, this is a good place to decide if you want to allow ads based on whether the user
		// has made an in-app purchase or not
		return true;
	}
	
    // Update is called once per frame
    void Update ()
    {
    }

    /// <summary>
    /// Both helpers set alpha at once, with no tween, and the panel's GameObject stays active
    /// either way.
    /// </summary>
    public void fadePanelIn(UIPanel panel)
    {
        panel.alpha = 1f;
    }

    public void fadePanelOut(UIPanel panel)
    {
        panel.alpha = 0f;
    }

	/// <summary>
	/// Flips the saved setting; soundValue follows what is written, and the game's sound follows it.
	/// </summary>
	public void SoundToggle()
	{
		// Decides from the cached soundValue, not from the toggle's state, so the two must stay in
		// step; Start sets both from the same pref.
		if(soundValue == 0)
		{
			PlayerPrefs.SetInt("SoundDisabled",1);
		}
		else
		{
			PlayerPrefs.SetInt("SoundDisabled",0);
		}
		// Reading the pref back keeps soundValue equal to what was stored: 0 becomes 1 (muted,
		// volume 0) and 1 becomes 0 (volume 1).
		soundValue = PlayerPrefs.GetInt("SoundDisabled");
		AudioListener.volume = soundValue == 1 ? 0 : 1;
	}

    #region ACHIEVEMENT_CONTROLS
    public void OnAchievementClicked()
    {
		// Stays disabled while the Play Games screen is open; OnAchievementsClose re-enables it.
		gameCollider.enabled = false;
		currentState = MAINMENU_STATES.ACHIEVEMENT;
		if (GooglePlayManager.Instance.IsAuthenticated()) 
		{
			GooglePlayManager.Instance.ShowAchievements();
		} 
		else 
		{
			GooglePlayManager.Instance.ActivateGooglePlayGames();
			GooglePlayManager.Instance.Authenticate();
		}
    }

    /// <summary>
    /// Also called from OnApplicationFocus when focus returns in the ACHIEVEMENT state, which is
    /// how the collider turned off by OnAchievementClicked or OnTwitterClicked comes back.
    /// </summary>
    public void OnAchievementsClose()
    {
		gameCollider.enabled = true;
        fadePanelOut(achievementPanel);
        fadePanelIn(buttonPanel_1);
        fadePanelIn(buttonPanel_2);
        currentState = MAINMENU_STATES.MAINMENU_BASE;
    }
    #endregion

	/// <summary>
	/// Unity calls this when the app gets the focus back, as when the player leaves the Play Games
	/// screen that OnAchievementClicked or OnTwitterClicked opened over the menu.
	/// </summary>
	void OnApplicationFocus(bool focus)
	{
		if (focus && currentState == MAINMENU_STATES.ACHIEVEMENT)
			OnAchievementsClose();
	}

    public void OnFBClicked()
    {
    }

	/// <summary>
	/// Settings hides both button panels. CreditsOpen and CreditsClose swap the credits panel with
	/// it, and OnSettingsCloseClicked restores the base menu.
	/// </summary>
	public void OnSettingsClicked()
	{
		gameCollider.enabled = false;
		fadePanelIn (settingsPanel);
		fadePanelOut (buttonPanel_1);
		fadePanelOut (buttonPanel_2);
		currentState = MAINMENU_STATES.SETTINGS;
	}

	public void CreditsOpen()
	{
		fadePanelIn(creditsPanel);
		fadePanelOut(settingsPanel);

		fadePanelOut(buttonPanel_1);
		fadePanelOut(buttonPanel_2);
	}

	public void CreditsClose()
	{
		fadePanelOut(creditsPanel);
		fadePanelIn(settingsPanel);
		
		// Settings is shown again, so the main button panels are kept hidden under it.
		fadePanelOut(buttonPanel_1);
		fadePanelOut(buttonPanel_2);
	}

    public void OnTwitterClicked()
    {
		// Shows the leaderboard despite the method name; signs in first when not authenticated,
		// and the collider stays disabled until the player is back from the Play Games screen.
		gameCollider.enabled = false;
		currentState = MAINMENU_STATES.ACHIEVEMENT;
		Debug.Log ("twitter Clicked");
		if (GooglePlayManager.Instance.IsAuthenticated()) 
		{
			GooglePlayManager.Instance.ShowLeaderboard();
		} 
		else 
		{
			GooglePlayManager.Instance.ActivateGooglePlayGames();
			GooglePlayManager.Instance.Authenticate();
		}
    }

    /// <summary>
    /// Loads the scene named Game, while StartGame loads build index 3.
    /// </summary>
    public void OnPlayClicked()
    {
        Application.LoadLevel("Game");
    }

    public void OnPlayerClicked()
    {
		// Reread because coins earned in a run are added to the Coins pref by GameMenu.EndGame,
		// not to this cached field.
		coins = PlayerPrefs.GetFloat("Coins");
		gameCollider.enabled = false;

		TotalCoins.text = coins.ToString();

        fadePanelIn(characterSelection);
        fadePanelOut(buttonPanel_1);
        fadePanelOut(buttonPanel_2);
        characterNameTransform.gameObject.SetActive(true);
        // Shows the name panel for the last viewed index; on close, this panel is hidden by
        // deactivating its parent characterNameTransform rather than by fading it.
        fadePanelIn(characterNameSubPanels[characterNum]);
        characters.gameObject.SetActive(true);

		UpdateArrows();
		CheckCharacterUnlocked();
    }

    /// <summary>
    /// Hides the names and the character row by deactivating their parents, so the current index
    /// and the row's position are kept for the next OnPlayerClicked.
    /// </summary>
    public void OnPlayerHomeClicked()
    {
		gameCollider.enabled = true;

        fadePanelOut(characterSelection);
        fadePanelIn(buttonPanel_1);
        fadePanelIn(buttonPanel_2);
        fadePanelOut(leftArrow);
        fadePanelOut(rightArrow);
        characterNameTransform.gameObject.SetActive(false);
        characters.gameObject.SetActive(false);
    }

    /// <summary>
    /// Valid indices run 0 to 4; the arrows hide at each end, and a hidden arrow takes no clicks, so
    /// OnLeftArrow and OnRightArrow cannot step outside characterNameSubPanels.
    /// </summary>
    public void UpdateArrows()
    {
        if(characterNum == 0)
        {
            fadePanelOut(leftArrow);
            fadePanelIn(rightArrow);
        }
        else if(characterNum == 4)
        {
            fadePanelIn(leftArrow);
            fadePanelOut(rightArrow);
        }
        else
        {
            fadePanelIn(leftArrow);
            fadePanelIn(rightArrow);
        }
    }

    /// <summary>
    /// Ignored while a slide is running, so the index and the character row stay in step, and while
    /// the arrow is hidden, as panels are hidden only by alpha.
    /// </summary>
    public void OnLeftArrow()
    {
        if (isInTransition || leftArrow.alpha == 0) return;
        fadePanelOut(characterNameSubPanels[characterNum]);
        characterNum--;
        fadePanelIn(characterNameSubPanels[characterNum]);
        // Moving left slides the row 2.5 units toward +x, so after k right steps from index 0 the
        // row sits 2.5 * k units toward -x; for example, index 2 is 5 units from its start.
        StartCoroutine(SlideCharacters(characters.position.x, characters.position.x + 2.5f, Time.time));

        UpdateArrows();
		CheckCharacterUnlocked();
    }

    public void OnRightArrow()
    {
        if (isInTransition || rightArrow.alpha == 0) return;
        fadePanelOut(characterNameSubPanels[characterNum]);
        characterNum++;
        fadePanelIn(characterNameSubPanels[characterNum]);
        StartCoroutine(SlideCharacters(characters.position.x, characters.position.x - 2.5f, Time.time));

        UpdateArrows();
		CheckCharacterUnlocked();
    }

	/// <summary>
	/// Hides both buttons first, then shows at most one: Buy with the price when the character is
	/// locked, Select when it is owned but not the index stored under the Character pref, and
	/// neither when it is already selected. Character 0 is never locked, and because a missing
	/// Character pref reads 0, it starts as the selected one.
	/// </summary>
	void CheckCharacterUnlocked()
	{
		CharacterSelect.SetActive (false);
		CharacterBuy.SetActive (false);
		switch (characterNum)
		{
		case 0:
			if(PlayerPrefs.GetInt("Character") != characterNum)
			{
				CharacterSelect.SetActive (true);
			}
			else
			{
				CharacterSelect.SetActive (false);
			}
			break;
		case 1:
			if(Character1 == 0)
			{
				CharacterBuy.SetActive (true);
				// The "n0" format groups digits and drops decimals; for example, 25000 shows as
				// 25,000 under an English culture.
				CharacterPrice.text = Character1Price.ToString("n0");
			}
			else if(PlayerPrefs.GetInt("Character") != characterNum)
			{
				CharacterSelect.SetActive (true);
			}
			else
			{
				CharacterSelect.SetActive (false);
			}
			break;
		case 2:
			if(Character2 == 0)
			{
				CharacterBuy.SetActive (true);
				CharacterPrice.text = Character2Price.ToString("n0");
			}
			else if(PlayerPrefs.GetInt("Character") != characterNum)
			{
				CharacterSelect.SetActive (true);
			}
			else
			{
				CharacterSelect.SetActive (false);
			}
			break;
		case 3:
			if(Character3 == 0)
			{
				CharacterBuy.SetActive (true);
				CharacterPrice.text = Character3Price.ToString("n0");
			}
			else if(PlayerPrefs.GetInt("Character") != characterNum)
			{
				CharacterSelect.SetActive (true);
			}
			else
			{
				CharacterSelect.SetActive (false);
			}
			break;
		case 4:
			if(Character4 == 0)
			{
				CharacterBuy.SetActive (true);
				CharacterPrice.text = Character4Price.ToString("n0");
			}
			else if(PlayerPrefs.GetInt("Character") != characterNum)
			{
				CharacterSelect.SetActive (true);
			}
			else
			{
				CharacterSelect.SetActive (false);
			}
			break;
		}
	}

	public void CharacterSelectClicked()
	{
		// Storing the index makes this character the selected one, so CheckCharacterUnlocked would
		// now show neither button for it.
		PlayerPrefs.SetInt ("Character",characterNum);
		CharacterSelect.SetActive(false);
	}

	/// <summary>
	/// flag becomes 1 only when the price is above the cached coins. Index 0 has no case, so a
	/// click there changes nothing except the label.
	/// </summary>
	public void CharacterBuyClicked()
	{
		int flag = 0;
		switch (characterNum)
		{
		case 1:
			// A price equal to the coins is allowed and leaves 0; for example, 30000 coins and a
			// 25000 price leave 5000, which is saved at once. The ownership flag is set in both
			// the field and the pref, so CheckCharacterUnlocked sees it without a reload.
			if(Character1Price <= coins)
			{
				CharacterBuy.SetActive (false);
				CharacterSelect.SetActive(true);

				coins -= Character1Price;	
				PlayerPrefs.SetFloat("Coins",coins);
				Character1 = 1;
				PlayerPrefs.SetInt("Character1",1);
			}
			else
			{
				flag = 1;
			}
			break;
		case 2:
			if(Character2Price <= coins)
			{
				CharacterBuy.SetActive (false);
				CharacterSelect.SetActive(true);
            
				coins -= Character2Price;	
				PlayerPrefs.SetFloat("Coins",coins);
				Character2 = 1;
				PlayerPrefs.SetInt("Character2",1);
			}
			else
			{
				flag = 1;
			}
			break;
		case 3:
			if(Character3Price <= coins)
			{
				CharacterBuy.SetActive (false);
				CharacterSelect.SetActive(true);
				
				coins -= Character3Price;	
				PlayerPrefs.SetFloat("Coins",coins);
				Character3 = 1;
				PlayerPrefs.SetInt("Character3",1);
			}
			else
			{
				flag = 1;
			}
			break;
		case 4:
			if(Character4Price <= coins)
			{
				CharacterBuy.SetActive (false);
				CharacterSelect.SetActive(true);
				
				coins -= Character4Price;	
				PlayerPrefs.SetFloat("Coins",coins);
				Character4 = 1;
				PlayerPrefs.SetInt("Character4",1);
			}
			else
			{
				flag = 1;
			}
			break;
		}
		// The label is refreshed whether or not the purchase went through.
		TotalCoins.text = coins.ToString();
		if(flag == 1)
		{
			// On failure, the picker's arrows, names, buttons and character row are hidden behind
			// the not-enough-coins panel; NotEnoughCoinsClose brings them back.
			fadePanelIn(notEnoughCoinsPanel);
			fadePanelOut(leftArrow);
			fadePanelOut(rightArrow);
			characterNameTransform.gameObject.SetActive(false);
			characterButtonsPanel.SetActive(false);
			characters.gameObject.SetActive(false);
			CharacterBuy.SetActive(false);
		}
	}
	
	/// <summary>
	/// Buy is shown again because, in this class, this panel opens only after a failed purchase of
	/// a locked character. UpdateArrows restores the arrows for characterNum.
	/// </summary>
	public void NotEnoughCoinsClose()
	{
		fadePanelOut(notEnoughCoinsPanel);
		UpdateArrows();
		characterNameTransform.gameObject.SetActive(true);
		characterButtonsPanel.SetActive(true);
		characters.gameObject.SetActive(true);
		CharacterBuy.SetActive(true);
	}

	/// <summary>
	/// Moves from the not-enough-coins panel to the store, reactivating the buttons panel while the
	/// picker panel fades out.
	/// </summary>
	public void OnCoinsBuyClicked()
	{
		fadePanelOut(notEnoughCoinsPanel);
		characterButtonsPanel.SetActive(true);
		fadePanelOut(characterSelection);
		fadePanelIn(storePanel);

	}

	public void OnSR_CloseClicked()
	{
		SR_Ad.SetActive(false); 
	}
    
    
    public void OnSpaceRemnatClicked()
    {
    }

	public void OnRateClicked()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.AlvaNo.RockingRunners&hl=en");
	}

	public void OnVideoAdClicked()
	{
		GooglePlayManager.Instance.ShowVideoAd();
	}
	
    #region SETTINGS_CONTROLS
    /// <summary>
    /// The store can also be reached from OnCoinsBuyClicked; in either case, OnShopClose restores
    /// the button panels and the collider.
    /// </summary>
    public void OnShopClicked()
    {
        gameCollider.enabled = false;

        fadePanelOut(buttonPanel_1);
        fadePanelOut(buttonPanel_2);
        fadePanelIn(storePanel);
        currentState = MAINMENU_STATES.STORE;
    }
    
    public void OnShopClose()
    {
        gameCollider.enabled = true;

        fadePanelIn(buttonPanel_1);
        fadePanelIn(buttonPanel_2);
        fadePanelOut(storePanel);
        currentState = MAINMENU_STATES.MAINMENU_BASE;
    }
    
    public void OnSettingsCloseClicked()
    {
        gameCollider.enabled = true;

        fadePanelOut(settingsPanel);
        fadePanelIn(buttonPanel_1);
        fadePanelIn(buttonPanel_2);
        currentState = MAINMENU_STATES.MAINMENU_BASE;
    }
    #endregion

    /// <summary>
    /// Lerps from the start x toward the target over about 0.25 s, because t = (Time.time - time) *
    /// 4 reaches 1 at 0.25 s, where Lerp clamps to 'to'. As a position read back may round, the loop
    /// ends once the row is within 0.001 of 'to', and the row is then set on it. isInTransition is
    /// true only while a frame is being moved.
    /// </summary>
    public IEnumerator SlideCharacters(float from, float to, float time)
    {
        while (Mathf.Abs(characters.position.x - to) > 0.001f)
        {
            isInTransition = true;
			// Worked example: sliding from 0 to -2.5, t is 0.4 at 0.1 s after the start, giving an
			// x of -1.0. From 0.25 s on, t is at least 1 and x is -2.5.
			characters.position = new Vector3(Mathf.Lerp(from, to, (Time.time - time) * 4), characters.position.y, characters.position.z);
            yield return null;
            isInTransition = false;
        }
        characters.position = new Vector3(to, characters.position.y, characters.position.z);
    }

    /// <summary>
    /// The button panels stay visible under the confirmation; only the collider is turned off,
    /// until OnQuitNoClicked.
    /// </summary>
    public void showQuitConfirmation()
    {
        gameCollider.enabled = false;
        fadePanelIn(quitConfirmationPanel);
        currentState = MAINMENU_STATES.QUITCONFIRMATION;
    }

    public void OnQuitYesClicked()
    {
        Application.Quit();
    }

    public void OnQuitNoClicked()
    {
        gameCollider.enabled = true;
        fadePanelOut(quitConfirmationPanel);
        currentState = MAINMENU_STATES.MAINMENU_BASE;
    }

	public void StartGame()
	{
		Application.LoadLevel(3);
	}

    /// <summary>
    /// Entered from the character picker, which OnUpgradesClose returns to, so the picker, its
    /// arrows, names and row are hidden along with the button panels. InitializeMenu runs before
    /// the panel is shown.
    /// </summary>
    public void OnUpgradesClicked()
	{
        fadePanelOut(buttonPanel_1);
        fadePanelOut(buttonPanel_2);
        fadePanelOut(characterSelection);
        fadePanelOut(leftArrow);
        fadePanelOut(rightArrow);
        characterNameTransform.gameObject.SetActive(false);

		upgrades.InitializeMenu();
		fadePanelIn(upgradesPanel);
		characters.gameObject.SetActive(false);
		currentState = MAINMENU_STATES.UPGRADES;
	}

	public void OnUpgradesClose()
	{
		fadePanelOut(upgradesPanel);
		fadePanelIn(characterSelection);
		fadePanelOut(buttonPanel_1);
		fadePanelOut(buttonPanel_2);
		// Upgrades spend coins, so the total is read again before a character is bought.
		coins = PlayerPrefs.GetFloat("Coins");
		TotalCoins.text = coins.ToString();
        characterNameTransform.gameObject.SetActive(true);
        fadePanelIn(characterNameSubPanels[characterNum]);
        UpdateArrows();

        characters.gameObject.SetActive(true);
		currentState = MAINMENU_STATES.MAINMENU_BASE;
	}

	/// <summary>
	/// Each wrapper passes a fixed slot number, 1 to 6, to UpgradeMenu.Purchase; GameMenu has the
	/// same six wrappers.
	/// </summary>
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

	/// <summary>
	/// Records the product id in GoogleIABEventListener's static field before asking for the
	/// purchase, then requests consumption of the same id. The other coin packs differ only in the
	/// id.
	/// </summary>
	public void OnCoinStag1Clicked()
	{
		GoogleIABEventListener.productID = "fr_cp.100000";
		GoogleIAB.purchaseProduct("fr_cp.100000");

		GoogleIAB.consumeProduct ("fr_cp.100000");
	}

	public void OnCoinStag2Clicked()
	{
		GoogleIABEventListener.productID = "fr_cp.200000";
		GoogleIAB.purchaseProduct("fr_cp.200000");
		
		GoogleIAB.consumeProduct ("fr_cp.200000");
	}

	public void OnCoinStag3Clicked()
	{
		GoogleIABEventListener.productID = "fr_cp.400000";
		GoogleIAB.purchaseProduct("fr_cp.400000");
		
		GoogleIAB.consumeProduct ("fr_cp.400000");
	}

	public void OnCoinStag4Clicked()
	{
		GoogleIABEventListener.productID = "fr_cp.800000";
		GoogleIAB.purchaseProduct("fr_cp.800000");
		
		GoogleIAB.consumeProduct ("fr_cp.800000");
	}

	public void OnCoinStag5Clicked()
	{
		GoogleIABEventListener.productID = "fr_cp.1200000";
		GoogleIAB.purchaseProduct("fr_cp.1200000");

		GoogleIAB.consumeProduct ("fr_cp.1200000");
	}
}
