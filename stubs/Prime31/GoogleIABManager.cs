// Stand-in for Prime31's Google billing manager: static events that carry GoogleIAB's results back.
using System;

#pragma warning disable 67 // billingNotSupportedEvent, queryInventoryFailedEvent and purchaseSucceededEvent are there to be subscribed; the stand-in never raises them

/// <summary>
/// Each event fires inside its GoogleIAB call, unlike Prime31's, whose results arrive later from
/// Android.
/// </summary>
public static class GoogleIABManager {
	
	public static event Action billingSupportedEvent;
	public static event Action billingNotSupportedEvent;
	public static event Action queryInventorySucceededEvent;
	public static event Action queryInventoryFailedEvent;
	public static event Action purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	
	internal static void billingSupported() {
		if (billingSupportedEvent != null)
			billingSupportedEvent();
	}
	
	internal static void queryInventorySucceeded() {
		if (queryInventorySucceededEvent != null)
			queryInventorySucceededEvent();
	}
	
	internal static void purchaseFailed(string error) {
		if (purchaseFailedEvent != null)
			purchaseFailedEvent(error);
	}
}
