// Stand-in for the Google in-app billing plugin. No store is reachable, so every purchase answers
// unpaid (purchaseFailedEvent); only a test's own call sets paidInTest to have it answer paid.
using System;
using UnityEngine;

public static class GoogleIAB
{
	public static bool paidInTest;

	public static void init(string publicKey) => Debug.Log("Billing init");
	public static void queryInventory(string[] skus) => Debug.Log("Billing inventory query: " + string.Join(", ", skus));
	public static void consumeProduct(string sku) => Debug.Log("Billing consume " + sku);

	public static void purchaseProduct(string sku)
	{
		Debug.Log("Billing purchase " + sku);
		GoogleIABManager.Answer(sku, paidInTest);
	}
}

public static class GoogleIABManager
{
	public static event Action<string> purchaseSucceededEvent, purchaseFailedEvent;

	internal static void Answer(string sku, bool paid)
	{
		if (paid)
			purchaseSucceededEvent?.Invoke(sku);
		else
			purchaseFailedEvent?.Invoke("unpaid: no store is reachable for " + sku);
	}
}
