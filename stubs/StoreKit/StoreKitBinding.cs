// Stand-in for the App Store purchase plugin's StoreKitBinding. Nothing is paid here: a purchase
// fails and a restore finishes with nothing restored. Only a test may complete a purchase.
using System.Collections.Generic;
using UnityEngine;

public static class StoreKitBinding
{
	// Names the products asked for; prices are unknown without the store, so they stay "".
	public static void requestProductData(string[] productIdentifiers)
	{
		List<StoreKitProduct> list = new List<StoreKitProduct>();
		foreach (string id in productIdentifiers)
			list.Add(new StoreKitProduct { productIdentifier = id, title = id, price = "", description = "" });
		StoreKitManager.productListReceived(list);
	}

	public static void purchaseProduct(string productIdentifier, int quantity)
	{
		Debug.Log("StoreKit: purchase of " + productIdentifier + " x" + quantity + " failed: purchases are not available");
		StoreKitManager.purchaseFailed("purchases are not available");
	}

	public static void restoreCompletedTransactions()
	{
		Debug.Log("StoreKit: restore finished, nothing restored");
		StoreKitManager.restoreFinished();
	}

	// For tests only: raises purchaseSuccessfulEvent as if the store had completed the purchase.
	public static void completePurchaseForTest(string productIdentifier)
	{
		StoreKitManager.purchaseSucceeded(new StoreKitTransaction { productIdentifier = productIdentifier, quantity = 1 });
	}
}
