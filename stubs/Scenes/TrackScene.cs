// Scene set-up of the sixteen "<Country>_Track<N>" scenes: the race screen that GUIManager and
// TutorialManager drive, the camera, the racing manager and counter, a loop of waypoints with coin
// blocks on it, the obstacle, coin and car prefabs, pools and sounds, with blank placeholders for art.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class TrackScene {
	static readonly string[] carTypes = { "Sport", "SS", "GT", "Formula", "Classic" };
	// Top speed of each car type; a Mustang runs the three laps in about 45 s.
	static readonly float[] topSpeeds = { 15f, 16f, 17f, 18f, 15.5f };
	const int waypointCount = 16;
	const float radius = 33.5f;
	// Coin points in each block: a race on the line takes more than the highest Coins target, 210.
	const int coinPoints = 25;

	public static void Build() {
		Settings();

		GameObject cam = SceneSetup.MainCamera(new Vector3(0f, 20f, -60f)).gameObject;
		cam.AddComponent<IRDSCarCamera>();
		CameraControll control = cam.AddComponent<CameraControll>();
		control.points = new List<Transform>();
		for (int i = 0; i < 2; i++) {
			GameObject point = new GameObject("CameraPoint" + i);
			point.transform.position = new Vector3(i * 10f, 0f, -radius);
			control.points.Add(point.transform);
		}

		GameObject race = new GameObject("RaceManager");
		race.AddComponent<IRDSStatistics>().carNames = SceneSetup.Cars;
		race.AddComponent<IRDSInitialCounter>();
		new GameObject("InitialCounting").AddComponent<GUIText>();

		Loop();
		Prefabs();

		SceneSetup.Pools("CycloneLight", "CartoonHit", "SparksHit", "Fireworks_blue", "Fireworks_yellow", "Fireworks_red", "Fireworks_green");
		SceneSetup.Audio();

		GameObject billboard = new GameObject("Billboard");
		billboard.transform.position = new Vector3(0f, 5f, 0f);
		billboard.AddComponent<LookAtCamera>();

		UI();
	}

	// Without the garage's settings (the scene entered straight) the racing package's defaults are used.
	static void Settings() {
		if (Object.FindObjectOfType(typeof(IRDSLevelLoadVariables)) == null) {
			new GameObject("LevelLoadVariables").AddComponent<IRDSLevelLoadVariables>();
		}
	}

	// The waypoint loop round the origin and, on it, eight coin blocks of hidden points along the line.
	static void Loop() {
		GameObject waypoints = new GameObject("Waypoints");
		waypoints.tag = "Waypoints";
		Vector3[] points = new Vector3[waypointCount];
		for (int i = 0; i < waypointCount; i++) {
			float a = -i * 2f * Mathf.PI / waypointCount;
			points[i] = new Vector3(radius * Mathf.Cos(a), 0f, radius * Mathf.Sin(a));
			SceneSetup.Child(waypoints, "Waypoint" + i.ToString("00")).transform.position = points[i];
		}
		GameObject center = new GameObject("TrackCenter");
		center.tag = "TrackCenter";
		for (int b = 0; b < waypointCount / 2; b++) {
			GameObject block = SceneSetup.Child(center, "CoinsBlock" + b);
			for (int c = 0; c < coinPoints; c++) {
				GameObject point = SceneSetup.Child(block, "CoinPoint" + c);
				point.transform.position = Vector3.Lerp(points[2 * b], points[2 * b + 1], (c + 0.5f) / coinPoints);
				point.AddComponent<MeshRenderer>();
			}
			block.AddComponent<CoinsBlockManager>();
		}
	}

	static void Prefabs() {
		GameObject obstacle = SceneSetup.Prefab("Obstacle");
		obstacle.tag = "PAT";
		obstacle.AddComponent<BoxCollider>();
		obstacle.AddComponent<MeshRenderer>();
		SceneSetup.Register("Obstacle", obstacle);
		SceneSetup.Register("CoinCollider", Coin("CoinCollider", "obstacle"));
		SceneSetup.Register("Coin", Coin("Coin", "obstacle2"));
		for (int i = 0; i < SceneSetup.Cars.Length; i++) {
			SceneSetup.Register("Cars/" + carTypes[i / 5] + "/" + SceneSetup.Cars[i], CarPrefab(SceneSetup.Cars[i], topSpeeds[i / 5]));
		}
	}

	static GameObject Coin(string name, string tag) {
		GameObject coin = SceneSetup.Prefab(name);
		coin.tag = tag;
		coin.AddComponent<BoxCollider>().isTrigger = true;
		coin.AddComponent<MeshRenderer>();
		return coin;
	}

	static GameObject CarPrefab(string name, float topSpeed) {
		GameObject car = SceneSetup.Prefab(name);
		car.AddComponent<Rigidbody>().mass = 1000f;
		BoxCollider body = car.AddComponent<BoxCollider>();
		body.size = new Vector3(1.8f, 1.2f, 4f);
		body.center = new Vector3(0f, 0.6f, 0f);
		car.AddComponent<IRDSCarControllerAI>();
		car.AddComponent<IRDSCarControllInput>().topSpeedLimit = topSpeed;
		car.AddComponent<IRDSDrivetrain>();
		car.AddComponent<IRDSSoundController>();
		car.AddComponent<IRDSCarDamage>();
		IRDSDriftHelper drift = car.AddComponent<IRDSDriftHelper>();
		drift.minAngularDrag = 0.05f;
		drift.nitroEffect = SceneSetup.Child(car, "NitroEffect");
		SceneSetup.Child(drift.nitroEffect, "NitroLeft").AddComponent<ParticleSystem>();
		SceneSetup.Child(drift.nitroEffect, "NitroRight").AddComponent<ParticleSystem>();
		SceneSetup.Child(car, "CoG").transform.localPosition = new Vector3(0f, 0.5f, 0f);
		SceneSetup.Child(car, "ExteriorViewF").AddComponent<IRDSCameraPosition>();
		foreach (string wheel in new string[] { "WheelFL", "WheelFR", "WheelRL", "WheelRR" }) {
			GameObject w = SceneSetup.Child(car, wheel);
			w.AddComponent<IRDSWheel>();
			w.AddComponent<WheelCollider>();
		}
		return car;
	}


	static UISprite Sprite(GameObject parent, string name) {
		UISprite sprite = SceneSetup.Child(parent, name).AddComponent<UISprite>();
		sprite.spriteName = name;
		return sprite;
	}

	static GameObject Panel(GameObject parent, string name, bool active) {
		GameObject panel = SceneSetup.Child(parent, name);
		panel.SetActive(active);
		return panel;
	}

	static void UI() {
		GameObject epm = new GameObject("EPM");
		epm.tag = "EPM";
		GUIManager gui = epm.AddComponent<GUIManager>();
		TutorialManager tutorial = epm.AddComponent<TutorialManager>();
		gui.nitroReloadSpeed = 0.1f;

		GameObject root = new GameObject("UI Root");
		root.tag = "GUI";
		foreach (FieldInfo f in typeof(TextureSet).GetFields()) {
			f.SetValue(gui.textures, SceneSetup.Tex(f.Name));
		}
		TextureSet t = gui.textures;
		ButtonObjects b = gui.buttons;
		LabelWidgets l = gui.labels;
		PanelObjects p = gui.panels;

		l.coins = SceneSetup.Label(root, "Money", "0");
		l.gems = SceneSetup.Label(root, "Gems", "0");
		tutorial.steerHint = SceneSetup.Label(root, "SteerHint", "Hold the left and right buttons to steer").gameObject;
		tutorial.steerHint.SetActive(false);
		tutorial.nitroHint = SceneSetup.Label(root, "NitroHint", "Tap the nitro button when it is full").gameObject;
		tutorial.nitroHint.SetActive(false);

		// The race HUD.
		p.gui = Panel(root, "HUD", true);
		b.nitro = Sprite(p.gui, "Nitro").gameObject;
		b.nitro.AddComponent<BoxCollider>();
		b.left = SceneSetup.Button(p.gui, "Left", SceneSetup.Tex("left"));
		b.left.AddComponent<SteerController>().direction = -1f;
		b.right = SceneSetup.Button(p.gui, "Right", SceneSetup.Tex("right"));
		b.right.AddComponent<SteerController>().direction = 1f;
		b.pause = SceneSetup.Button(p.gui, "Pause", SceneSetup.Tex("pause"));
		l.lapTime = SceneSetup.Label(p.gui, "LapTime", "00:00:000");
		l.position = SceneSetup.Label(p.gui, "Position", "");
		l.speed = SceneSetup.Label(p.gui, "Speed", "0 KMH");
		l.curtotLap = SceneSetup.Label(p.gui, "Laps", "");

		p.minimap = Panel(root, "Minimap", true);
		gui.minimap.minimap = Sprite(p.minimap, "MinimapBar");
		gui.minimap.minimap.localSize = new Vector2(300f, 20f);
		gui.minimap.player = Sprite(gui.minimap.minimap.gameObject, "PlayerMarker");
		gui.minimap.player.localSize = new Vector2(20f, 20f);
		gui.minimap.opponents = new UISprite[3];
		for (int i = 0; i < 3; i++) {
			gui.minimap.opponents[i] = Sprite(gui.minimap.minimap.gameObject, "OpponentMarker" + i);
		}

		p.timer = Panel(root, "Timer", false);
		p.timer.AddComponent<UISprite>().spriteName = "timer";
		TimeLoader timeLoader = p.timer.AddComponent<TimeLoader>();
		timeLoader.icon = SceneSetup.Child(p.timer, "Icon").AddComponent<UITexture>();
		timeLoader.icon.mainTexture = SceneSetup.Tex("clock");
		l.timeLimit = SceneSetup.Label(p.timer, "TimeLimit", "");

		p.coinsLoader = Panel(root, "CoinsLoader", false);
		p.coinsLoader.AddComponent<UISprite>().spriteName = "coinsLoader";
		CoinsLoader coinsLoader = p.coinsLoader.AddComponent<CoinsLoader>();
		coinsLoader.palomita = Sprite(p.coinsLoader, "Palomita").gameObject;
		coinsLoader.palomita.SetActive(false);

		// The boosts offered before the start.
		p.boosts = Panel(root, "Boosts", true);
		b.skipBoost = SceneSetup.Button(p.boosts, "Skip", SceneSetup.Tex("skip"));
		l.boostGems = SceneSetup.Label(p.boosts, "BoostGems", "0");
		b.boost1 = SceneSetup.Button(p.boosts, "1stPlace", SceneSetup.Tex("1stPlace"));
		b.boost2 = SceneSetup.Button(p.boosts, "FullNitro", SceneSetup.Tex("FullNitro"));
		b.boost3 = SceneSetup.Button(p.boosts, "xNitro", SceneSetup.Tex("xNitro"));
		b.boost4 = SceneSetup.Button(p.boosts, "ExtraTime", SceneSetup.Tex("ExtraTime"));
		b.boost5 = SceneSetup.Button(p.boosts, "x2Coins", SceneSetup.Tex("x2Coins"));
		b.boost6 = SceneSetup.Button(p.boosts, "Faster", SceneSetup.Tex("Faster"));

		// The pause menu and the count back after it.
		p.pause = Panel(root, "PauseMenu", false);
		p.pause.AddComponent<Animation>();
		b.resume = SceneSetup.Button(p.pause, "Resume", SceneSetup.Tex("resume"));
		b.restart = SceneSetup.Button(p.pause, "Restart", SceneSetup.Tex("restart"));
		b.home = SceneSetup.Button(p.pause, "Home", SceneSetup.Tex("home"));
		b.controls = SceneSetup.Button(p.pause, "Controls", t.on);
		b.sfx = SceneSetup.Button(p.pause, "SFX", t.on);
		p.countdown = Panel(root, "Countdown", false);
		SceneSetup.Label(p.countdown, "CountdownText", "");

		p.posicion = Panel(root, "Place", false);
		SceneSetup.Child(p.posicion, "PlaceImage").AddComponent<UITexture>();
		SceneSetup.Label(p.posicion, "PlaceText", "");
		gui.posTextures = new Texture[4];
		for (int i = 0; i < 4; i++) {
			gui.posTextures[i] = SceneSetup.Tex("place" + (i + 1));
		}

		// The finish screen.
		p.finish = Panel(root, "Finish", false);
		p.finish.AddComponent<Animation>();
		l.loseWin = SceneSetup.Label(p.finish, "LoseWin", "");
		l.bestTime = SceneSetup.Label(Panel(p.finish, "BestTimeRow", false), "BestTime", "");
		l.totalTime = SceneSetup.Label(Panel(p.finish, "TotalTimeRow", false), "TotalTime", "");
		l.challengeUnlocked = SceneSetup.Label(p.finish, "ChallengeUnlocked", "");
		gui.stars = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			gui.stars[i] = Sprite(p.finish, "Star" + (i + 1)).gameObject;
			gui.stars[i].AddComponent<TweenScale>();
		}
		p.coins = Panel(p.finish, "CoinsEarned", false);
		SceneSetup.Label(p.coins, "CoinsCount", "0");
		p.gems = Panel(p.finish, "GemsEarned", false);
		SceneSetup.Label(p.gems, "GemsCount", "0");
		p.challenge = Panel(p.finish, "ChallengeComplete", false);
		SceneSetup.Label(p.challenge, "ChallengeText", "Challenge complete!");
		p.newRecord = Panel(p.finish, "NewRecord", false);
		SceneSetup.Label(p.newRecord, "NewRecordText", "New record!");
		p.newCar = Panel(p.finish, "NewCar", false);
		SceneSetup.Label(p.newCar, "NewCarText", "New car unlocked!");
		p.newTrack = Panel(p.finish, "NewTrack", false);
		SceneSetup.Label(p.newTrack, "NewTrackText", "New track unlocked!");
		p.newCountry = Panel(p.finish, "NewCountry", false);
		SceneSetup.Label(p.newCountry, "NewCountryText", "New country unlocked!");
		p.buttons = Panel(p.finish, "FinishButtons", false);
		b.next = SceneSetup.Button(p.buttons, "Next", SceneSetup.Tex("next"));
		SceneSetup.Label(b.next, "NextText", "Next");
		b.realod = SceneSetup.Button(p.buttons, "Reload", SceneSetup.Tex("reload"));
		b.x2coins = SceneSetup.Button(p.buttons, "AdCoins", SceneSetup.Tex("adCoins"));
		b.share = SceneSetup.Button(p.buttons, "Share", SceneSetup.Tex("share"));
		SceneSetup.Label(b.share, "ShareText", "Share");
		b.share.AddComponent<FacebookShare>();

		// The loader stays outside the UI root, which LoadLevel hides.
		gui.loader = Sprite(null, "Loader").gameObject;
		gui.loader.AddComponent<Loader>();
		gui.loader.SetActive(false);

		// The minimap camera fits itself between two markers seen by the UI camera.
		GameObject uiCamera = new GameObject("UICamera");
		uiCamera.AddComponent<Camera>();
		uiCamera.transform.position = new Vector3(0f, 0f, -10f);
		GameObject topLeft = SceneSetup.Child(uiCamera, "MinimapTopLeft");
		topLeft.transform.position = new Vector3(2f, 3f, 0f);
		GameObject bottomRight = SceneSetup.Child(uiCamera, "MinimapBottomRight");
		bottomRight.transform.position = new Vector3(5f, 1f, 0f);
		GameObject minimapCamera = new GameObject("MinimapCamera");
		minimapCamera.AddComponent<Camera>();
		UIViewport viewport = minimapCamera.AddComponent<UIViewport>();
		viewport.sourceCamera = uiCamera.GetComponent<Camera>();
		viewport.topLeft = topLeft.transform;
		viewport.bottomRight = bottomRight.transform;
		viewport.fullSize = 40f;
	}
}
