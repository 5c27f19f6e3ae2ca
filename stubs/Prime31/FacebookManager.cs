// Stand-in for Prime31's Facebook manager: a static event that reports how a dialog ended.
using System;

public static class FacebookManager {
	
	public static event Action<bool> dialogCompletedEvent;
	
	internal static void dialogCompleted(bool completed) {
		if (dialogCompletedEvent != null)
			dialogCompletedEvent(completed);
	}
}
