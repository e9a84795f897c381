using UnityEngine;

/// <summary>
/// Adds a bought coin pack to "Coins". FR_MainMenu sets productID before each purchase; the pack's
/// coins are the number after "fr_cp.", so fr_cp.100000 adds 100000.
/// </summary>
public class GoogleIABEventListener : MonoBehaviour
{
	public static string productID;

	void OnEnable()
	{
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
	}

	void OnDisable()
	{
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
	}

	void purchaseSucceededEvent(string sku)
	{
		float coins = PlayerPrefs.GetFloat("Coins");
		coins += float.Parse(productID.Substring("fr_cp.".Length));
		PlayerPrefs.SetFloat("Coins",coins);
		Debug.Log("purchaseSucceededEvent: " + productID);
	}

	void purchaseFailedEvent(string error)
	{
		Debug.Log("purchaseFailedEvent: " + error);
	}
}
