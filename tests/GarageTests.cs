/*
 * Drives the garage the way a user would, through the Player's clicks, taps, drags, key presses
 * and waits, after one of TestWorld's start helpers (Garage, Brazil or CarStage) has set the
 * scene, often with a setup that edits the progress first. Checks read what Player.Find can see,
 * the live progress in GameManager.Progress and the saved copy from TestWorld.Saved. Most tests
 * also assert that Player.Errors is empty, and any Debug.LogError call adds to it. The World
 * collection stops xUnit from running these tests in parallel with others in that collection,
 * since they all share the static engine, input and PlayerPrefs state.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;
using static TestWorld;

// The garage as the player goes through it: menu, settings, rate prompt, globe, tracks, modes,
// cars, upgrades, starting a race, navigation, sound, loader and the old car save.
[Collection("World")]
public class GarageTests
{
	/// <summary>
	/// The getter runs on every use, so each access gets whatever GameManager.Progress holds at
	/// that moment, also after a new scene start.
	/// </summary>
	static GameProgress P { get { return GameManager.Progress; } }

	/// <summary>
	/// A setup for Garage. With FirstPlay cleared, Play leads to the globe, while the default
	/// progress sends it to the tutorial race that FirstPlayLoadsTheTutorialOnBrazil expects.
	/// </summary>
	static void NoFirstPlay(GameProgress p) { p.FirstPlay = false; }

	/// <summary>
	/// Player.Find sees only shown objects. A name that is hidden, or that has no UITexture or
	/// texture, ends the test with a NullReferenceException rather than a failed assertion.
	/// </summary>
	static string Tex(string name) { return Player.Find(name).GetComponent<UITexture>().mainTexture.name; }
	/// <summary>
	/// Reads the same collider flag that the Player's click checks, so false means a click on this
	/// object is refused and no message is sent.
	/// </summary>
	static bool Clickable(string name) { return Player.Find(name).GetComponent<BoxCollider>().enabled; }

	static LevelManager Manager() { return (LevelManager)UnityEngine.Object.FindObjectOfType(typeof(LevelManager)); }

	static object Call(string method)
	{
		// Reflection reaches a non-public LevelManager method that takes no parameters. If the
		// method is renamed, GetMethod returns null and the call throws.
		return typeof(LevelManager).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Manager(), null);
	}

	static IRDSLevelLoadVariables Settings()
	{
		return (IRDSLevelLoadVariables)UnityEngine.Object.FindObjectOfType(typeof(IRDSLevelLoadVariables));
	}

	/// <summary>
	/// Passes when the difference is shorter than 0.01. Used to compare unit directions after
	/// tweens.
	/// </summary>
	static bool Near(Vector3 a, Vector3 b) { return (a - b).magnitude < 0.01f; }

	[Fact]
	public void StartMenuBindsEveryButtonAndPulsesTheMenu()
	{
		Garage();
		Player.Wait(0.5f);
		// With the progress Garage gives by default, one garage start has been counted in
		// RateTime. The rate prompt test depends on this same counter.
		Assert.Equal(1, P.RateTime);
		Assert.NotNull(Player.Find("start/Play"));
		Assert.NotNull(Player.Find("start/Config"));
		Assert.NotNull(Player.Find("start/Leaderboards"));
		// Find sees only shown objects, so each of these panels must be inactive or under an
		// animation played out of view.
		foreach (string panel in new[] { "main", "options", "carprops", "buttons", "config", "rate" })
			Assert.Null(Player.Find(panel));
		// Every public field of ButtonSet is cast to GameObject and must carry a UIEventListener
		// with onClick set. A new button field left without a handler fails here, and a field of
		// any other type fails the cast.
		foreach (FieldInfo f in typeof(LevelManager.ButtonSet).GetFields())
			Assert.NotNull(((GameObject)f.GetValue(Manager().buttons)).GetComponent<UIEventListener>().onClick);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void SavedCountryOpensTheGlobeOnItsTracks()
	{
		// A saved country with FirstPlay off skips the start menu. After 1.5 s the globe is up and
		// the track list shows that country's first track.
		Garage(p => { NoFirstPlay(p); p.Country = "Brazil"; });
		Player.Wait(1.5f);
		Assert.Null(Player.Find("start"));
		Assert.NotNull(Player.Find("Globe"));
		Assert.Equal("Brazil", TestWorld.Text("levels/Country"));
		Assert.Equal("Brazil_Track1", Tex("levels/TrackIcon"));
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void SettingsToggleSoundControlsLanguageAndCredits()
	{
		Garage();
		Player.Wait(1);
		Player.Click("Config");
		Assert.Null(Player.Find("start"));
		Assert.Equal("on", Tex("Sound"));
		// The Controls texture reads on only when the control type is Buttons, whatever the
		// progress starts with.
		Assert.Equal(P.ControlType == ControlTypes.Buttons ? "on" : "off", Tex("Controls"));
		Player.Click("Sound");
		Assert.False(P.SfxOnOff);
		Assert.Equal("off", Tex("Sound"));
		// The second click must land on Buttons and the third on Accelerometer, so the setting
		// alternates between those two.
		Player.Click("Controls");
		Player.Click("Controls");
		Assert.Equal(ControlTypes.Buttons, P.ControlType);
		Player.Click("Controls");
		Assert.Equal(ControlTypes.Accelerometer, P.ControlType);

		string[] order = { "English", "Spanish", "Portuguese", "Russian" };
		string[] buy = { "Buy", "Comprar", "Comprar", "Купить" };
		// Languages cycle in this order and wrap. From Russian (index 3), the first click gives (3
		// + 1) % 4 = 0, English, and the fourth click returns to Russian. If the language is none
		// of the four, first is -1 and the first click is still expected to give English. The Buy
		// text is checked at each step, so texts must change with the language.
		int first = Array.IndexOf(order, P.Language);
		for (int k = 1; k <= 4; k++) {
			Player.Click("Language");
			int i = (first + k) % 4;
			Assert.Equal(order[i], P.Language);
			Assert.Equal(order[i], Tex("Language"));
			Assert.Equal(buy[i], Localization.Get("Buy"));
		}

		Player.Click("Credits");
		Assert.NotNull(Player.Find("CreditsText"));
		Assert.Null(Player.Find("Sound"));
		Player.Click("CreditsText");
		Assert.Null(Player.Find("CreditsText"));
		Assert.NotNull(Player.Find("Sound"));

		Player.Click("CloseConfig");
		Assert.NotNull(Player.Find("start"));
		// The saved progress is checked after CloseConfig, and it must hold sound off and
		// Accelerometer.
		Assert.False(TestWorld.Saved().SfxOnOff);
		Assert.Equal(ControlTypes.Accelerometer, TestWorld.Saved().ControlType);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void RatePromptOpensOnTheSixthStartThenCloseAndRate()
	{
		Garage(p => p.RateTime = 5);
		Assert.Null(Player.Find("rate"));
		Player.Wait(0.6f);
		Assert.NotNull(Player.Find("rate"));
		Assert.Null(Player.Find("start"));
		// OpenURL only prints its address in this player, so the store address is checked in the
		// captured console output.
		string printed = TestWorld.Output(() => Player.Click("Rate"));
		Assert.Contains("market://details?id=", printed);
		Assert.Null(Player.Find("rate"));
		Assert.NotNull(Player.Find("start"));
		Assert.Equal(-9999, P.RateTime);
		// Close ran inside Rate and saved its -5 before Rate's own value.
		Assert.Equal(-5, TestWorld.Saved().RateTime);
	}

	[Fact]
	public void FirstPlayLoadsTheTutorialOnBrazil()
	{
		Garage();
		Player.Wait(1);
		Player.Click("Play");
		Player.Wait(2);
		Assert.Equal("Brazil_Track1", Application.loadedLevelName);
		Assert.Equal(RaceModes.Tutorial, P.RaceMode);
		Assert.Equal("Brazil", TestWorld.Saved().Country);
		// The level settings are read after the track has loaded. For the tutorial they hold the
		// Mustang from Cars/Sport, no AI cars and grid slot 0.
		IRDSLevelLoadVariables s = Settings();
		Assert.Equal("Mustang", s.selectedCar);
		Assert.Equal("Cars/Sport", s.carsFolders[0]);
		Assert.Equal(0, s.numberOfAiCars);
		Assert.Equal(0, s.gridPosNumber);
	}

	[Fact]
	public void GlobePicksACountryTurnsAndRecentres()
	{
		Garage(NoFirstPlay);
		Player.Click("Play");
		Player.Wait(3.5f);
		Assert.InRange(Camera.main.fieldOfView, 42f, 43f);
		Assert.NotNull(Player.Find("Globe"));
		Assert.Null(Player.Find("Japan"));
		Assert.Null(Player.Find("start"));
		Assert.NotNull(Player.Find("main"));

		// Tap works through Input rather than a message. It puts the mouse on Brazil's screen
		// point with the button down and runs one frame, so the game's own mouse handling picks
		// the country.
		Player.Tap("Brazil");
		Assert.Equal("Brazil", P.Country);
		Assert.Equal(0, P.CountryId);
		Assert.Equal(0, P.SelectedTrackId);
		Assert.NotNull(Player.Find("options"));
		Assert.Null(Player.Find("levels"));
		Player.Wait(1.1f);
		Assert.Equal("Brazil", TestWorld.Text("levels/Country"));

		Transform globe = Player.Find("Globe").transform;
		// A drag of 2 along x is expected to turn the globe by -10 degrees about y, that is -5
		// degrees per unit, by the end of 1.1 s.
		Player.Drag("Globe", 2, 0);
		Player.Wait(1.1f);
		Assert.True(Near(globe.forward, Quaternion.Euler(0, -10, 0) * Vector3.forward));
		// Tapping the selected country again turns the globe back to face forward.
		Player.Tap("Brazil");
		Player.Wait(1.1f);
		Assert.True(Near(globe.forward, Vector3.forward));
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void TracksWrapAndModesShowTheirState()
	{
		// Mode slot 3 of the first track is made unlocked and complete. These tests pair slot 3
		// with OneVsOne.
		Brazil(p => {
			p.Levels[0].TrackProps["Brazil_Track1"][3].ChallengeUnlock = true;
			p.Levels[0].TrackProps["Brazil_Track1"][3].ChallengeComplete = true;
		});
		// Tracks wrap. Next goes from 0 to 1, two Prev clicks go 1 to 0 to 3, and Next from 3
		// gives 0, so the country has four tracks.
		Player.Click("levels/Next");
		Assert.Equal(1, P.SelectedTrackId);
		Assert.Equal("Brazil_Track2", Tex("TrackIcon"));
		Assert.NotNull(Player.Find("Candado"));
		Assert.Null(Player.Find("Select"));
		Player.Click("levels/Prev");
		Player.Click("levels/Prev");
		Assert.Equal(3, P.SelectedTrackId);
		Player.Click("levels/Next");
		Assert.Equal(0, P.SelectedTrackId);
		Assert.Null(Player.Find("Candado"));

		Player.Click("Select");
		Player.Wait(2.5f);
		// Race is open, Obstacles is grey with its collider disabled, and OneVsOne is green.
		// LevelSelect appears only once a mode has been picked.
		Assert.Equal("red", Tex("Race"));
		Assert.True(Clickable("Race"));
		Assert.Equal("gris", Tex("Obstacles"));
		Assert.False(Clickable("Obstacles"));
		Assert.Equal("green", Tex("OneVsOne"));
		Assert.Null(Player.Find("LevelSelect"));

		Player.Click("OneVsOne");
		Assert.Equal(RaceModes.OneVsOne, P.RaceMode);
		Assert.Equal(Localization.Get("OneVsOne"), TestWorld.Text("Title"));
		Assert.Equal(Localization.Get("OneVsOne_Desc"), TestWorld.Text("Description"));
		// Fails if the lookup hands back the key itself when no text is found.
		Assert.NotEqual("OneVsOne_Desc", TestWorld.Text("Description"));
		Assert.Equal("150", TestWorld.Text("ModeCoins"));
		// OneVsOne was marked complete, and the test expects a check icon in place of its gem
		// reward. Race, not complete, shows its 2 gems.
		Assert.Equal("palomita", Tex("GemsReward"));
		Player.Click("Race");
		Assert.Equal("2", TestWorld.Text("ModeGems"));
		Assert.Equal("gems", Tex("GemsReward"));

		Player.Click("LevelSelect");
		Player.Wait(3.5f);
		Assert.Null(Player.Find("Globe"));
		Assert.NotNull(Player.Find("Mustang(Clone)"));
		Assert.NotNull(Player.Find("carprops"));
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void CarsBrowseBuyWithGemsOrCoinsAndTurn()
	{
		CarStage();
		Assert.Null(Player.Find("buttons/Prev"));
		Assert.Equal(Localization.Get("Selected"), TestWorld.Text("Status"));
		Assert.Null(Player.Find("BuyCar"));

		// Car 1 is locked and cheap enough in gems.
		Player.Click("buttons/Next");
		Assert.Null(Player.Find("CarLight"));
		Assert.Equal(Localization.Get("Early Unlock"), TestWorld.Text("Status"));
		Assert.Equal("10", TestWorld.Text("PriceGems"));
		Player.Click("BuyCar");
		// Paying 10 gems leaves 10. The new car is selected and saved at once.
		Assert.Equal(10, P.Gems);
		Assert.Equal(CarState.Purchased, P.Cars[1].CarState);
		Assert.Equal(1, P.SelectedCarId);
		Assert.Equal(1, TestWorld.Saved().SelectedCarId);
		Assert.NotNull(Player.Find("CarLight"));
		Assert.NotNull(Player.Find("UpgradeEffect"));
		Player.Wait(1.1f);
		Assert.Null(Player.Find("UpgradeEffect"));

		// Car 2 unlocked: bought with coins.
		P.Cars[2].CarState = CarState.Unlocked;
		Player.Click("buttons/Next");
		Assert.Equal(Localization.Get("Buy"), TestWorld.Text("Status"));
		Assert.Equal("250", TestWorld.Text("PriceCoins"));
		Player.Click("BuyCar");
		// 1000 coins less the 250 price leave 750.
		Assert.Equal(750, P.Money);
		Assert.Equal(2, P.SelectedCarId);

		// An owned car is just selected.
		Player.Click("buttons/Prev");
		Assert.Equal(Localization.Get("Owned"), TestWorld.Text("Status"));
		// Buying an owned car only selects it, so the money stays at 750.
		Player.Click("BuyCar");
		Assert.Equal(1, P.SelectedCarId);
		Assert.Equal(750, P.Money);

		Transform car = Player.Find("Camaro(Clone)").transform;
		// Car 1 is the Camaro. A drag of 2 along x turns it by -10 degrees about y, compared to
		// one decimal place.
		float y = car.localEulerAngles.y;
		Player.Drag("Camaro(Clone)", 2, 0);
		Player.Wait(1.1f);
		Assert.Equal(y - 10f, car.localEulerAngles.y, 1);

		// 23 Next clicks from car 1 reach car 24, the last one. Next is gone and the 300SL is
		// shown.
		for (int i = 1; i < 24; i++)
			Player.Click("buttons/Next");
		Assert.Null(Player.Find("buttons/Next"));
		Assert.NotNull(Player.Find("300SL(Clone)"));
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void CarStatusReadsSelectedOwnedBuyAndLocked()
	{
		CarStage();
		P.Cars[1].CarState = CarState.Purchased;
		P.Cars[2].CarState = CarState.Unlocked;
		// 100 coins are short of the 250 for car 2, and 5 gems are short of the 12 for car 3.
		P.Money = 100;
		P.Gems = 5;
		Player.Click("buttons/Next");
		Assert.Equal(Localization.Get("Owned"), TestWorld.Text("Status"));
		Assert.True(Clickable("BuyCar"));
		Player.Click("buttons/Next");
		Assert.Equal(Localization.Get("Buy"), TestWorld.Text("Status"));
		// With too little money the buy button turns grey and its collider is disabled.
		Assert.Equal("buttonGris", Tex("BuyCar"));
		Assert.False(Clickable("BuyCar"));
		Player.Click("buttons/Next");
		Assert.Equal(Localization.Get("Locked"), TestWorld.Text("Status"));
		Assert.Equal("12", TestWorld.Text("PriceGems"));
		Assert.False(Clickable("BuyCar"));
		Assert.Null(Player.Find("PriceCoins"));
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void UpgradeConfirmsThenPaysAndRedrawsBars()
	{
		CarStage();
		Assert.Equal("100", TestWorld.Text("SpeedUpgrade/Price"));
		// The first click only arms the upgrade, showing OK and a check icon without paying. The
		// second click pays 100 (1000 to 900), moves TopSpeed to tier 1, fills the first bar,
		// shows the next price of 120 and saves.
		Player.Click("SpeedUpgrade");
		Assert.Equal("OK", TestWorld.Text("SpeedUpgrade/Price"));
		Assert.Equal("palomita", Tex("SpeedUpgrade/Icon"));
		Assert.Equal(1000, P.Money);
		Player.Click("SpeedUpgrade");
		Assert.Equal(900, P.Money);
		Assert.Equal(1, P.Cars[0].NextUpgradeId["TopSpeed"]);
		Assert.Equal("barra_nar", Player.Find("Speed/Bar1").GetComponent<UISprite>().spriteName);
		Assert.Equal("120", TestWorld.Text("SpeedUpgrade/Price"));
		Assert.Equal(900, TestWorld.Saved().Money);

		// Too little money: the click changes nothing.
		P.Money = 50;
		// 50 coins are short of the 130 for Acceleration, so the price stays and the tier stays at
		// 0.
		Player.Click("AccelerationUpgrade");
		Assert.Equal("130", TestWorld.Text("AccelerationUpgrade/Price"));
		Assert.Equal(0, P.Cars[0].NextUpgradeId["Acceleration"]);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void ApplyUpgradeNeedsMoneyAndATierLeft()
	{
		Garage();
		Car car = P.Cars[0];
		P.Money = 99;
		// 99 is one short of the first tier's 100, so nothing changes.
		car.ApplyUpgrade("TopSpeed");
		Assert.Equal(0, car.NextUpgradeId["TopSpeed"]);
		Assert.Equal(99, P.Money);
		P.Money = 1000;
		// A next tier equal to the tier count means no tiers are left, so neither the money nor
		// the property moves.
		car.NextUpgradeId["TopSpeed"] = car.Upgrades["TopSpeed"].Count;
		float speed = car.CarProps["TopSpeed"];
		car.ApplyUpgrade("TopSpeed");
		Assert.Equal(1000, P.Money);
		Assert.Equal(speed, car.CarProps["TopSpeed"]);
		Car locked = P.Cars[1];
		// The string saved under TW is kept so the end of the test can show that BuyWeapon does
		// not rewrite it.
		string saved = PlayerPrefs.GetString("TW");
		P.Money = locked.Price - 1;
		// BuyWeapon needs the full price. At Price - 1 nothing happens. At Price + 5 the car is
		// bought and 5 is left, while Purchased stays false.
		locked.BuyWeapon();
		Assert.Equal(locked.Price - 1, P.Money);
		Assert.Equal(CarState.Locked, locked.CarState);
		P.Money = locked.Price + 5;
		locked.BuyWeapon();
		Assert.Equal(5, P.Money);
		Assert.Equal(CarState.Purchased, locked.CarState);
		Assert.False(locked.Purchased);
		Assert.Equal(saved, PlayerPrefs.GetString("TW"));
	}

	[Fact]
	public void StartRaceFillsTheSettingsAndLoadsTheTrack()
	{
		CarStage("OneVsOne", p => p.Levels[0].TrackProps["Brazil_Track1"][3].ChallengeUnlock = true);
		IRDSLevelLoadVariables s = Settings();
		Player.Click("StartRace");
		// In one-on-one mode there is one AI car driving the Camaro, which is car 1 and is
		// recorded as OpponentCarId. The player starts at grid slot 1 in the Mustang.
		Assert.Equal(1, s.numberOfAiCars);
		Assert.Equal(1, s.gridPosNumber);
		Assert.True(s.assignCarsToAIDrivers);
		Assert.Equal("Camaro", s.carsDrivers[0].car);
		Assert.Equal(1, P.OpponentCarId);
		Assert.Equal("Mustang", s.selectedCar);
		Assert.Equal("Cars/Sport", s.carsFolders[0]);
		Assert.Equal(RaceModes.OneVsOne, TestWorld.Saved().RaceMode);
		// The click swaps the UI for the loader at once, and the track has loaded by 1.5 s.
		Assert.NotNull(Player.Find("Loader"));
		Assert.Null(Player.Find("UI Root"));
		Player.Wait(1.5f);
		Assert.Equal("Brazil_Track1", Application.loadedLevelName);
		// The same settings object is found after the load, so it survives the scene change.
		Assert.Same(s, Settings());
	}

	[Fact]
	public void OpponentIsTheNextCarOrThePreviousAtAGroupsEnd()
	{
		Garage();
		// Car 7's opponent is the next car, 8. Car 9 ends a group and takes the previous car, 8
		// again. Car 24 is the last car and takes 23, which the progress then records.
		int[] selected = { 7, 9, 24 };
		string[] opponent = { "Aventador", "Aventador", "Corvette" };
		for (int i = 0; i < selected.Length; i++) {
			P.SelectedCarId = selected[i];
			Assert.Equal(opponent[i], Call("GetOpponentCar"));
		}
		Assert.Equal(23, P.OpponentCarId);
	}

	[Fact]
	public void BackBackRaceHomeEscapeAndLevelKey()
	{
		Brazil();
		Player.Click("Select");
		Player.Wait(2.5f);
		// BackRace hides the mode panel at once, and the track panel is back after 1.1 s.
		Player.Click("BackRace");
		Assert.Null(Player.Find("race"));
		Player.Wait(1.1f);
		Assert.NotNull(Player.Find("levels"));

		Player.Click("Select");
		Player.Wait(2.5f);
		Player.Click("Race");
		Player.Click("LevelSelect");
		Player.Wait(3.5f);
		// A browsed car is dropped: the car stage comes back on the selected one.
		Player.Click("buttons/Next");
		Player.Wait(1.1f);
		Player.Click("Back");
		Assert.Null(Player.Find("carprops"));
		Player.Wait(2.5f);
		Assert.NotNull(Player.Find("Globe"));
		Assert.Null(Player.Find("Camaro(Clone)"));

		Transform globe = Player.Find("Globe").transform;
		// A drag of 4 along y tips the globe, and the A key sets it upright again.
		Player.Drag("Globe", 0, 4);
		Player.Wait(1.1f);
		Assert.False(Near(globe.up, Vector3.up));
		Player.Key("A");
		Player.Wait(1.1f);
		Assert.True(Near(globe.up, Vector3.up));

		Player.Tap("Brazil");
		Player.Wait(1.2f);
		Player.Click("Select");
		Player.Wait(2.5f);
		Player.Click("Race");
		Player.Click("LevelSelect");
		Player.Wait(3.5f);
		Assert.NotNull(Player.Find("Mustang(Clone)"));
		Assert.Null(Player.Find("buttons/Prev"));
		// Home from the car stage takes Back away with it, and Play builds one globe.
		Player.Click("Home");
		Player.Wait(1.1f);
		Player.Click("Play");
		Player.Wait(3.5f);
		Assert.Null(Player.Find("Back"));
		// Engine.Ordered also holds objects that Find cannot see, so this counts every Globe,
		// shown or not.
		Assert.Single(Engine.Ordered().FindAll(g => g.name == "Globe"));
		Assert.Empty(Player.Errors);

		// Escape in the main panel goes home.
		Player.Key("Escape");
		// Escape clears the country at once and hides the main panel. After 1.1 s the globe is
		// gone and the start menu is back.
		Assert.Equal(string.Empty, P.Country);
		Assert.Null(Player.Find("main"));
		Player.Wait(1.1f);
		Assert.Null(Player.Find("Globe"));
		Assert.NotNull(Player.Find("start"));
		// Anywhere else it quits.
		Assert.False(Player.Run("key Escape"));
	}

	[Fact]
	public void SoundFollowsTheSettingAndUsesTheAudioPool()
	{
		Garage();
		// The background music loops on the AudioManager's own source, and with sound on the
		// listener is at full volume.
		AudioSource music = ((AudioManager)UnityEngine.Object.FindObjectOfType(typeof(AudioManager))).GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		Assert.True(music.loop);
		Assert.Equal("bgm", music.clip.name);
		Assert.Equal(1f, AudioListener.volume);

		// Play3D puts a OneShot object at the given point, playing the coins clip. It is hidden
		// 1.1 s later, and the next 2D coins sound reuses that same object at volume 0.3.
		AudioManager.Play3D("Coins", new Vector3(1, 2, 3));
		GameObject shot = Player.Find("OneShot");
		Assert.Equal("coins", shot.GetComponent<AudioSource>().clip.name);
		Assert.True(shot.GetComponent<AudioSource>().isPlaying);
		Assert.True(Near(new Vector3(1, 2, 3), shot.transform.position));
		Player.Wait(1.1f);
		Assert.Null(Player.Find("OneShot"));
		AudioManager._Play2D("Coins");
		Assert.Same(shot, Player.Find("OneShot"));
		Assert.Equal(0.3f, shot.GetComponent<AudioSource>().volume);

		AudioManager.Play2D("Click");
		Assert.Equal("click", music.oneShots[music.oneShots.Count - 1].name);
		int played = music.oneShots.Count;
		// Turning sound off takes effect on the next frame. The listener goes silent, and Play2D
		// adds no further one-shot.
		P.SfxOnOff = false;
		Player.Frame();
		Assert.Equal(0f, AudioListener.volume);
		AudioManager.Play2D("Click");
		Assert.Equal(played, music.oneShots.Count);

		// A manager without music still plays its effects, on its own source.
		P.SfxOnOff = true;
		// Quiet's click clip is set to the music clip only so that it has one. After a frame, the
		// static Play2D plays on Quiet's own source.
		AudioManager quiet = new GameObject("Quiet").AddComponent<AudioManager>();
		quiet.audios.click = music.clip;
		Player.Frame();
		AudioManager.Play2D("Click");
		Assert.Single(quiet.GetComponent<AudioSource>().oneShots);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void LoaderSpinsAndOldCarSaveRoundTrips()
	{
		Garage();
		// The old save starts with car 1 as current and cars 0, 1 and 3 to 6 owned.
		Assert.Equal(1, SaveData.currentCar);
		Assert.Equal(new[] { "0", "1", "3", "4", "5", "6" }, SaveData.ownedCars.ToArray());
		Player.Wait(1);
		Player.Click("Play");
		Player.Wait(0.5f);
		float fill = Player.Find("Loader").GetComponent<UISprite>().fillAmount;
		Assert.InRange(fill, 0.4f, 0.6f);

		// The factors for car 2 are written, then overwritten in memory with 9, then read back as
		// 2 and 3. The price is read back from the car's CarProps.
		SaveData.car = Manager().carObjs[2];
		SaveData.speedFactor = 2;
		SaveData.accelFactor = 1;
		SaveData.nitroFactor = 0;
		SaveData.stabiFactor = 3;
		SaveData.SetCarProps();
		SaveData.speedFactor = SaveData.stabiFactor = 9;
		SaveData.GetCarProps();
		Assert.Equal(2, SaveData.speedFactor);
		Assert.Equal(3, SaveData.stabiFactor);
		Assert.Equal(SaveData.car.GetComponent<CarProps>().price, SaveData.carPrice);
		SaveData.SetCurrentCar(4);
		Assert.Equal(4, PlayerPrefs.GetInt("CurrentCar"));
		// The next garage start keeps the saved car.
		Player.Start("[1]Garage");
		// Player.Start wipes the scene, yet the current car reads 4 rather than the 1 seen at the
		// first start, so the value comes from PlayerPrefs.
		Assert.Equal(4, SaveData.currentCar);
	}
}
