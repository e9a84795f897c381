/*
 * Shows and sells upgrades from a coin balance saved in PlayerPrefs. InitializeMenu loads the
 * coins and six saved values, lights one notch per owned level and fills in prices. Purchase must
 * run after it, because it works on those cached fields. Upgrades 1 to 4 have five levels whose
 * price doubles each level, while 5 and 6 are bought repeatedly at a flat price and pass their
 * totals to GooglePlayManager for achievements.
 */
using UnityEngine;

public class UpgradeMenu : MonoBehaviour 
{
	/// <summary>
	/// Cached copy of the saved coin total, changed by Purchase and written back to the same
	/// "Coins" key.
	/// </summary>
	private float coins;

	public UILabel totalCoins;
	
	/// <summary>
	/// Each notch array needs at least five entries. Purchase activates index level before raising
	/// it, so indices 0 to 4 are used.
	/// </summary>
	public Transform[] Upgrade1Notch;
	public Transform[] Upgrade2Notch;
	public Transform[] Upgrade3Notch;
	public Transform[] Upgrade4Notch;
	
	public UILabel Upgrade1Price;
	public UILabel Upgrade2Price;
	public UILabel Upgrade3Price;
	public UILabel Upgrade4Price;
	public UILabel Upgrade5Price;
	public UILabel Upgrade6Price;
	
	public UILabel Upgrade5Label;
	public UILabel Upgrade6Label;
	
	private int Upgrade1Level;
	private int Upgrade2Level;
	private int Upgrade3Level;
	private int Upgrade4Level;
	private int Upgrade5Amount;
	private int Upgrade6Amount;
	
	/// <summary>
	/// A tiered upgrade's price is basePrice times 2 to the power of its level: 800, 1600, 3200,
	/// 6400 and 12800 for levels 0 to 4.
	/// </summary>
	public int basePrice = 800;
	public int babyCartPrice = 100;
	public int heartPrice = 5000;
		
	public void InitializeMenu()
	{
		// Missing keys read as 0, so a fresh save starts with no coins and every upgrade at level
		// 0.
		coins = PlayerPrefs.GetFloat("Coins");
		totalCoins.text = coins.ToString();
		
		Upgrade1Level = PlayerPrefs.GetInt("Upgrade1");
		Upgrade2Level = PlayerPrefs.GetInt("Upgrade2");
		Upgrade3Level = PlayerPrefs.GetInt("Upgrade3");
		Upgrade4Level = PlayerPrefs.GetInt("Upgrade4");
		Upgrade5Amount = PlayerPrefs.GetInt("Upgrade5");
		Upgrade6Amount = PlayerPrefs.GetInt("Upgrade6");
		
		SetNotches(Upgrade1Level,Upgrade1Notch);
		SetNotches(Upgrade2Level,Upgrade2Notch);
		SetNotches(Upgrade3Level,Upgrade3Notch);
		SetNotches(Upgrade4Level,Upgrade4Notch);
		Upgrade5Label.text = Upgrade5Amount.ToString();
		Upgrade6Label.text = Upgrade6Amount.ToString();
		
		SetPrice(Upgrade1Level,Upgrade1Price);
		SetPrice(Upgrade2Level,Upgrade2Price);
		SetPrice(Upgrade3Level,Upgrade3Price);
		SetPrice(Upgrade4Level,Upgrade4Price);
		Upgrade5Price.text = babyCartPrice.ToString();
		Upgrade6Price.text = heartPrice.ToString();
	}
	
	/// <summary>
	/// Activates the first level notches and leaves the rest as they are, so it only ever adds lit
	/// notches.
	/// </summary>
	private  void SetNotches(int level, Transform[] notches)
	{
		for(int i = 0; i < level; i++)
		{
			notches[i].gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// At level 2 the label shows 3200; at level 5 it shows Maxed instead of a price.
	/// </summary>
	private void SetPrice(int level, UILabel price)
	{
		if(level != 5)
		{
			price.text = (basePrice*Mathf.Pow(2.0f, level)).ToString();			
		}else{
			price.text = "Maxed";
		}
	}
	
	public void Purchase(int index)
	{			
		if(index == 1)
		{
			// Order matters here. The cost and notch index use the level before it is incremented,
			// and the label then shows the next level's price, or "Maxed" at level 5.
			if(ProcessUpgradePurchase(Upgrade1Level))
			{
				coins -= basePrice*Mathf.Pow(2.0f, Upgrade1Level);	
				Upgrade1Notch[Upgrade1Level].gameObject.SetActive(true);
				Upgrade1Level += 1;
				totalCoins.text = coins.ToString();
				
				SetPrice(Upgrade1Level,Upgrade1Price);
				
				UpdatePlayerPrefs();
			}
		}else if(index == 2){
			if(ProcessUpgradePurchase(Upgrade2Level))
			{
				coins -= basePrice*Mathf.Pow(2.0f, Upgrade2Level);	
				Upgrade2Notch[Upgrade2Level].gameObject.SetActive(true);
				Upgrade2Level += 1;
				
				totalCoins.text = coins.ToString();
				
				SetPrice(Upgrade2Level,Upgrade2Price);
				
				UpdatePlayerPrefs();
			}
		}else if(index == 3){
			if(ProcessUpgradePurchase(Upgrade3Level))
			{
				coins -= basePrice*Mathf.Pow(2.0f, Upgrade3Level);	
				Upgrade3Notch[Upgrade3Level].gameObject.SetActive(true);
				Upgrade3Level += 1;
				
				totalCoins.text = coins.ToString();
				
				SetPrice(Upgrade3Level,Upgrade3Price);
				
				UpdatePlayerPrefs();
			}
		}else if(index == 4){
			if(ProcessUpgradePurchase(Upgrade4Level))
			{
				coins -= basePrice*Mathf.Pow(2.0f, Upgrade4Level);	
				Upgrade4Notch[Upgrade4Level].gameObject.SetActive(true);
				Upgrade4Level += 1;
				
				totalCoins.text = coins.ToString();
				
				SetPrice(Upgrade4Level,Upgrade4Price);
				
				UpdatePlayerPrefs();
			}
		}else if(index == 5){
			// Upgrades 5 and 6 have no level cap; each purchase subtracts the flat price and adds
			// one to the total.
			if(coins >= babyCartPrice)
			{
				coins -= babyCartPrice;
				Upgrade5Amount += 1;
				// Hands the new total to GooglePlayManager, whose Update reports an achievement
				// while it is 10 or 11.
				GooglePlayManager.Instance.buyBabyCartCount = Upgrade5Amount;
				totalCoins.text = coins.ToString();
				
				Upgrade5Label.text = Upgrade5Amount.ToString();
				
				UpdatePlayerPrefs();
			}
		}else if(index == 6){
			if(coins >= heartPrice)
			{
				coins -= heartPrice;
				Upgrade6Amount += 1;
				// GooglePlayManager's Update reports an achievement while this total is 5 or 6.
				GooglePlayManager.Instance.buyHeartCount = Upgrade6Amount;
				totalCoins.text = coins.ToString();
				
				Upgrade6Label.text = Upgrade6Amount.ToString();
				
				UpdatePlayerPrefs();
			}
		}
	}
	
	/// <summary>
	/// Writes every cached value, not just the one that changed.
	/// </summary>
	private void UpdatePlayerPrefs()
	{
		PlayerPrefs.SetFloat("Coins",coins);
		
		PlayerPrefs.SetInt("Upgrade1",Upgrade1Level);
		PlayerPrefs.SetInt("Upgrade2",Upgrade2Level);
		PlayerPrefs.SetInt("Upgrade3",Upgrade3Level);
		PlayerPrefs.SetInt("Upgrade4",Upgrade4Level);
		PlayerPrefs.SetInt("Upgrade5",Upgrade5Amount);
		PlayerPrefs.SetInt("Upgrade6",Upgrade6Amount);
	}
	
	/// <summary>
	/// Returns false at the level-5 cap or when coins fall short; for example, 1500 coins at level
	/// 1 cannot cover 1600.
	/// </summary>
	private bool ProcessUpgradePurchase(int level)
	{
		if(level == 5) return false;
		
		if(coins >= basePrice*Mathf.Pow(2.0f, level))
		{
			return true;
		}else{
			return false;
		}
		
	}
}
