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
