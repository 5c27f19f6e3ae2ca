using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

[CollectionDefinition("World")]
public class WorldCollection { }

public static class TestWorld
{
	static readonly string prefsFile = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId + ".txt");

	// Empty saved preferences and a new progress.
	public static void Fresh() {
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile);
		PlayerPrefs.DeleteAll();
		GameManager.Progress = new GameProgress();
	}

	// A new player through the intro into the garage.
	public static void Garage() {
		Fresh();
		Player.Start("[0]Intro");
		Player.Wait(6);
		Assert.Equal("[1]Garage", Application.loadedLevelName);
	}

	// The text of the named label, null when nothing of that name is on screen.
	public static string Text(string name) {
		GameObject go = Player.Find(name);
		return go == null ? null : go.GetComponent<UILabel>().text;
	}

	// What the action prints.
	public static string Output(Action act) {
		TextWriter old = Console.Out;
		StringWriter w = new StringWriter();
		Console.SetOut(w);
		try { act(); } finally { Console.SetOut(old); }
		return w.ToString();
	}

	// The progress as it is saved, read without touching the live one.
	public static GameProgress Saved() {
		GameProgress now = GameManager.Progress;
		GameManager.Progress = new GameProgress();
		DataManager.Load();
		GameProgress saved = GameManager.Progress;
		GameManager.Progress = now;
		return saved;
	}
}
