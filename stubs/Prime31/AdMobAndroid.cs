// Stand-in for Prime31's AdMob plug-in for Android: a requested interstitial is ready; showing it prints a line.
using System;

public static class AdMobAndroid {
	
	static bool requested;
	
	public static void requestInterstital(string unitId) {
		requested = true;
	}
	
	public static bool isInterstitalReady() {
		return requested;
	}
	
	public static void displayInterstital() {
		Console.WriteLine("AdMob: interstitial shown");
	}
}
