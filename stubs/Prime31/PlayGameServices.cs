// Stand-in for Prime31's Play Games plug-in: sign-in gives a token; each leaderboard keeps its best
// (lowest, the boards hold times) score, printed on submit and by showLeaderboards.
using System;
using System.Collections.Generic;

public static class PlayGameServices {
	
	static string authToken = string.Empty;
	static SortedDictionary<string, long> scores = new SortedDictionary<string, long>();
	
	public static void authenticate() {
		authToken = "token";
	}
	
	public static void attemptSilentAuthentication() {
		authToken = "token";
	}
	
	public static string getAuthToken() {
		return authToken;
	}
	
	public static void submitScore(string leaderboardId, long score) {
		if (!scores.ContainsKey(leaderboardId) || score < scores[leaderboardId])
			scores[leaderboardId] = score;
		Console.WriteLine("PlayGameServices: " + leaderboardId + " score " + score + ", best " + scores[leaderboardId]);
	}
	
	public static void showLeaderboards() {
		Console.WriteLine("PlayGameServices: leaderboards");
		foreach (KeyValuePair<string, long> s in scores)
			Console.WriteLine("  " + s.Key + " " + s.Value);
	}
}
