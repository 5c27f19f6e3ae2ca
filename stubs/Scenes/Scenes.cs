/*
 * Stands in for the engine's built scenes: maps each scene name to the set-up that builds, in
 * code, the objects and inspector values that the scripts reach.
 */
public static class Scenes
{
	static readonly string[] countries = { "Brazil", "Japan", "Canada", "Arabia" };

	public static bool Exists(string name) {
		if (name == "[0]Intro" || name == "[1]Garage") return true;
		foreach (string country in countries) {
			for (int i = 1; i <= 4; i++) {
				if (name == country + "_Track" + i) return true;
			}
		}
		return false;
	}

	public static void Build(string name) {
		if (name == "[0]Intro") IntroScene.Build();
		else if (name == "[1]Garage") GarageScene.Build();
		else TrackScene.Build();
	}
}
