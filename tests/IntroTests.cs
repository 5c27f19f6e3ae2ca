/*
 * Runs the intro scene through Player.Start and checks the progress it builds, saves to
 * PlayerPrefs and reloads. Each test calls TestWorld.Fresh first, because GameManager.Progress and
 * PlayerPrefs persist across tests. Sharing the World collection keeps these tests from running in
 * parallel with others that touch that state.
 */
using UnityEngine;
using Xunit;

[Collection("World")]
public class IntroTests
{
	[Fact]
	public void FirstLaunchBuildsAndSavesTheDefaultProgress() {
		TestWorld.Fresh();
		Player.Start("[0]Intro");
		// The save is stored as text under the TW key, and BuildVersion is written next to it.
		Assert.Contains("<GameProgress", PlayerPrefs.GetString("TW"));
		Assert.Equal(0.058f, PlayerPrefs.GetFloat("BuildVersion"));
		GameProgress saved = TestWorld.Saved();
		Assert.Equal(16, saved.Levels.Count);
		Assert.Equal(4, saved.Levels[0].TrackProps["Brazil_Track1"].Count);
		// Only the first of the four countries starts unlocked.
		Assert.Equal(new[] { true, false, false, false }, saved.Countries.ConvertAll(c => c.CountryUnlock).ToArray());
		Assert.Equal(25, saved.Cars.Count);
		Assert.Equal(2, saved.Cars[0].UpgradesPrices["TopSpeed"].Count);
		Assert.Equal(1000, saved.Money);
		Assert.Equal(20, saved.Gems);
		Assert.NotNull(saved.Language);
	}

	[Fact]
	public void VersionGateKeepsAPlayedSaveAndRebuildsOtherwise() {
		TestWorld.Fresh();
		Player.Start("[0]Intro");
		GameManager.Progress.FirstPlay = false;
		GameManager.Progress.Money = 5000;
		DataManager.Save();

		// Replacing Progress in memory means the 5000 can only come from the save.
		GameManager.Progress = new GameProgress();
		Player.Start("[0]Intro");
		Assert.Equal(5000, GameManager.Progress.Money);

		GameManager.Progress.FirstPlay = true;
		DataManager.Save();
		GameManager.Progress = new GameProgress();
		Player.Start("[0]Intro");
		// While FirstPlay is still true the save is rebuilt, so Money falls back to the default
		// 1000.
		Assert.Equal(1000, TestWorld.Saved().Money);

		GameManager.Progress.FirstPlay = false;
		GameManager.Progress.Money = 5000;
		DataManager.Save();
		// An older stored version forces a rebuild even when FirstPlay is false, and 0.058 is
		// written back.
		PlayerPrefs.SetFloat("BuildVersion", 0.057f);
		Player.Start("[0]Intro");
		Assert.Equal(1000, TestWorld.Saved().Money);
		Assert.Equal(0.058f, PlayerPrefs.GetFloat("BuildVersion"));
	}

	[Fact]
	public void DeleteDataRebuildsWithoutReadingTheSave() {
		TestWorld.Fresh();
		Player.Start("[0]Intro");
		GameManager.Progress.FirstPlay = false;
		GameManager.Progress.Money = 5000;
		DataManager.Save();

		GameObject go = new GameObject("Setup");
		// Inactive, so money and DeleteData are set before the component's activation code runs.
		go.SetActive(false);
		GameSetup setup = go.AddComponent<GameSetup>();
		setup.money = 1000;
		setup.DeleteData = true;
		go.SetActive(true);
		Assert.Equal(1000, TestWorld.Saved().Money);
	}

	[Fact]
	public void IntroWaitsThenClearsTheCountrySavesAndOpensTheGarage() {
		TestWorld.Fresh();
		Player.Start("[0]Intro");
		GameManager.Progress.Country = "Japan";
		Player.Wait(4.5f);
		// The camera orbits the panning point.
		Assert.InRange(Camera.main.transform.eulerAngles.y, 10f, 30f);
		Assert.Equal("[0]Intro", Application.loadedLevelName);
		Player.Wait(1f);
		// The intro is still showing at 4.5 s and has handed over to the garage by 5.5 s.
		Assert.Equal("[1]Garage", Application.loadedLevelName);
		Assert.Equal(1, QualitySettings.GetQualityLevel());
		Assert.Equal(string.Empty, TestWorld.Saved().Country);
	}

	[Fact]
	public void SaveAndLoadKeepTrackPropsAndCarTables() {
		TestWorld.Fresh();
		Player.Start("[0]Intro");
		// Index 1 of Brazil_Track1's list is the Obstacles mode.
		GameManager.Progress.Levels[0].TrackProps["Brazil_Track1"][1].RecordTime = 41.5f;
		GameManager.Progress.Cars[3].CarProps["Nitro"] = 1.2f;
		GameManager.Progress.Cars[3].NextUpgradeId["Nitro"] = 2;
		DataManager.Save();
		GameProgress saved = TestWorld.Saved();
		Assert.Equal(41.5f, saved.Levels[0].TrackProps["Brazil_Track1"][1].RecordTime);
		Assert.Equal(RaceModes.Obstacles, saved.Levels[0].TrackProps["Brazil_Track1"][1].RaceModeName);
		Assert.Equal(1.2f, saved.Cars[3].CarProps["Nitro"]);
		Assert.Equal(2, saved.Cars[3].NextUpgradeId["Nitro"]);
		Assert.Equal(GameManager.Progress.Cars[3].Upgrades["Nitro"], saved.Cars[3].Upgrades["Nitro"]);
	}
}
