// Stand-in for Prime31's Facebook plug-in for Android: a dialog is posted (printed) and reported
// completed through FacebookManager.
using System;
using System.Collections.Generic;

public static class FacebookAndroid {
	
	public static void init(bool printDebug) {
	}
	
	public static void showDialog(string dialogType, Dictionary<string, string> parameters) {
		Console.WriteLine("Facebook: " + dialogType + " posted: " + parameters["description"]);
		FacebookManager.dialogCompleted(true);
	}
}
