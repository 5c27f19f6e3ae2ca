using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static TestWorld;

// The race scenes as the player reaches them: through the intro and the garage to StartRace (the
// tutorial by the first Play), then "<Country>_Track<N>" played.
[Collection("World")]
public class RaceTests : IDisposable
{
	// No race logs an error.
	public void Dispose() {
		Assert.Empty(Player.Errors);
	}

	static List<IRDSCarControllerAI> Drivers() {
		return ((IRDSStatistics)UnityEngine.Object.FindObjectOfType(typeof(IRDSStatistics))).GetAllDriversList();
	}

	static IRDSCarControllInput Car(bool pilot) {
		foreach (IRDSCarControllerAI ai in Drivers()) {
			IRDSCarControllInput input = ai.GetComponent<IRDSCarControllInput>();
			if (input.GetCarPilot() == pilot) return input;
		}
		return null;
	}

	static float Fill(string name) {
		return Player.Find(name).GetComponent<UISprite>().fillAmount;
	}

	static bool Until(Func<bool> done, float seconds) {
		for (float t = 0; t < seconds; t += 0.1f) {
			if (done()) return true;
			Player.Wait(0.1f);
		}
		return done();
	}

	static bool Spawned(string effect) {
		foreach (Transform t in GameObject.Find("ParticlesPool").transform) {
			if (t.name == effect && t.gameObject.activeSelf) return true;
		}
		return false;
	}

	// The finish screen has shown its buttons.
	static bool Finished() {
		return Player.Find("FinishButtons") != null;
	}

	// The time limit or coin target comes from the track's mode; obstacles sit on the
	// waypoints, coin rows fill every other coin block and the blocks' meshes are hidden.
	[Fact]
	public void SetUpByModePlacesObstaclesOrCoins() {
		Race(RaceModes.Obstacles);
		Assert.Equal(50f, GameManager.Progress.TimeLimit);
		Transform obstacles = GameObject.Find("Obstacles").transform;
		Assert.InRange(obstacles.childCount, 1, 13);
		foreach (Transform o in obstacles) {
			Vector3 waypoint = GameObject.Find("Waypoints").transform.Find(o.name).position;
			Assert.Equal(0.5f, o.position.y, 3);
			Assert.InRange(Vector3.Distance(new Vector3(o.position.x, 0, o.position.z), waypoint), 0f, 2.01f);
		}

		// The layout is random: in some, a coin lies under a starting car and is taken at once.
		for (int i = 0; i < 10; i++) {
			Assert.Empty(Player.Errors);
			Race(RaceModes.Coins);
			Assert.Equal(40, GameManager.Progress.CoinsToCollect);
			Assert.Equal(0f, GameManager.Progress.CollectedCoins);
			Transform coins = GameObject.Find("Obstacles").transform;
			Assert.Equal(100, coins.childCount);
			Assert.Equal(4, Array.FindAll(coins.GetComponentsInChildren<Transform>(true), c => c.tag == "obstacle").Length);
			foreach (MeshRenderer r in GameObject.Find("TrackCenter").GetComponentsInChildren<MeshRenderer>()) Assert.False(r.enabled);
			Player.Wait(3f);
		}
	}

	// Boosts show after 2 s, each on its own look; 1stPlace swaps the grid places, each takes its gems, adds 3 s
	// and greys what the gems no longer cover; skip starts the race.
	[Fact]
	public void BoostsBeforeTheStart() {
		Race(RaceModes.Race, p => p.Gems = 4);
		Player.Wait(1.5f);
		Assert.Null(Player.Find("Boosts"));
		Player.Wait(1f);
		foreach (string boost in new[] { "1stPlace", "FullNitro", "xNitro" })
			Assert.Equal(boost, Player.Find(boost).GetComponent<UITexture>().mainTexture.name);
		Assert.Null(Player.Find("ExtraTime"));
		GUIManager gui = (GUIManager)UnityEngine.Object.FindObjectOfType(typeof(GUIManager));
		float timer = gui.raceStartTimer;
		Player.Click("1stPlace");
		Assert.Equal(2, GameManager.Progress.Gems);
		Assert.Equal("2", TestWorld.Text("BoostGems"));
		Assert.InRange(gui.raceStartTimer, timer + 2.9f, timer + 3f);
		Assert.Equal("boost1Verde", Player.Find("1stPlace").GetComponent<UITexture>().mainTexture.name);
		Assert.False(Player.Find("xNitro").GetComponent<Collider>().enabled);
		Assert.Equal("boost3Gris", Player.Find("xNitro").GetComponent<UITexture>().mainTexture.name);
		Player.Click("FullNitro");
		Assert.Equal(0, GameManager.Progress.Gems);
		Assert.Equal(1f, gui.buttons.nitro.GetComponent<UISprite>().fillAmount);
		Player.Click("Skip");
		Player.Wait(0.5f);
		Assert.Null(Player.Find("Boosts"));
		Assert.False(Camera.main.GetComponent<IRDSCarCamera>().forceFreeCamera);
		Player.Wait(5f);
		Assert.Equal("1/4", TestWorld.Text("Position"));
	}

	// Without boosts the race starts at 3 s; "3", "2", "1" in their colours, then the HUD of
	// the mode, with the steering buttons hidden under accelerometer control.
	[Fact]
	public void CountdownThenTheHud() {
		Race(RaceModes.Race, p => { p.Gems = 1; p.ControlType = ControlTypes.Accelerometer; });
		Player.Wait(2.5f);
		Assert.Null(Player.Find("Boosts"));
		Player.Wait(1f);
		GUIText counting = GameObject.Find("InitialCounting").GetComponent<GUIText>();
		Assert.Equal("3", counting.text);
		Assert.Equal(new Color(0.73f, 0, 0.2f), counting.color);
		Player.Wait(1f);
		Assert.Equal("2", counting.text);
		Assert.Equal(new Color(1, .63f, 0), counting.color);
		Assert.False(IRDSStatistics.GetCanRace());
		Player.Wait(1f);
		Assert.Equal("1", counting.text);
		Assert.Equal(new Color(.44f, .8f, 0), counting.color);
		Player.Wait(1f);
		Assert.False(counting.enabled);
		Assert.True(IRDSStatistics.GetCanRace());
		Assert.NotNull(Player.Find("HUD"));
		Assert.NotNull(Player.Find("MinimapBar"));
		Assert.NotNull(Player.Find("Nitro"));
		Assert.Null(Player.Find("Left"));
		Assert.Null(Player.Find("Timer"));
	}

	// Place, minimap markers, speed, lap time and laps; the camera follows the car higher
	// with its speed.
	[Fact]
	public void HudFollowsTheRace() {
		Race(RaceModes.Race);
		IRDSCarCamera carCamera = Camera.main.GetComponent<IRDSCarCamera>();
		Player.Frame();
		Assert.True(carCamera.forceFreeCamera);
		Player.Wait(20f);
		Assert.Matches("^[1-4]/4$", TestWorld.Text("Position"));
		Assert.Equal("216 KMH", TestWorld.Text("Speed"));
		Assert.Equal("1/3", TestWorld.Text("Laps"));
		string lapTime = TestWorld.Text("LapTime");
		Player.Wait(0.5f);
		Assert.NotEqual(lapTime, TestWorld.Text("LapTime"));
		IRDSCarControllInput car = Car(true);
		float completion = car.GetComponent<IRDSCarControllerAI>().GetLapCompletionPercentage();
		Assert.Equal(280f * completion - 140f, Player.Find("PlayerMarker").transform.localPosition.x, 0);
		Assert.Equal(10f, carCamera.distanceSides.y, 2);
		Assert.InRange(Vector3.Distance(Camera.main.transform.position, car.transform.position), 5f, 15f);
		Player.Wait(15f);
		Assert.Equal("2/3", TestWorld.Text("Laps"));
	}

	// The gauge refills at nitroReloadSpeed; a click empties it only when full, and the
	// player's car speeds past its limit with its effect on.
	[Fact]
	public void NitroWhenTheGaugeIsFull() {
		Race(RaceModes.Race);
		Player.Wait(18f);
		Assert.InRange(Fill("Nitro"), 0.4f, 0.6f);
		Player.Click("Nitro");
		Assert.InRange(Fill("Nitro"), 0.4f, 0.6f);
		Player.Wait(6f);
		Assert.True(Fill("Nitro") >= 1f);
		IRDSCarControllInput car = Car(true);
		Player.Click("Nitro");
		Assert.InRange(Fill("Nitro"), 0f, 0.01f);
		Player.Wait(1f);
		Assert.True(car.transform.Find("NitroEffect").gameObject.activeSelf);
		Assert.True(car.GetCarSpeed() > car.topSpeedLimit + 0.3f);
	}

	// Upgrades on the player's car, the OneVsOne opponent's bonus and the Faster boost;
	// steering from the buttons moves the car sideways and drifts it, raising the angular drag until
	// released; at the end it brakes to rest.
	[Fact]
	public void CarsTakeUpgradesSteerAndStop() {
		Race(RaceModes.OneVsOne, p => {
			p.Gems = 2;
			p.Cars[0].CarProps["TopSpeed"] = 1.2f;
			p.Cars[0].CarProps["Acceleration"] = 1.5f;
			p.Cars[0].CarProps["Stability"] = 1.25f;
			p.Cars[0].CarProps["Nitro"] = 1.2f;
		});
		Player.Wait(2.5f);
		IRDSCarControllInput car = Car(true), opponent = Car(false);
		Assert.Equal(15f * 1.2f, car.topSpeedLimit, 3);
		Assert.Equal(6000f, car.GetDrivetrain().GetMaxTorque(), 1);
		Assert.Equal(1.25f, car.GetIRDSWheels()[0].GetSpringForceRatio(), 3);
		Assert.Equal(1.2f, car.GetComponent<IRDSDriftHelper>().nitroTime, 3);
		Assert.Equal(15f * 0.9f * 1.2f, opponent.topSpeedLimit, 3);
		Assert.Equal(4400f, opponent.GetDrivetrain().GetMaxTorque(), 1);
		Player.Click("Faster");
		Assert.Equal(15f * 1.2f * 1.1f, car.topSpeedLimit, 3);
		Player.Click("Skip");
		Player.Wait(8f);
		float radius = new Vector3(car.transform.position.x, 0, car.transform.position.z).magnitude;
		Player.Press("Left");
		Player.Wait(1f);
		Assert.True(car.rigidbody.angularDrag > 0.05f);
		Player.Release("Left");
		Player.Frame();
		Assert.True(Mathf.Abs(new Vector3(car.transform.position.x, 0, car.transform.position.z).magnitude - radius) > 0.3f);
		Assert.Equal(0.05f, car.rigidbody.angularDrag, 3);
		Assert.True(Until(() => car.GetComponent<IRDSCarControllerAI>().GetEndRace(), 60f));
		Assert.True(Until(() => car.GetCarSpeed() == 0f, 5f));
		Assert.False(car.GetDrivetrain().enabled);
		Assert.Equal("1st", GameManager.Progress.LastTrackPlace);
	}

	// CheckSpeed's rule: a car slower than 1 for a second is put back on the track, with the
	// CycloneLight effect.
	[Fact]
	public void StalledCarIsRespawnedAfterOneSecond() {
		Race(RaceModes.Race);
		Player.Wait(20f);
		IRDSCarControllInput car = Car(true);
		car.GetDrivetrain().enabled = false;
		car.rigidbody.velocity = Vector3.zero;
		Player.Wait(0.7f);
		Assert.False(Spawned("CycloneLight"));
		Player.Wait(0.6f);
		Assert.True(Spawned("CycloneLight"));
		Assert.False(car.GetComponent<IRDSCarControllerAI>().GetWrongWay());
	}

	// Passing cars strike sparks, a head-on obstacle shows the cartoon hit.
	[Fact]
	public void HitsShowTheirEffects() {
		Race(RaceModes.Race);
		Assert.True(Until(() => Spawned("SparksHit"), 40f));
		Race(RaceModes.Obstacles);
		Assert.True(Until(() => Spawned("CartoonHit"), 50f));
	}

	// Driven on the line, Brazil Track2's 100 coins are won: the loader fills and shows its
	// check at the target, coins come back each lap, the challenge is saved. Steered off the line after
	// a first coin, even with CoinsMultiplier 1.2 from the x2Coins boost, the race falls short.
	[Fact]
	public void CoinsRaceCollectsToTheTarget() {
		Race(RaceModes.Coins, p => p.Gems = 0, 1);
		Assert.Equal(100, GameManager.Progress.CoinsToCollect);
		Player.Wait(8f);
		Assert.NotNull(Player.Find("CoinsLoader"));
		Assert.Null(Player.Find("Palomita"));
		Assert.True(Until(() => GameManager.Progress.CollectedCoins > 5f, 20f));
		Assert.Equal(GameManager.Progress.CollectedCoins / 100f, Fill("CoinsLoader"), 3);
		Transform coins = GameObject.Find("Obstacles").transform;
		Func<int> taken = () => new List<Transform>(coins.GetComponentsInChildren<Transform>(true)).FindAll(c => !c.gameObject.activeSelf).Count;
		IRDSCarControllerAI ai = Car(true).GetComponent<IRDSCarControllerAI>();
		Assert.True(Until(() => ai.GetLapCompletionPercentage() > 0.97f, 20f));
		int before = taken();
		Assert.True(before > 50);
		Assert.True(Until(() => TestWorld.Text("Laps") == "2/3", 2f));
		Assert.True(taken() < before - 50);
		Assert.True(Until(() => GameManager.Progress.CollectedCoins >= 100f, 40f));
		Player.Frame();
		Assert.NotNull(Player.Find("Palomita"));
		Assert.True(Until(Finished, 60f));
		Assert.True(Props(TestWorld.Saved(), RaceModes.Coins, 1).ChallengeComplete);

		Race(RaceModes.Coins, p => p.Gems = 2, 1);
		Player.Wait(2.5f);
		Player.Click("x2Coins");
		Assert.Equal(1.2f, GameManager.Progress.CoinsMultiplier);
		Player.Click("Skip");
		Assert.True(Until(() => GameManager.Progress.CollectedCoins > 0f, 20f));
		Player.Press("Left");
		Player.Wait(2f);
		Player.Release("Left");
		Assert.True(Until(Finished, 90f));
		float collected = GameManager.Progress.CollectedCoins;
		Assert.InRange(collected, 1f, 99f);
		Assert.Equal(0f, collected / 1.2f - Mathf.Round(collected / 1.2f), 3);
		Assert.False(Props(TestWorld.Saved(), RaceModes.Coins, 1).ChallengeComplete);
	}

	// The timer sprite empties with TimeLimit (ExtraTime adds 10%); at zero the icon turns
	// red and the race ends as a loss without reward.
	[Fact]
	public void TimeRaceRunsOut() {
		Race(RaceModes.Obstacles, p => { p.Gems = 2; Props(p, RaceModes.Obstacles).RaceTime = 20f; });
		Player.Wait(2.5f);
		Player.Click("ExtraTime");
		Assert.Equal(22f, GameManager.Progress.TimeLimit, 3);
		Player.Click("Skip");
		Player.Wait(14f);
		Assert.InRange(Fill("Timer"), 0.4f, 0.6f);
		UITexture icon = Player.Find("Timer/Icon").GetComponent<UITexture>();
		Assert.NotEqual(Color.red, icon.color);
		Player.Wait(12f);
		Assert.Equal(Color.red, icon.color);
		Assert.True(Car(true).GetComponent<IRDSCarControllerAI>().GetEndRace());
		Assert.True(Until(Finished, 30f));
		Assert.Null(Player.Find("Place"));
		Assert.Equal(1000, TestWorld.Saved().Money);
		Assert.Equal(Localization.Get("Menu"), TestWorld.Text("NextText"));
	}

	// Pause (button or Escape) freezes the race and syncs the toggles; Resume counts 3-2-1 in
	// real time, saves and takes the menu out of view; Restart reloads the scene with the loader spinning; Home loads the garage.
	[Fact]
	public void PauseResumeRestartHome() {
		Race(RaceModes.Race);
		Player.Wait(16f);
		Player.Click("Pause");
		Assert.Equal(0f, Time.timeScale);
		Assert.False(IRDSStatistics.GetCanRace());
		Assert.Null(Player.Find("HUD"));
		Assert.Equal("on", Player.Find("Controls").GetComponent<UITexture>().mainTexture.name);
		Player.Click("Controls");
		Assert.Equal(ControlTypes.Accelerometer, GameManager.Progress.ControlType);
		Assert.Equal("off", Player.Find("Controls").GetComponent<UITexture>().mainTexture.name);
		Player.Click("SFX");
		Assert.False(GameManager.Progress.SfxOnOff);
		Player.Click("Resume");
		Assert.Equal(ControlTypes.Accelerometer, TestWorld.Saved().ControlType);
		Assert.Equal("3", TestWorld.Text("CountdownText"));
		Player.Wait(1.5f);
		Assert.Equal("2", TestWorld.Text("CountdownText"));
		Assert.Equal(0f, Time.timeScale);
		Player.Wait(2.6f);
		Assert.Equal(1f, Time.timeScale);
		Assert.NotNull(Player.Find("HUD"));
		Assert.Null(Player.Find("Resume"));
		Assert.Null(Player.Find("Left"));
		Player.Key("Escape");
		Assert.Equal(0f, Time.timeScale);
		GUIManager before = (GUIManager)UnityEngine.Object.FindObjectOfType(typeof(GUIManager));
		Player.Click("Restart");
		Assert.Null(GameObject.FindWithTag("GUI"));
		float fill = Fill("Loader");
		Player.Frame();
		Assert.NotEqual(fill, Fill("Loader"));
		Player.Wait(1.2f);
		Assert.Equal("Brazil_Track1", Application.loadedLevelName);
		Assert.NotSame(before, UnityEngine.Object.FindObjectOfType(typeof(GUIManager)));
		Assert.Equal(1f, Time.timeScale);
		Player.Wait(16f);
		Player.Click("Pause");
		Player.Click("Home");
		Player.Wait(1.2f);
		Assert.Equal("[1]Garage", Application.loadedLevelName);
	}

	// A Race won in second place: coins by time, gems and the Obstacles mode on a first win,
	// the record time, then the finish screen (fireworks, stars, coins, challenge), all saved.
	[Fact]
	public void WonRaceGivesRewardsAndTheNextMode() {
		Race(RaceModes.Race);
		Assert.True(Until(() => Player.Find("Finish") != null, 70f));
		float total = Car(true).GetComponent<IRDSCarControllerAI>().GetTotalTime();
		Assert.InRange(total, 40f, 50f);
		Assert.Equal("2nd", GameManager.Progress.LastTrackPlace);
		Assert.True(Spawned("Fireworks_green"));
		GameProgress saved = TestWorld.Saved();
		int coins = Mathf.Clamp(Mathf.FloorToInt(130 * 40f / total), 30, 130);
		Assert.Equal(1000 + coins, saved.Money);
		Assert.Equal(22, saved.Gems);
		Assert.True(Props(saved, RaceModes.Race).ChallengeComplete);
		Assert.True(Props(saved, RaceModes.Obstacles).ChallengeUnlock);
		Assert.Equal(total, Props(saved, RaceModes.Race).RecordTime, 3);
		Assert.True(Until(() => Player.Find("CoinsCount") != null, 10f));
		Assert.Equal(Localization.Get("Challenge"), TestWorld.Text("LoseWin"));
		Assert.NotNull(Player.Find("Star1"));
		Assert.Equal(40f / total - 0.8f, Player.Find("Star2").GetComponent<TweenScale>().to.x * 0.1f, 3);
		Assert.Null(Player.Find("Star3"));
		Player.Wait(0.5f);
		Player.Tap("CoinsCount");
		Assert.Equal(coins.ToString(), TestWorld.Text("CoinsCount"));
		Assert.True(Until(Finished, 5f));
		Assert.Equal("2", TestWorld.Text("GemsCount"));
		Assert.NotNull(Player.Find("ChallengeComplete"));
		Assert.Null(Player.Find("NewTrack"));
		Assert.Equal(Localization.Get("Next"), TestWorld.Text("NextText"));
	}

	// The star formula: 3 stars at or under BestTime, 2 and a part within 10% over it, 1 below 80%;
	// a faster replay is a new record.
	[Fact]
	public void StarsByBestTimeOverTotalTime() {
		float[] bestTimes = { 100f, 43f, 20f };
		for (int i = 0; i < 3; i++) {
			float best = bestTimes[i];
			Race(RaceModes.Obstacles, p => {
				RaceMode m = Props(p, RaceModes.Obstacles);
				m.BestTime = best;
				m.ChallengeUnlock = m.ChallengeComplete = true;
				m.RecordTime = 99f;
			});
			Assert.True(Until(() => Player.Find("NewRecord") != null || Player.Find("CoinsEarned") != null, 70f));
			float ratio = best / Car(true).GetComponent<IRDSCarControllerAI>().GetTotalTime();
			Assert.True(Until(() => Player.Find("CoinsEarned") != null, 10f));
			GameObject star2 = Player.Find("Star2"), star3 = Player.Find("Star3");
			if (i == 0) Assert.Equal(Vector3.one, star3.GetComponent<TweenScale>().to);
			if (i == 1) Assert.Equal((ratio - 0.9f) * 10f, star3.GetComponent<TweenScale>().to.x, 3);
			if (i == 2) { Assert.Null(star2); Assert.Null(star3); }
			Assert.NotNull(Player.Find("Star1"));
			Assert.True(Props(TestWorld.Saved(), RaceModes.Obstacles).RecordTime < 99f);
		}
	}

	// Race counts second place as a win; OneVsOne needs first: second there pays WorstCoins only.
	[Fact]
	public void SecondPlaceLosesOneVsOne() {
		Race(RaceModes.OneVsOne);
		Assert.True(Until(Finished, 90f));
		Assert.Equal("2nd", GameManager.Progress.LastTrackPlace);
		GameProgress saved = TestWorld.Saved();
		Assert.Equal(1050, saved.Money);
		Assert.Equal(20, saved.Gems);
		Assert.False(Props(saved, RaceModes.OneVsOne).ChallengeComplete);
		Assert.Equal(Localization.Get("Luck"), TestWorld.Text("LoseWin"));
		Assert.False(Player.Find("Share").GetComponent<Collider>().enabled);
		Assert.Null(Player.Find("Star1"));
	}

	// A first OneVsOne win on Track4 opens the next country, selects its first track and unlocks the
	// first locked car from the opponent's on (skipping an unlocked one).
	[Fact]
	public void Track4WinOpensTheNextCountryAndACar() {
		Race(RaceModes.OneVsOne, p => {
			p.Cars[0].CarProps["TopSpeed"] = 1.5f;
			p.OpponentCarId = 1;
			p.Cars[1].CarState = CarState.Unlocked;
			p.Levels[3].LevelUnlock = true;
		}, 3);
		Assert.True(Until(Finished, 90f));
		Assert.Equal("1st", GameManager.Progress.LastTrackPlace);
		GameProgress saved = TestWorld.Saved();
		Assert.True(saved.Countries[1].CountryUnlock);
		Assert.Equal("Japan", saved.Country);
		Assert.Equal(4, saved.CountryId);
		Assert.Equal(4, saved.SelectedTrackId);
		Assert.True(saved.Levels[4].TrackProps["Japan_Track1"][0].ChallengeUnlock);
		Assert.Equal(CarState.Unlocked, saved.Cars[2].CarState);
		Assert.Equal(CarState.Locked, saved.Cars[3].CarState);
		Assert.NotNull(Player.Find("NewCountry"));
		Assert.Equal(Localization.Get("Car2"), TestWorld.Text("NewCarText"));
	}

	// The tutorial race: no boosts, a 3 s start, the steering hint, nitro only 4 s after the
	// first lap with its hint, 100 coins, FirstPlay cleared and saved, reload and share disabled.
	[Fact]
	public void TutorialRace() {
		Race(RaceModes.Tutorial);
		Player.Wait(2.5f);
		Assert.Null(Player.Find("Boosts"));
		foreach (string name in new[] { "Reload", "AdCoins", "Share" }) {
			GameObject button = GameObject.Find("UI Root").transform.Find("Finish/FinishButtons/" + name).gameObject;
			Assert.False(button.GetComponent<Collider>().enabled);
			Assert.Equal("buttonGris", button.GetComponent<UITexture>().mainTexture.name);
		}
		Player.Wait(1f);
		Assert.Equal("3", GameObject.Find("InitialCounting").GetComponent<GUIText>().text);
		Player.Wait(3f);
		Assert.NotNull(Player.Find("SteerHint"));
		Assert.Null(Player.Find("Nitro"));
		Assert.True(Until(() => TestWorld.Text("Laps") == "2/3", 20f));
		Player.Wait(3.5f);
		Assert.Null(Player.Find("Nitro"));
		Player.Wait(1f);
		Assert.True(Fill("Nitro") >= 1f);
		Assert.NotNull(Player.Find("NitroHint"));
		Assert.Null(Player.Find("SteerHint"));
		Assert.True(Until(Finished, 60f));
		GameProgress saved = TestWorld.Saved();
		Assert.Equal(1100, saved.Money);
		Assert.False(saved.FirstPlay);
	}

	// The billboard turns its back to the camera, the minimap camera fits between its
	// markers.
	[Fact]
	public void BillboardAndMinimapViewport() {
		Race(RaceModes.Race);
		// The fly-around cut short hands the camera to the car.
		Camera.main.GetComponent<CameraControll>()._StartRace();
		Player.Wait(1f);
		Assert.False(Camera.main.GetComponent<IRDSCarCamera>().forceFreeCamera);
		Transform billboard = GameObject.Find("Billboard").transform;
		Vector3 toCamera = Camera.main.transform.position - billboard.position, forward = billboard.forward;
		toCamera.y = forward.y = 0;
		Assert.Equal(-1f, Vector3.Dot(forward.normalized, toCamera.normalized), 3);
		Camera ui = GameObject.Find("UICamera").GetComponent<Camera>();
		Vector3 tl = ui.WorldToScreenPoint(GameObject.Find("MinimapTopLeft").transform.position);
		Vector3 br = ui.WorldToScreenPoint(GameObject.Find("MinimapBottomRight").transform.position);
		Camera minimap = GameObject.Find("MinimapCamera").GetComponent<Camera>();
		Assert.Equal(tl.x / Screen.width, minimap.rect.x, 3);
		Assert.Equal((tl.y - br.y) / Screen.height, minimap.rect.height, 3);
		Assert.Equal(40f * minimap.rect.height, minimap.orthographicSize, 3);
	}
}
