// Stand-in for Prime31's Google in-app billing plug-in: billing is supported, the inventory is
// found, and every purchase ends unpaid (failed); results come back through GoogleIABManager's events.
using System;

public static class GoogleIAB {
	
	public static void init(string publicKey) {
		GoogleIABManager.billingSupported();
	}
	
	public static void queryInventory(string[] skus) {
		GoogleIABManager.queryInventorySucceeded();
	}
	
	public static void purchaseProduct(string sku) {
		Console.WriteLine("GoogleIAB: purchase of " + sku + " not paid");
		GoogleIABManager.purchaseFailed("Purchase of " + sku + " was not paid");
	}
	
	public static void consumeProduct(string sku) {
	}
}
