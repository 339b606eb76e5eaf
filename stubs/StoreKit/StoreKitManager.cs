// Stand-in for the App Store purchase plugin's StoreKitManager: the events the store answers with.
using System;
using System.Collections.Generic;

public static class StoreKitManager
{
	public static event Action restoreTransactionsFinishedEvent;
	public static event Action<string> restoreTransactionsFailedEvent;
	public static event Action<StoreKitTransaction> purchaseSuccessfulEvent;
	/// <summary>
	/// No method here raises this, restoreTransactionsFailedEvent or productListRequestFailedEvent;
	/// the store plugin raises them on cancels and failures.
	/// </summary>
	public static event Action<string> purchaseCancelledEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<List<StoreKitProduct>> productListReceivedEvent;
	public static event Action<string> productListRequestFailedEvent;

	// Raised by StoreKitBinding, as the native side would.
	internal static void restoreFinished() { if (restoreTransactionsFinishedEvent != null) restoreTransactionsFinishedEvent(); }
	internal static void purchaseSucceeded(StoreKitTransaction t) { if (purchaseSuccessfulEvent != null) purchaseSuccessfulEvent(t); }
	internal static void purchaseFailed(string reason) { if (purchaseFailedEvent != null) purchaseFailedEvent(reason); }
	internal static void productListReceived(List<StoreKitProduct> list) { if (productListReceivedEvent != null) productListReceivedEvent(list); }
}
