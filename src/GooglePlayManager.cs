/*
 * Keeps one persistent game object that drives banner ads, Chartboost rewarded and interstitial
 * videos, an in-app inventory query, and Google Play Games sign-in, achievements and a
 * leaderboard. Awake sets up the single instance, builds and hides the banner, activates Play
 * Games and starts sign-in. OnEnable, which Unity runs after Awake, then hooks the banner and
 * reward events. Gameplay code writes the public counters, and Update turns them into achievement
 * reports each frame. A finished rewarded video adds coins straight to the saved "Coins" value,
 * which UpgradeMenu also reads and writes.
 */
using UnityEngine;

using GoogleMobileAds;
using GoogleMobileAds.Api;

public class GooglePlayManager : MonoBehaviour 
{
    /// <summary>
    /// Backing field for Instance. It is set by whichever copy runs Awake first, or looked up when
    /// Instance is read before that.
    /// </summary>
    private static GooglePlayManager _instance;

    /// <summary>
    /// UpgradeMenu sets buyBabyCartCount and buyHeartCount, and other scripts can write the rest.
    /// Within this class they are only read, by Update, to decide which achievements to report.
    /// </summary>
    public int GameScore;
    public int GameCoins;
    public int rollCount;
    public int jumpCount;
    public int babyCart;
    public int toyCount;
    public int flyingDiskCount;
    public int babyCartCollectedCount;
    public int buyBabyCartCount;
    public int buyHeartCount;
    /// <summary>
    /// When true, Update skips the second score chain, so those achievements need the score reached
    /// with no power-up active.
    /// </summary>
    public bool isUsingPowerUp;
    
    private string adUnitId = "YOUR_AD_UNIT_ID";
    private AdRequest m_request;
    private BannerView m_bannerView;

    /// <summary>
    /// Returns the kept instance. When none is set yet, it searches the loaded scene and marks the
    /// object it finds to survive scene loads.
    /// </summary>
    public static GooglePlayManager Instance
  	{
        get
      	{
            if( _instance == null )
          	{
                _instance = GameObject.FindObjectOfType<GooglePlayManager>();
                DontDestroyOnLoad (_instance.gameObject);
            }
            return _instance;
        }
    }

    private void Awake () 
	{
       	// The first copy to wake becomes the instance and survives scene loads. Any later copy
       	// destroys its own game object.
       	if(_instance == null )
     	{
            _instance = this;
            DontDestroyOnLoad (this);
    	} 
	  	else 
   	  	{
            if (this != _instance)
                Destroy (this.gameObject);
        }
        // Awake runs before OnEnable, so m_bannerView is already built when OnEnable subscribes to
        // its events.
        RequestBannerAd();
        ActivateGooglePlayGames();
        Authenticate();
    }
    
    private void Start()
  	{
  	}
  
	#region AdManager
	private void RequestBannerAd()
  	{
        // A smart banner docked at the top of the screen. Loading starts at once, but the view is
        // hidden right after, so nothing shows until ShowBannerAd is called.
        m_bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);

   		// Create an empty ad request.
    	m_request = createAdRequest();

    	// Load the banner with the request.
    	m_bannerView.LoadAd(m_request);
    	
    	HideBannerAd();
    }
    
    // Returns an empty ad request.
  	private AdRequest createAdRequest()
  	{
    	return new AdRequest.Builder().Build();
  	}
    #endregion
    
    ////////////////////////////
    // InAppPurchaseManager 
    //////////////////////////-
    
    public void QueryInventory()
    {
    	// Product ids passed to the billing plugin. The call returns nothing, and no member of
    	// this class reads a query result.
    	string[] skus = { "rrr_cp.100000","rrr_cp.200000","rrr_cp.400000","rrr_cp.800000","rrr_cp.1200000" };
    	GoogleIAB.queryInventory( skus );
    }
    
#region PlayGamesManager
    public void ActivateGooglePlayGames()
  	{
        GooglePlayGames.PlayGamesPlatform.Activate();
    }
    
    /// <summary>
    /// Callback for Authenticate. It only logs the outcome, so a failed sign-in is not retried
    /// here.
    /// </summary>
    void ProcessAuthentication (bool success)
  	{
        if (success)
      	{
            Debug.Log("Authenticated, checking achievements");
        }
      	else
      	{
            Debug.Log("Failed to authenticate");
        }
    }
    
    //login into google play account
    public void Authenticate () 
	{
        // Starts sign-in; the result arrives later through ProcessAuthentication.
        GooglePlayGames.PlayGamesPlatform.Instance.Authenticate (ProcessAuthentication);
    }
    
    //returns true if logged in
    public bool IsAuthenticated () 
	{
        return GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated ();
    }
    
    //sets an achievement to be unlocked
    public void UnlockAchievement(string key) 
	{
        // Reporting 100 progress marks the achievement as fully unlocked; the lambda only logs
        // whether the report went through.
        GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress(key, 100.0, (bool result) => {
            if (result) 
            {
                Debug.Log("Successfully reported achievement progress");
            }
            else 
            {
                Debug.Log("Failed to report achievement");
            }       
        });
    }
    
    //displays users achievements
    public void ShowAchievements () 
	{
        GooglePlayGames.PlayGamesPlatform.Instance.ShowAchievementsUI ();
    }
    
    //sets leaderboard score
    public void SubmitScoreToLeaderboard (int score) 
    {
        // Submits the score to one fixed leaderboard id; success or failure is only logged.
        GooglePlayGames.PlayGamesPlatform.Instance.ReportScore (score, "CgkI-8bHn8kBEAIQHA", (bool result) => {
          	if (result) 
          	{
                Debug.Log("Successfully reported score");
	          }
    	      else 
    	      {
                Debug.Log("Failed to report score");
        	  }
        });  
    }
    
    //will show leaderboard screen
    public void ShowLeaderboard () 
    {
        GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI ();
    }    
#endregion
    
    /// <summary>
    /// Each frame, this checks every counter against fixed ranges and reports the matching
    /// achievement while the value sits inside one. Within one if/else-if chain at most one
    /// achievement is reported per frame. Separate chains are independent, so one frame can report
    /// several, and an achievement is reported again on every frame its counter stays in range.
    /// </summary>
    private void Update()
    {
    	// Example: GameScore 30040 hits the first branch, while 30100 matches nothing here. A
    	// score that jumps over a whole range between two frames, such as 29950 to 30150, never
    	// reports that achievement.
    	if(GameScore >= 30000 && GameScore < 30100)
    	{
    		UnlockAchievement("CgkI-8bHn8kBEAIQAA");
    	}else if(GameScore >= 60000 && GameScore < 60100){
    		UnlockAchievement("CgkI-8bHn8kBEAIQAQ");
    	}else if(GameScore >= 90000 && GameScore < 90100){
    		UnlockAchievement("CgkI-8bHn8kBEAIQAg");
    	}else if(GameScore >= 120000 && GameScore < 120100){
    		UnlockAchievement("CgkI-8bHn8kBEAIQAw");
    	}
    	
    	// Same idea with 50-point ranges, gated on isUsingPowerUp being false. At GameScore 60020
    	// with no power-up, this chain and the one above both report in the same frame.
    	if(GameScore >= 20000 && GameScore < 20050 && !isUsingPowerUp)
    	{
    		UnlockAchievement("CgkI-8bHn8kBEAIQCA");
    	}else if(GameScore >= 60000 && GameScore < 60050 && !isUsingPowerUp){
    		UnlockAchievement("CgkI-8bHn8kBEAIQCQ");
    	}else if(GameScore >= 90000 && GameScore < 90050 && !isUsingPowerUp){
    		UnlockAchievement("CgkI-8bHn8kBEAIQCg");
    	}else if(GameScore >= 120000 && GameScore < 120050 && !isUsingPowerUp){
    		UnlockAchievement("CgkI-8bHn8kBEAIQCw");
    	}else if(GameScore >= 2000000 && GameScore < 2000050 && !isUsingPowerUp){
    		UnlockAchievement("CgkI-8bHn8kBEAIQDA");
    	}
    	
    	// Coin ranges are 50 wide, so GameCoins 320 reports the first achievement in this chain.
    	if(GameCoins >= 300 && GameCoins < 350)
    	{
    		UnlockAchievement("CgkI-8bHn8kBEAIQBA");
    	}else if(GameCoins >= 600 && GameCoins < 650){
    		UnlockAchievement("CgkI-8bHn8kBEAIQBQ");
    	}else if(GameCoins >= 900 && GameCoins < 950){
    		UnlockAchievement("CgkI-8bHn8kBEAIQBg");
    	}else if(GameCoins >= 1200 && GameCoins < 1250){
    		UnlockAchievement("CgkI-8bHn8kBEAIQBw");
    	}
    	
    	if(rollCount >= 50 && rollCount < 55)
    	{
    		UnlockAchievement("CgkI-8bHn8kBEAIQDQ");
    	}else if(rollCount >= 80 && rollCount < 85){
    		UnlockAchievement("CgkI-8bHn8kBEAIQDg");
    	}else if(rollCount >= 100 && rollCount < 105){
    		UnlockAchievement("CgkI-8bHn8kBEAIQDw");
    	}
    	
    	if(jumpCount >= 50 && jumpCount < 55)
 	   	{
    		UnlockAchievement("CgkI-8bHn8kBEAIQEA");
    	}else if(jumpCount >= 70 && jumpCount < 75){
    		UnlockAchievement("CgkI-8bHn8kBEAIQEQ");
    	}else if(jumpCount >= 90 && jumpCount < 95){
    		UnlockAchievement("CgkI-8bHn8kBEAIQEg");
    	}
    	
    	// Counts jumps and rolls together: jumpCount 30 plus rollCount 22 gives 52, which falls in
    	// the range.
    	if(jumpCount + rollCount >= 50 && jumpCount + rollCount < 55)
    	{
    		UnlockAchievement("CgkI-8bHn8kBEAIQGQ");
    	}
    	
    	if(babyCart >= 10 && babyCart < 12)
    	{
    		UnlockAchievement("CgkI-8bHn8kBEAIQEw");
    	}else if(babyCart >= 20 && babyCart < 22){
    		UnlockAchievement("CgkI-8bHn8kBEAIQFA");
    	}
    	
    	if(toyCount >= 10 && toyCount < 12)
    	{
    		UnlockAchievement("CgkI-8bHn8kBEAIQFQ");
    	}else if(toyCount >= 20 && toyCount < 22){
    		UnlockAchievement("CgkI-8bHn8kBEAIQFg");
    	}
    	
    	// A range of 1 up to but not including 2 means this reports only while flyingDiskCount is
    	// exactly 1.
    	if(flyingDiskCount >= 1 && flyingDiskCount < 2)
    	{
    		UnlockAchievement("CgkI-8bHn8kBEAIQFw");
    	}
    	
    	if(babyCartCollectedCount >= 6 && babyCartCollectedCount < 7)
    	{
    		UnlockAchievement("CgkI-8bHn8kBEAIQGA");
    	}
    	
    	
    	
    	// These last two counters are set by UpgradeMenu.Purchase from the saved purchase totals.
    	if(buyBabyCartCount >= 10 && buyBabyCartCount < 12)
    	{
    		UnlockAchievement("CgkI-8bHn8kBEAIQGw");
    	}
    	
    	if(buyHeartCount >= 5 && buyHeartCount < 7)
    	{
    		UnlockAchievement("CgkI-8bHn8kBEAIQGg");
    	}
    	
    }
	#region BannerAds
    
  	/// <summary>
  	/// Subscribes the banner handlers and the Chartboost reward callback. The Chartboost event is
  	/// static, so OnDisable must remove the same handler or the event keeps a reference to this
  	/// object.
  	/// </summary>
  	private void OnEnable()
  	{
    	m_bannerView.AdLoaded += HandleAdLoaded;
    	m_bannerView.AdFailedToLoad += HandleAdFailedToLoad;
    	m_bannerView.AdOpened += HandleAdOpened;
    	m_bannerView.AdClosing += HandleAdClosing;
    	m_bannerView.AdClosed += HandleAdClosed;
    	m_bannerView.AdLeftApplication += HandleAdLeftApplication;
    	ChartboostSDK.Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
  	}
  		
  	private void OnApplicationPause(bool paused)
  	{
  	}
  
	/// <summary>
	/// Removes exactly the handlers added in OnEnable, keeping subscriptions balanced across enable
	/// and disable cycles.
	/// </summary>
	private void OnDisable()
  	{
    	m_bannerView.AdLoaded -= HandleAdLoaded;
    	m_bannerView.AdFailedToLoad -= HandleAdFailedToLoad;
    	m_bannerView.AdOpened -= HandleAdOpened;
    	m_bannerView.AdClosing -= HandleAdClosing;
    	m_bannerView.AdClosed -= HandleAdClosed;
    	m_bannerView.AdLeftApplication -= HandleAdLeftApplication;
    	ChartboostSDK.Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
  	}
  	      
    /// <summary>
    /// Adds a fixed 3000 to the saved coin total; neither the location nor the reward argument is
    /// read. UpgradeMenu reads this same key in InitializeMenu.
    /// </summary>
    private void didCompleteRewardedVideo(ChartboostSDK.CBLocation location, int reward)
    {
    	Debug.Log("Video Completed");
	    // GetFloat returns 0 when the key has never been saved, so the first reward leaves 3000.
	    float coins = PlayerPrefs.GetFloat("Coins");
    	coins = coins + 3000;
	    PlayerPrefs.SetFloat("Coins",coins);
	     
    }
    
  	/// <summary>
  	/// The banner handlers below only print a trace line for each ad lifecycle event.
  	/// </summary>
  	public void HandleAdLoaded(object sender, System.EventArgs args)
  	{
    	MonoBehaviour.print("HandleAdLoaded event received.");
  	}
  
  	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
  	{
    	// args.Message carries the ad network's failure reason.
    	MonoBehaviour.print("HandleFailedToReceiveAd event received with message: "+ args.Message);
  	}

  	public void HandleAdOpened(object sender, System.EventArgs args)
  	{
    	MonoBehaviour.print("HandleAdOpened event received");
  	}

  	void HandleAdClosing(object sender, System.EventArgs args)
  	{
    	MonoBehaviour.print("HandleAdClosing event received");
  	}

  	public void HandleAdClosed(object sender, System.EventArgs args)
  	{
    	MonoBehaviour.print("HandleAdClosed event received");
  	}
  
  	public void HandleAdLeftApplication(object sender, System.EventArgs args)
  	{
    	MonoBehaviour.print("HandleAdLeftApplication event received");
  	}
  	
  	
  	public void ShowVideoAd()
  	{
  		// The coin reward for a watched video arrives later through didCompleteRewardedVideo.
  		ChartboostSDK.Chartboost.showRewardedVideo(ChartboostSDK.CBLocation.MainMenu);
    }
    
  	public void ShowInterstetialAd()
  	{    		
    	//chartboost ads
    	ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);    			
  	}
  
  	public void ShowBannerAd()
  	{  		
  		Debug.Log("Showing Banner Ad");
    	// Shows the banner loaded in Awake; the same view is reused, so no new request is made
    	// here.
    	m_bannerView.Show();    		  	
  	}
  	
  	public void HideBannerAd()
  	{
  		Debug.Log("Hiding Banner Ad");
  		m_bannerView.Hide();
  	}
  	#endregion
}
