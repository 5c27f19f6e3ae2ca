// Scene set-up of "[1]Garage": the objects and inspector values that LevelManager, AudioManager,
// AdsManager, SaveData and the racing settings reach, with blank placeholders for the art.
using System.Collections.Generic;
using UnityEngine;

public static class GarageScene {
	static readonly string[] countries = { "Brazil", "Japan", "Canada", "Arabia" };
	// Each country sits on the globe at this turn about y; its LevelInfo angles turn it back to face the camera.
	static readonly float[] longitudes = { 0f, 90f, 180f, 270f };
	static readonly string[] modes = { "Race", "Obstacles", "Coins", "OneVsOne" };
	static readonly string[] languageNames = { "English", "Spanish", "Portuguese", "Russian" };
	const int countryLayer = 8;
	const float globeRadius = 3f;

	public static void Build() {
		SceneSetup.MainCamera(new Vector3(0f, 4.5f, -25f)).fieldOfView = 32f;

		// LevelManager comes first: its Start loads the saved progress that the others' Start reads.
		LevelManager lm = new GameObject("LevelManager").AddComponent<LevelManager>();
		SceneSetup.Pools("UpgradeEffect", "CycloneLight");
		SceneSetup.Audio();
		new GameObject("AdsManager").AddComponent<AdsManager>();
		new GameObject("SaveData").AddComponent<SaveData>();
		new GameObject("LevelLoadVariables").AddComponent<IRDSLevelLoadVariables>();

		lm.upgradeEffect = "UpgradeEffect";
		lm.baseObj = new GameObject("Base");
		lm.carLight = new GameObject("CarLight");
		GameObject garage = new GameObject("Garage");
		lm.garage = garage.AddComponent<Animation>();
		// The engine makes a state when it is first asked for; the garage has its "idle" state.
		lm.garage["idle"].time = 0f;
		lm.flags = 1 << countryLayer;
		lm.globus = Globe();

		lm.loader = new GameObject("Loader");
		lm.loader.AddComponent<UISprite>().spriteName = "loader";
		lm.loader.AddComponent<Loader>();
		lm.loader.SetActive(false);

		BuildImages(lm);
		BuildLists(lm);
		BuildUI(lm);
	}

	// Globe prefab: root, a child with the sphere collider, and the countries on its surface.
	static GameObject Globe() {
		GameObject root = SceneSetup.Prefab("Globus");
		GameObject sphere = SceneSetup.Child(root, "Globe");
		sphere.AddComponent<SphereCollider>().radius = globeRadius;
		for (int i = 0; i < countries.Length; i++) {
			GameObject country = SceneSetup.Child(sphere, countries[i]);
			country.layer = countryLayer;
			country.transform.localPosition = Quaternion.Euler(0f, longitudes[i], 0f) * new Vector3(0f, 0f, -globeRadius);
			country.AddComponent<BoxCollider>();
		}
		return root;
	}

	static void BuildImages(LevelManager lm) {
		LevelManager.ImageSet im = lm.images;
		im.buy = SceneSetup.Tex("buy");
		im.buyGris = SceneSetup.Tex("buyGris");
		im.button = SceneSetup.Tex("button");
		im.buttonGris = SceneSetup.Tex("buttonGris");
		im.coins = SceneSetup.Tex("coins");
		im.gems = SceneSetup.Tex("gems");
		im.palomita = SceneSetup.Tex("palomita");
		im.coinsIcon = SceneSetup.Tex("coinsIcon");
		im.on = SceneSetup.Tex("on");
		im.off = SceneSetup.Tex("off");
	}

	static void BuildLists(LevelManager lm) {
		lm.tracks = new Texture[16];
		lm.trackProps = new List<LevelManager.TrackProp>();
		lm.levels = new List<LevelManager.LevelInfo>();
		for (int i = 0; i < countries.Length; i++) {
			LevelManager.TrackProp tp = new LevelManager.TrackProp();
			tp.country = countries[i];
			tp.icon = SceneSetup.Tex(countries[i]);
			tp.icons = new List<Texture>();
			for (int j = 0; j < 4; j++) {
				lm.tracks[i * 4 + j] = SceneSetup.Tex(countries[i] + "_Track" + (j + 1));
				tp.icons.Add(lm.tracks[i * 4 + j]);
			}
			lm.trackProps.Add(tp);
			LevelManager.LevelInfo li = new LevelManager.LevelInfo();
			li.country = countries[i];
			li.angles = new Vector3(0f, (360f - longitudes[i]) % 360f, 0f);
			lm.levels.Add(li);
		}
		lm.languages = new List<LevelManager.LanguageEntry>();
		foreach (string l in languageNames) {
			LevelManager.LanguageEntry le = new LevelManager.LanguageEntry();
			le.language = l;
			le.icon = SceneSetup.Tex(l);
			lm.languages.Add(le);
		}
		lm.carObjs = new List<GameObject>();
		for (int i = 0; i < SceneSetup.Cars.Length; i++) {
			GameObject car = SceneSetup.Prefab(SceneSetup.Cars[i]);
			car.AddComponent<BoxCollider>();
			CarProps cp = car.AddComponent<CarProps>();
			cp.price = 1000 * (i + 1);
			cp.maxSpeedFactor = cp.maxAccelFactor = cp.maxNitroFactor = cp.maxStabiFactor = 5;
			cp.speedPrice = new int[] { 100, 200, 300, 400, 500 };
			cp.accelPrice = new int[] { 100, 200, 300, 400, 500 };
			cp.nitroPrice = new int[] { 100, 200, 300, 400, 500 };
			cp.stabiPrice = new int[] { 100, 200, 300, 400, 500 };
			lm.carObjs.Add(car);
		}
	}

	// Panels are named after their PanelSet fields, so `click levels/Next` and `click buttons/Next`
	// tell the track arrows from the car arrows.
	static void BuildUI(LevelManager lm) {
		LevelManager.ButtonSet b = lm.buttons;
		LevelManager.PanelSet p = lm.panels;
		LevelManager.LabelSet l = lm.labels;
		GameObject ui = new GameObject("UI Root");

		p.start = SceneSetup.Child(ui, "start");
		b.play = Button(p.start, "Play");
		b.leaderboards = b.achiev = Button(p.start, "Leaderboards");
		b.config = Button(p.start, "Config");

		p.main = SceneSetup.Child(ui, "main");
		b.home = Button(p.main, "Home");
		b.home.AddComponent<UIPlayAnimation>().target = b.home.AddComponent<Animation>();
		b.iap = Button(p.main, "IAPButton");
		l.money = Label(p.main, "Money");
		l.gems = Label(p.main, "Gems");
		l.ads = SceneSetup.Child(p.main, "Ads");

		p.options = SceneSetup.Child(ui, "options");
		p.options.AddComponent<Animation>();
		p.levels = SceneSetup.Child(p.options, "levels");
		l.country = Label(p.levels, "Country");
		lm.textures.country = Texture(p.levels, "CountryIcon");
		lm.textures.track = Texture(p.levels, "TrackIcon");
		lm.textures.candado = Texture(p.levels, "Candado");
		lm.textures.candado.mainTexture = SceneSetup.Tex("candado");
		b.nextTrack = Button(p.levels, "Next");
		b.prevTrack = Button(p.levels, "Prev");
		b.selectTrack = Button(p.levels, "Select");

		p.race = SceneSetup.Child(p.options, "race");
		lm.raceModes = new List<LevelManager.RaceModeEntry>();
		foreach (string m in modes) {
			LevelManager.RaceModeEntry e = new LevelManager.RaceModeEntry();
			e.mode = Button(p.race, m);
			e.title = m;
			e.description = m + "_Desc";
			e.gris = SceneSetup.Tex("gris");
			e.red = SceneSetup.Tex("red");
			e.green = SceneSetup.Tex("green");
			lm.raceModes.Add(e);
		}
		b.levelSelect = Button(p.race, "LevelSelect");
		b.backRace = Button(p.race, "BackRace");
		p.raceDetails = SceneSetup.Child(p.race, "raceDetails");
		l.modeTitle = Label(p.raceDetails, "Title");
		l.modeDesc = Label(p.raceDetails, "Description");
		l.modeCoins = Label(Icon(p.raceDetails, "CoinsReward", lm.images.coins), "ModeCoins");
		l.modeGems = Label(Icon(p.raceDetails, "GemsReward", lm.images.gems), "ModeGems");

		p.carprops = SceneSetup.Child(ui, "carprops");
		l.speed = StatRow(p.carprops, "Speed");
		l.acceleration = StatRow(p.carprops, "Acceleration");
		l.nitro = StatRow(p.carprops, "Nitro");
		l.stability = StatRow(p.carprops, "Stability");
		b.speed = Upgrade(p.carprops, "SpeedUpgrade");
		b.acceleration = Upgrade(p.carprops, "AccelerationUpgrade");
		b.nitro = Upgrade(p.carprops, "NitroUpgrade");
		b.stability = Upgrade(p.carprops, "StabilityUpgrade");

		p.buttons = SceneSetup.Child(ui, "buttons");
		b.next = Button(p.buttons, "Next");
		b.prev = Button(p.buttons, "Prev");
		b.startRace = Button(p.buttons, "StartRace");
		b.buyCar = Button(p.buttons, "BuyCar");
		b.back = Button(p.buttons, "Back");
		l.carBuy = Label(p.buttons, "Status");
		l.priceCoins = Label(Icon(p.buttons, "CoinsPrice", lm.images.coins), "PriceCoins");
		l.priceGems = Label(Icon(p.buttons, "GemsPrice", lm.images.gems), "PriceGems");

		p.config = SceneSetup.Child(ui, "config");
		p.config.AddComponent<Animation>();
		GameObject group = SceneSetup.Child(p.config, "SettingsButtons");
		b.sound = Button(group, "Sound");
		b.controls = Button(group, "Controls");
		b.language = Button(group, "Language");
		b.credits = Button(group, "Credits");
		b.closeConfig = Button(p.config, "CloseConfig");
		UILabel credits = Label(p.config, "CreditsText");
		credits.text = "Credits";
		l.credits = credits.gameObject;
		l.credits.AddComponent<BoxCollider>();

		p.rate = SceneSetup.Child(ui, "rate");
		p.rate.AddComponent<Animation>();
		b.rate = Button(p.rate, "Rate");
		b.closeRate = Button(p.rate, "CloseRate");

		p.iap = StorePanel.Build(ui);
		b.closeIAP = p.iap.transform.Find("CloseIAP").gameObject;
	}

	// A button showing a texture of its own name.
	static GameObject Button(GameObject parent, string name) {
		return SceneSetup.Button(parent, name, SceneSetup.Tex(name));
	}

	static UILabel Label(GameObject parent, string name) {
		return SceneSetup.Label(parent, name, string.Empty);
	}

	static UITexture Texture(GameObject parent, string name) {
		return SceneSetup.Child(parent, name).AddComponent<UITexture>();
	}

	// An icon that holds a value label.
	static GameObject Icon(GameObject parent, string name, Texture icon) {
		UITexture t = Texture(parent, name);
		t.mainTexture = icon;
		return t.gameObject;
	}

	// A stat row: eight bar sprites.
	static GameObject StatRow(GameObject parent, string name) {
		GameObject row = SceneSetup.Child(parent, name);
		for (int i = 0; i < 8; i++) {
			SceneSetup.Child(row, "Bar" + i).AddComponent<UISprite>().spriteName = "barra_gris";
		}
		return row;
	}

	// An upgrade button: the price label, then the icon beside it.
	static GameObject Upgrade(GameObject parent, string name) {
		GameObject button = Button(parent, name);
		Label(button, "Price");
		Texture(button, "Icon");
		return button;
	}
}
