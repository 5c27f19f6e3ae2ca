// Stand-in for Prime31's Chartboost plug-in for Android: a cached interstitial is ready; showing it prints a line.
using System;
using System.Collections.Generic;

public static class ChartboostAndroid {
	
	static HashSet<string> cached = new HashSet<string>();
	
	public static void init(string appId, string appSignature, bool shouldRequestInterstitialsInFirstSession) {
	}
	
	public static void cacheInterstitial(string location) {
		cached.Add(location);
	}
	
	public static bool hasCachedInterstitial(string location) {
		return cached.Contains(location);
	}
	
	public static void showInterstitial(string location) {
		Console.WriteLine("Chartboost: interstitial shown at " + location);
	}
}
