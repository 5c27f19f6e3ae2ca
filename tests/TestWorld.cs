using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

[CollectionDefinition("World")]
public class WorldCollection : ICollectionFixture<WorldCollection.PrefsFile>
{
	// Removes the tests' preferences file when the tests end.
	public class PrefsFile : IDisposable
	{
		public void Dispose() { File.Delete(TestWorld.prefsFile); }
	}
}

public static class TestWorld
{
	internal static readonly string prefsFile = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId + ".txt");

	// Empty saved preferences and a new progress.
	public static void Fresh() {
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile);
		PlayerPrefs.DeleteAll();
		GameManager.Progress = new GameProgress();
	}

	// A new player through the intro into the garage; a change, if given, is saved and the garage
	// started again, as a later session would find it.
	public static void Garage(Action<GameProgress> change = null) {
		Fresh();
		Player.Start("[0]Intro");
		Player.Wait(6);
		Assert.Equal("[1]Garage", Application.loadedLevelName);
		if (change != null) {
			change(GameManager.Progress);
			DataManager.Save();
			Player.Start("[1]Garage");
			Player.Wait(0.5f);
		}
	}

	// Play, then Brazil on the globe, up to its track panel.
	public static void Brazil(Action<GameProgress> change = null) {
		Garage(p => { p.FirstPlay = false; if (change != null) change(p); });
		Player.Click("Play");
		Player.Wait(3.5f);
		Player.Tap("Brazil");
		Player.Wait(1.2f);
	}

	// Brazil's track (0 to 3) in the given mode, up to the car stage.
	public static void CarStage(string mode = "Race", Action<GameProgress> change = null, int track = 0) {
		Brazil(change);
		for (int i = 0; i < track; i++) Player.Click("levels/Next");
		Player.Click("Select");
		Player.Wait(2.5f);
		Player.Click(mode);
		Player.Click("LevelSelect");
		Player.Wait(3.5f);
	}

	// A race as the player starts it: the tutorial by the first Play, any other mode through the
	// garage to StartRace, with the track and mode opened in the save. Returns after the track's
	// first frame.
	public static void Race(RaceModes mode, Action<GameProgress> change = null, int track = 0) {
		if (mode == RaceModes.Tutorial) {
			Garage(change);
			Player.Click("Play");
		} else {
			CarStage(mode.ToString(), p => {
				p.Levels[track].LevelUnlock = true;
				Props(p, mode, track).ChallengeUnlock = true;
				if (change != null) change(p);
			}, track);
			Player.Click("StartRace");
		}
		string scene = "Brazil_Track" + (track + 1);
		for (int i = 0; i < 90 && Application.loadedLevelName != scene; i++) Player.Frame();
		Assert.Equal(scene, Application.loadedLevelName);
		Player.Frame();
	}

	// The track's props of that mode.
	public static RaceMode Props(GameProgress p, RaceModes mode, int track = 0) {
		foreach (List<RaceMode> modes in p.Levels[track].TrackProps.Values) {
			foreach (RaceMode m in modes) {
				if (m.RaceModeName == mode) return m;
			}
		}
		return null;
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
