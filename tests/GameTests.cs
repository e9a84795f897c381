/*
 * Drives the game the way a player would and checks what the screens, saved keys, billing, ads and
 * sign-in stubs show afterwards. Every piece of state involved is static: Engine's lists, Time,
 * PlayerPrefs, PlayGamesPlatform.Instance and GoogleIAB.paidInTest. So the constructor resets it
 * before each test, and the assembly attribute turns off parallel runs that would share it. The
 * helpers load scenes through Scenes and click a button by its handler name, stepping one frame
 * after each click. They also send tagged hits straight to playerCollision. Most tests set saved
 * keys first, because the menus read them when they start during the scene's first frame.
 */
using System.Linq;
using ChartboostSDK;
using GooglePlayGames;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of shared/jobs.md, driven as a player would: scenes loaded through example/'s
/// Scenes, buttons clicked, frames stepped; then the rules and error paths the jobs rest on.
/// </summary>
public class GameTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this runs before every one. Engine.Reset
	/// removes every object, including kept ones, and calls OnDisable on the active ones; that is
	/// how a GoogleIABEventListener left from the last test drops its billing handlers before they
	/// can add coins here.
	/// </summary>
	public GameTests()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		GoogleIAB.paidInTest = false;
		// A fresh platform starts signed out, with no achievements or scores, so results reported
		// in one test never reach the next.
		PlayGamesPlatform.Instance = new PlayGamesPlatform();
	}

	static T Find<T>() where T : Object => Object.FindObjectOfType<T>();
	static GooglePlayManager Manager => GooglePlayManager.Instance;
	static bool Logged(string line) => Engine.log.Contains(line);
	/// <summary>
	/// LINQ's Last throws if no line starting with "Banner" has been logged yet.
	/// </summary>
	static string LastBanner => Engine.log.Last(l => l.StartsWith("Banner"));

	static FR_MainMenu Menu()
	{
		Scenes.Load(1);
		return Find<FR_MainMenu>();
	}

	/// <summary>
	/// Scene 3 builds no GooglePlayManager or billing listener of its own in Scenes.Load, so the
	/// menu scene is loaded first to create them; Load(3) then destroys whatever DontDestroyOnLoad
	/// did not keep.
	/// </summary>
	static GameMenu Game()
	{
		Scenes.Load(1);
		Scenes.Load(3);
		return Find<GameMenu>();
	}

	/// <summary>
	/// The assert message is the button name, so a missing handler names itself. The frame after
	/// each click runs Start, due coroutines, and any level the click asked for.
	/// </summary>
	static void Click(params string[] buttons)
	{
		foreach (var button in buttons)
		{
			Assert.True(Scenes.Click(button), button);
			Scenes.Frame();
		}
	}

	/// <summary>
	/// No frame passes between hits, so Time.time stays the same across repeated hits, and a
	/// power-up's end time is compared against the same clock each time.
	/// </summary>
	static void Hit(string tag, int times = 1)
	{
		for (int i = 0; i < times; i++)
			Scenes.Hit(tag);
	}

	/// <summary>
	/// Three obstacles empty the three hearts; Wire gives heartFills three elements. The 2 seconds
	/// (about 120 frames) give the game-over coroutine time to bring up its screen. With a power-up
	/// still on, the obstacles cost nothing and the run does not end.
	/// </summary>
	static void EndRun()
	{
		Hit("Obstacle", 3);
		Scenes.Wait(2);
	}

	/// <summary>
	/// The player runs at speed 10 per second of scaled time, so one second puts Z near 10, and the
	/// HUD then scores about 100.
	/// </summary>
	static float Z => Find<playerMovement>().transform.position.z;

	[Fact]
	public void Splash_loads_the_menu_which_starts_ads_billing_and_sign_in()
	{
		Scenes.Load(0);
		// 2.1 seconds is about 126 frames, just past the splash's time of 2, so scene 1 is loaded
		// and running.
		Scenes.Wait(2.1f);
		Assert.NotNull(Find<FR_MainMenu>());
		Assert.True(PlayGamesPlatform.Instance.IsAuthenticated());
		foreach (var line in new[] { "Play Games activated", "Billing init", "Banner hidden", "Interstitial shown at Default" })
			Assert.True(Logged(line), line);
		// Clearing the log first means the next assert proves that a new cache triggers the
		// interstitial again through didCacheInterstitial.
		Engine.log.Clear();
		Chartboost.cacheInterstitial(CBLocation.Default);
		Assert.True(Logged("Interstitial shown at Default"));
	}

	[Fact]
	public void Sound_toggle_flips_the_saved_setting_each_click_and_the_volume_follows()
	{
		// Set before Menu() because the toggle and the volume are read in the scene's first frame,
		// as the asserts right after loading show.
		PlayerPrefs.SetInt("SoundDisabled", 1);
		var menu = Menu();
		Assert.False(menu.sound.value);
		Assert.Equal(0, AudioListener.volume);
		Click("SoundToggle");
		Assert.Equal(0, PlayerPrefs.GetInt("SoundDisabled"));
		Assert.Equal(1, AudioListener.volume);
		Click("SoundToggle");
		Assert.Equal(1, PlayerPrefs.GetInt("SoundDisabled"));
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void Settings_and_credits_open_and_close()
	{
		var menu = Menu();
		// Scenes.Load adds this collider to basePanel; while a panel is open it is off, so the
		// menu behind takes no taps.
		var collider = menu.basePanel.GetComponent<BoxCollider>();
		Click("OnSettingsClicked");
		Assert.Equal((1, 0), (menu.settingsPanel.alpha, menu.buttonPanel_1.alpha));
		Assert.False(collider.enabled);
		Click("CreditsOpen");
		Assert.Equal((1, 0), (menu.creditsPanel.alpha, menu.settingsPanel.alpha));
		Click("CreditsClose");
		Assert.Equal((1, 0), (menu.settingsPanel.alpha, menu.buttonPanel_1.alpha));
		Click("OnSettingsCloseClicked");
		Assert.Equal((0, 0, 1), (menu.creditsPanel.alpha, menu.settingsPanel.alpha, menu.buttonPanel_1.alpha));
		Assert.True(collider.enabled);
	}

	[Fact]
	public void Achievements_show_when_signed_in_and_close()
	{
		var menu = Menu();
		Manager.UnlockAchievement("CgkI-8bHn8kBEAIQFw");
		Click("OnAchievementClicked");
		Assert.True(Logged("Achievements: CgkI-8bHn8kBEAIQFw"));
		Click("OnAchievementsClose");
		Assert.Equal((0, 1), (menu.achievementPanel.alpha, menu.buttonPanel_1.alpha));
	}

	[Fact]
	public void Leaderboard_shows_when_signed_in_and_the_menu_takes_taps_again_on_return()
	{
		var collider = Menu().basePanel.GetComponent<BoxCollider>();
		foreach (var button in new[] { "OnTwitterClicked", "OnAchievementClicked" })
		{
			Click(button);
			Assert.False(collider.enabled);
			// Focus stands for coming back from the platform's own screen, and that return is what
			// turns the menu's collider back on.
			Engine.Focus();
			Assert.True(collider.enabled);
		}
		// Nothing follows "Leaderboard: " because the fresh platform holds no scores.
		Assert.True(Logged("Leaderboard: "));
	}

	[Fact]
	public void Achievements_and_leaderboard_sign_in_first_when_signed_out()
	{
		Menu();
		foreach (var button in new[] { "OnAchievementClicked", "OnTwitterClicked" })
		{
			// Each pass starts signed out. The stub's Authenticate signs in at once, and the
			// assert at the end checks that neither screen opened on that same click.
			PlayGamesPlatform.Instance = new PlayGamesPlatform();
			Click(button);
			Assert.True(PlayGamesPlatform.Instance.IsAuthenticated());
		}
		Assert.DoesNotContain(Engine.log, l => l.StartsWith("Achievements") || l.StartsWith("Leaderboard"));
	}

	[Fact]
	public void Character_arrows_slide_the_row_ignore_clicks_mid_slide_and_hide_at_the_ends()
	{
		PlayerPrefs.SetFloat("Coins", 70);
		var menu = Menu();
		Click("OnPlayerClicked");
		Assert.Equal("70", menu.TotalCoins.text);
		Assert.Equal((1, 1, 0, 1), (menu.characterSelection.alpha, menu.characterNameSubPanels[0].alpha, menu.leftArrow.alpha, menu.rightArrow.alpha));
		// At the first character the left arrow is hidden, and clicking it leaves the row at x =
		// 0.
		Click("OnLeftArrow");
		Assert.Equal((1, 0f), (menu.characterNameSubPanels[0].alpha, menu.characters.position.x));
		// The second click lands mid-slide and is ignored, so the row stops at character 1, not 2.
		// Each step moves x by 2.5 and finishes within 0.3 s.
		Click("OnRightArrow", "OnRightArrow");
		Assert.Equal((1, 0), (menu.characterNameSubPanels[1].alpha, menu.characterNameSubPanels[2].alpha));
		Scenes.Wait(0.3f);
		Assert.Equal(-2.5f, menu.characters.position.x);
		for (int i = 0; i < 3; i++)
		{
			Click("OnRightArrow");
			Scenes.Wait(0.3f);
		}
		// Three more steps reach character 4 at x = -10, the last of the five that Wire makes.
		// There the right arrow hides, and a further right click leaves x at -10.
		Assert.Equal((1, 0, -10f), (menu.leftArrow.alpha, menu.rightArrow.alpha, menu.characters.position.x));
		Click("OnRightArrow");
		Scenes.Wait(0.3f);
		Assert.Equal((1, -10f), (menu.characterNameSubPanels[4].alpha, menu.characters.position.x));
		Click("OnLeftArrow");
		Scenes.Wait(0.3f);
		Assert.Equal((1, -7.5f), (menu.characterNameSubPanels[3].alpha, menu.characters.position.x));
		Click("OnPlayerHomeClicked");
		Assert.Equal((0, 1), (menu.characterSelection.alpha, menu.buttonPanel_1.alpha));
		Assert.False(menu.characters.gameObject.activeSelf);
	}

	static FR_MainMenu AtCharacter(int number)
	{
		var menu = Menu();
		Click("OnPlayerClicked");
		for (int i = 0; i < number; i++)
		{
			Click("OnRightArrow");
			Scenes.Wait(0.3f);
		}
		return menu;
	}

	[Fact]
	public void Buying_a_character_unlocks_it_and_spends_the_price_else_opens_not_enough_coins()
	{
		// Character1Price is 5000, so 6000 leaves 1000. Character 2 costs 10000, which is more
		// than 1000, so that buy opens the not-enough-coins panel and spends nothing.
		PlayerPrefs.SetFloat("Coins", 6000);
		var menu = AtCharacter(1);
		Click("CharacterBuyClicked");
		Assert.Equal((1, 1000f), (PlayerPrefs.GetInt("Character1"), PlayerPrefs.GetFloat("Coins")));
		Assert.True(menu.CharacterSelect.activeSelf);
		Click("CharacterSelectClicked");
		Assert.Equal(1, PlayerPrefs.GetInt("Character"));
		Click("OnRightArrow");
		Scenes.Wait(0.3f);
		Click("CharacterBuyClicked");
		Assert.Equal((1, 1000f), (menu.notEnoughCoinsPanel.alpha, PlayerPrefs.GetFloat("Coins")));
		Assert.Equal(0, PlayerPrefs.GetInt("Character2"));
		Click("NotEnoughCoinsClose");
		Assert.Equal(0, menu.notEnoughCoinsPanel.alpha);
		Assert.True(menu.CharacterBuy.activeSelf);
		Click("CharacterBuyClicked", "OnCoinsBuyClicked");
		Assert.Equal((0, 1), (menu.notEnoughCoinsPanel.alpha, menu.storePanel.alpha));
	}

	[Fact]
	public void Character_zero_is_never_for_sale_and_prices_read_with_group_separators()
	{
		PlayerPrefs.SetFloat("Coins", 100000);
		var menu = AtCharacter(0);
		Assert.False(menu.CharacterBuy.activeSelf);
		Click("CharacterBuyClicked");
		Assert.Equal((100000f, 0), (PlayerPrefs.GetFloat("Coins"), menu.notEnoughCoinsPanel.alpha));
		menu = AtCharacter(3);
		// The expected text "25,000" assumes a culture whose group separator is a comma.
		Assert.Equal("25,000", menu.CharacterPrice.text);
	}

	[Fact]
	public void Coin_packs_are_asked_of_billing_and_add_coins_only_when_paid()
	{
		var menu = Menu();
		Click("OnShopClicked");
		Assert.Equal(1, menu.storePanel.alpha);
		Click("OnCoinStag1Clicked", "OnCoinStag2Clicked", "OnCoinStag3Clicked", "OnCoinStag4Clicked", "OnCoinStag5Clicked");
		foreach (var pack in new[] { "100000", "200000", "400000", "800000", "1200000" })
			Assert.True(Logged("Billing purchase fr_cp." + pack), pack);
		// paidInTest is false, so all five purchases answer failed and no coins are added.
		Assert.Equal(0, PlayerPrefs.GetFloat("Coins"));
		GoogleIAB.paidInTest = true;
		Click("OnCoinStag3Clicked");
		// The listener parses the number after "fr_cp.", so the third pack, fr_cp.400000, adds
		// 400000.
		Assert.Equal(400000, PlayerPrefs.GetFloat("Coins"));
		Click("OnShopClose");
		Assert.Equal(0, menu.storePanel.alpha);
	}

	[Fact]
	public void A_rewarded_video_adds_3000_coins_once_in_both_menus()
	{
		Menu();
		Click("OnVideoAdClicked");
		Assert.Equal(3000, PlayerPrefs.GetFloat("Coins"));
		Scenes.Load(3);
		Click("OnVideoAdClicked");
		// The stub completes the video at once. 6000 after two clicks means each click paid 3000
		// exactly once, even though a second menu was built.
		Assert.Equal(6000, PlayerPrefs.GetFloat("Coins"));
	}

	[Fact]
	public void Rate_opens_the_store_page_in_both_menus()
	{
		Menu();
		Click("OnRateClicked");
		Scenes.Load(3);
		Click("OnRateClicked");
		Assert.Equal(2, Engine.log.Count(l => l.StartsWith("OpenURL https://play.google.com/store/apps/details?id=")));
	}

	[Fact]
	public void Quit_asks_for_confirmation()
	{
		var menu = Menu();
		Click("showQuitConfirmation");
		Assert.Equal(1, menu.quitConfirmationPanel.alpha);
		Click("OnQuitNoClicked");
		Assert.Equal(0, menu.quitConfirmationPanel.alpha);
		Assert.False(Application.quitAsked);
		Click("OnQuitYesClicked");
		Assert.True(Application.quitAsked);
	}

	[Fact]
	public void Upgrades_show_saved_levels_and_double_in_price_and_items_add_one()
	{
		PlayerPrefs.SetFloat("Coins", 2000);
		PlayerPrefs.SetInt("Upgrade1", 1);
		var menu = Menu();
		var upgrades = Find<UpgradeMenu>();
		Click("OnPlayerClicked", "OnUpgradesClicked");
		// With Upgrade1 at level 1 the price reads 1600. Buying it takes 2000 to 400, moves the
		// level to 2, and the price doubles to 3200.
		Assert.Equal((1, "2000", "1600"), (menu.upgradesPanel.alpha, upgrades.totalCoins.text, upgrades.Upgrade1Price.text));
		Assert.True(upgrades.Upgrade1Notch[0].gameObject.activeSelf);
		Click("Upgrade1");
		Assert.Equal((400f, 2, "3200"), (PlayerPrefs.GetFloat("Coins"), PlayerPrefs.GetInt("Upgrade1"), upgrades.Upgrade1Price.text));
		Assert.True(upgrades.Upgrade1Notch[1].gameObject.activeSelf);
		Click("Upgrade5");
		// The item Upgrade5 costs 100 here, taking 400 to 300. It adds one item and counts one
		// baby-cart purchase.
		Assert.Equal((300f, 1, 1), (PlayerPrefs.GetFloat("Coins"), PlayerPrefs.GetInt("Upgrade5"), Manager.buyBabyCartCount));
		Click("OnUpgradesClose");
		Assert.Equal((0, 1, 0, "300"), (menu.upgradesPanel.alpha, menu.characterSelection.alpha, menu.buttonPanel_1.alpha, menu.TotalCoins.text));
		Assert.True(menu.characterNameTransform.gameObject.activeSelf);
	}

	[Fact]
	public void Upgrades_at_game_over_buy_hearts()
	{
		PlayerPrefs.SetFloat("Coins", 5000);
		var game = Game();
		EndRun();
		Click("OnUpgradesClicked");
		Assert.Equal((0, 1), (game.scoreScreen.alpha, game.upgradeScreen.alpha));
		Click("Upgrade6", "OnUpgradesClose");
		// The heart upgrade costs all 5000 coins, and the score screen's coin total follows at
		// "0".
		Assert.Equal((0f, 1, 1), (PlayerPrefs.GetFloat("Coins"), PlayerPrefs.GetInt("Upgrade6"), Manager.buyHeartCount));
		Assert.Equal((1, "0"), (game.scoreScreen.alpha, game.totalCoins.text));
	}

	[Fact]
	public void Too_few_coins_or_level_five_buys_nothing_and_the_fifth_level_reads_maxed()
	{
		PlayerPrefs.SetFloat("Coins", 17000);
		PlayerPrefs.SetInt("Upgrade2", 4);
		Menu();
		var upgrades = Find<UpgradeMenu>();
		Click("OnUpgradesClicked", "Upgrade2");
		// Doubling from 1600 at level 1 gives 12800 at level 4, and 17000 - 12800 = 4200. Level 5
		// reads "Maxed", and 4200 is too little for a 5000 heart.
		Assert.Equal((4200f, 5, "Maxed"), (PlayerPrefs.GetFloat("Coins"), PlayerPrefs.GetInt("Upgrade2"), upgrades.Upgrade2Price.text));
		Click("Upgrade2", "Upgrade6");
		Assert.Equal((4200f, 5, 0), (PlayerPrefs.GetFloat("Coins"), PlayerPrefs.GetInt("Upgrade2"), PlayerPrefs.GetInt("Upgrade6")));
		Assert.Equal("0", upgrades.Upgrade6Label.text);
	}

	[Fact]
	public void Play_loads_the_game_scene()
	{
		Menu();
		Click("OnPlayClicked");
		Assert.NotNull(Find<GameMenu>());
		Assert.Null(Find<FR_MainMenu>());
		Menu();
		// Without a Frame afterwards, the level is only asked for ("3") and never loaded.
		Scenes.Click("StartGame");
		Assert.Equal("3", Application.levelAsked);
	}

	[Fact]
	public void Closing_the_ad_hides_it()
	{
		var menu = Menu();
		Click("OnSR_CloseClicked");
		Assert.False(menu.SR_Ad.activeSelf);
	}

	[Fact]
	public void The_hud_shows_the_distance_score_and_coins()
	{
		var game = Game();
		// About 60 frames at speed 10, plus the frames from the load and the hit, put Z between
		// 9.5 and 10.5.
		Scenes.Wait(1);
		Hit("Coin");
		Scenes.Frame();
		Assert.InRange(Z, 9.5f, 10.5f);
		Assert.Equal(((Z * 10).ToString("n0"), "1"), (game.score.text, game.coins.text));
		Assert.Equal(((int)(Z * 10), 1), (Manager.GameScore, Manager.GameCoins));
	}

	[Fact]
	public void Pickups_count_and_the_third_obstacle_ends_the_run()
	{
		var game = Game();
		Hit("Coin");
		Hit("Toy");
		Hit("FlyingDisk");
		Assert.Equal((1f, 1, 1), (Find<playerCollision>().playerCoins, Manager.toyCount, Manager.flyingDiskCount));
		Assert.DoesNotContain(Engine.objects, o => o.name == "Coin" && o.activeSelf);
		// Waiting 5.1 s outlasts the flying disk's 5-second power-up, so the obstacles after it
		// cost hearts, emptied from the first heart on.
		Scenes.Wait(5.1f);
		Hit("Obstacle", 2);
		Assert.Equal(new[] { false, false, true }, game.heartFills.Select(h => h.gameObject.activeSelf));
		Hit("Obstacle");
		Scenes.Wait(2);
		Assert.Equal((0, 1), (game.gameScreen.alpha, game.scoreScreen.alpha));
	}

	[Fact]
	public void An_obstacle_during_a_power_up_costs_nothing()
	{
		var game = Game();
		Hit("FlyingDisk");
		// The frame lets playerCollision.Update copy the power-up state into isUsingPowerUp.
		Scenes.Frame();
		Assert.True(Manager.isUsingPowerUp);
		Hit("Obstacle");
		Assert.True(game.heartFills[0].gameObject.activeSelf);
		Scenes.Wait(5.1f);
		Assert.False(Manager.isUsingPowerUp);
		Hit("Obstacle");
		Assert.True(game.heartFills[1].gameObject.activeSelf);
	}

	[Fact]
	public void Pause_freezes_the_run_and_the_menu_can_be_confirmed()
	{
		var game = Game();
		Click("OnPause");
		var z = Z;
		// A timeScale of 0 makes deltaTime 0, so Z stays where it was, and Time.time, which
		// WaitForSeconds coroutines depend on, stops too.
		Scenes.Wait(1);
		Assert.Equal((0f, z, 1f), (Time.timeScale, Z, game.pauseScreen.alpha));
		Click("OnResume");
		Assert.True(Z > z);
		Click("OnPause", "OpenMenuConfirm");
		Assert.Equal((0, 1), (game.pauseScreen.alpha, game.menuConfirm.alpha));
		Click("MenuCancel");
		Assert.Equal((1, 0), (game.pauseScreen.alpha, game.menuConfirm.alpha));
		Click("OpenMenuConfirm", "MenuConfirmed");
		Assert.NotNull(Find<FR_MainMenu>());
		// Leaving from pause must put timeScale back to 1, or the next scene would stand still.
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void A_spare_heart_continues_the_run_and_the_score_screen_shows_the_hearts_saved()
	{
		PlayerPrefs.SetInt("Upgrade6", 2);
		var game = Game();
		EndRun();
		Assert.Equal(1, game.lifeScreen.alpha);
		var z = Z;
		Click("YesLife");
		Assert.Equal(new[] { true, false, false }, game.heartFills.Select(h => h.gameObject.activeSelf));
		// A spare heart refills one heart and sets the player forward by lifeStep, 2.
		Assert.True(Z >= z + 2);
		EndRun();
		Assert.Equal(1, game.lifeScreen.alpha);
		Click("NoLife");
		Assert.Equal((0, 1), (game.lifeScreen.alpha, game.scoreScreen.alpha));
		// Two saved hearts, one of them spent, leave Upgrade6 at 1, and the score screen shows
		// "1".
		Assert.Equal((1, "1"), (PlayerPrefs.GetInt("Upgrade6"), game.hearts.text));
	}

	[Fact]
	public void The_run_ends_with_the_final_score_saved_and_on_the_leaderboard()
	{
		PlayerPrefs.SetFloat("Coins", 100);
		PlayerPrefs.SetInt("Upgrade5", 2);
		var game = Game();
		Scenes.Wait(1);
		Hit("Coin", 2);
		Hit("Toy");
		Click("BabyCartActivate");
		// The 5.1 s wait lets the cart's power-up run out, so EndRun's obstacles still end the
		// run. Coins go from 100 to 102, and Upgrade5 from 2 to 1.
		Scenes.Wait(5.1f);
		EndRun();
		// The expected final score is the distance score plus 20 and 1000, for a run that picked
		// up two coins and one toy.
		var score = Z * 10 + 20 + 1000;
		Assert.Equal((102f, 1, (int)score), (PlayerPrefs.GetFloat("Coins"), PlayerPrefs.GetInt("Upgrade5"), PlayerPrefs.GetInt("HighScore")));
		Assert.Equal((score.ToString("n0"), "2", "102", "1", "0"), (game.finalScore.text, game.finalCoins.text, game.totalCoins.text, game.toys.text, game.hearts.text));
		Assert.Equal((int)score, PlayGamesPlatform.Instance.scores["CgkI-8bHn8kBEAIQHA"]);
	}

	[Fact]
	public void Leaving_loads_the_scene_after_a_new_high_score_screen_and_its_sound()
	{
		// A high score out of reach means OnHome shows no high-score screen and loads the menu
		// straight away.
		PlayerPrefs.SetInt("HighScore", 1000000);
		Game();
		EndRun();
		Click("OnHome");
		Assert.NotNull(Find<FR_MainMenu>());
		PlayerPrefs.SetInt("HighScore", 0);
		Scenes.Load(3);
		var game = Find<GameMenu>();
		EndRun();
		Click("TryAgain");
		Assert.Equal((0, 1), (game.scoreScreen.alpha, game.highScoreScreen.alpha));
		Assert.True(Logged("PlayOneShot HighScoreSFX at volume 1"));
		// After 4.5 s the same GameMenu is still there; one more second and the scene has been
		// reloaded, so the high-score screen holds for between 4.5 and 5.5 seconds.
		Scenes.Wait(4.5f);
		Assert.Same(game, Find<GameMenu>());
		Scenes.Wait(1);
		Assert.NotSame(game, Find<GameMenu>());
	}

	[Fact]
	public void The_baby_cart_makes_the_player_immune_and_flashes()
	{
		PlayerPrefs.SetInt("Upgrade5", 1);
		var game = Game();
		Click("BabyCartActivate");
		Assert.True(game.babyCartFlash.gameObject.activeSelf);
		Assert.Equal(1, Manager.babyCart);
		Hit("Obstacle");
		Assert.True(game.heartFills[0].gameObject.activeSelf);
		// The flash switches off again within 0.2 s.
		Scenes.Wait(0.2f);
		Assert.False(game.babyCartFlash.gameObject.activeSelf);
	}

	[Fact]
	public void The_baby_cart_does_nothing_when_none_is_owned_or_a_power_up_is_on()
	{
		PlayerPrefs.SetInt("Upgrade5", 1);
		Game();
		Hit("FlyingDisk");
		// The flying disk is still on, so the cart is not used; later, with Upgrade5 at 0, no cart
		// is owned.
		Click("BabyCartActivate");
		Assert.Equal(0, Manager.babyCart);
		PlayerPrefs.SetInt("Upgrade5", 0);
		Scenes.Load(3);
		Click("BabyCartActivate");
		Assert.Equal(0, Manager.babyCart);
	}

	[Fact]
	public void Achievements_unlock_while_each_counter_is_inside_its_tier()
	{
		Menu();
		var m = Manager;
		(m.GameScore, m.GameCoins, m.rollCount, m.babyCart, m.toyCount) = (60020, 600, 50, 10, 20);
		(m.flyingDiskCount, m.babyCartCollectedCount, m.buyBabyCartCount, m.buyHeartCount) = (1, 6, 10, 5);
		// One frame lets GooglePlayManager check each counter and report the eleven achievements
		// expected.
		Scenes.Frame();
		var tiers = new[] { "AQ", "CQ", "BQ", "DQ", "GQ", "Ew", "Fg", "Fw", "GA", "Gw", "Gg" }.Select(t => "CgkI-8bHn8kBEAIQ" + t);
		Assert.Equal(tiers.OrderBy(t => t), PlayGamesPlatform.Instance.achievements.OrderBy(t => t));
	}

	[Fact]
	public void A_counter_outside_every_window_or_a_power_up_unlocks_nothing()
	{
		Menu();
		var m = Manager;
		(m.GameScore, m.isUsingPowerUp, m.GameCoins, m.jumpCount, m.rollCount) = (20010, true, 350, 95, 105);
		(m.babyCart, m.toyCount, m.flyingDiskCount, m.babyCartCollectedCount) = (12, 22, 2, 7);
		Scenes.Frame();
		Assert.Empty(PlayGamesPlatform.Instance.achievements);
	}

	[Fact]
	public void Rotate_turns_one_revolution_a_second_about_z()
	{
		var coin = new GameObject("coin").AddComponent<rotate>();
		Scenes.Wait(1);
		// The stub keeps adding to eulerAngles, so one second of turning reads -360 here; a check
		// within 0.5 allows for float drift.
		Assert.Equal(-360, coin.transform.eulerAngles.z, 0.5f);
	}

	[Fact]
	public void The_banner_shows_in_the_game_and_hides_in_the_menu()
	{
		Menu();
		// LastBanner reads the latest banner line, so each load's show or hide replaces the one
		// before.
		Assert.Equal("Banner hidden", LastBanner);
		Scenes.Load(3);
		Assert.Equal("Banner shown", LastBanner);
		Scenes.Load(1);
		Assert.Equal("Banner hidden", LastBanner);
	}
}
