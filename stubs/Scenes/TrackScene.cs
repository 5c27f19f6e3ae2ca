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

	public static void Build() {
		Settings();

		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.transform.position = new Vector3(0f, 20f, -60f);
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

		SpawnPool audioPool = new GameObject("AudioPool").AddComponent<SpawnPool>();
		audioPool.poolName = "Audio";
		SpawnPool particles = new GameObject("ParticlesPool").AddComponent<SpawnPool>();
		particles.poolName = "Particles";
		foreach (string effect in new string[] { "CycloneLight", "CartoonHit", "SparksHit", "Fireworks_blue", "Fireworks_yellow", "Fireworks_red", "Fireworks_green" }) {
			GameObject prefab = SceneSetup.Prefab(effect);
			prefab.AddComponent<ParticleSystem>();
			particles.prefabs.Add(prefab);
		}

		AudioManager audio = new GameObject("AudioManager").AddComponent<AudioManager>();
		foreach (FieldInfo f in typeof(AudioManager.AudioClips).GetFields()) {
			f.SetValue(audio.audios, SceneSetup.Clip(f.Name));
		}
		audio.oneShotPrefab = SceneSetup.Prefab("OneShot");
		audio.oneShotPrefab.AddComponent<AudioSource>();

		GameObject billboard = new GameObject("Billboard");
		billboard.transform.position = new Vector3(0f, 5f, 0f);
		billboard.AddComponent<LookAtCamera>();

		UI();
	}

	// Without the garage's settings (the scene entered straight) they are made from the saved selection.
	static void Settings() {
		if (Object.FindObjectOfType(typeof(IRDSLevelLoadVariables)) != null) {
			return;
		}
		IRDSLevelLoadVariables settings = new GameObject("LevelLoadVariables").AddComponent<IRDSLevelLoadVariables>();
		DataManager.Load();
		GameProgress progress = GameManager.Progress;
		if (progress.Cars.Count == 0) {
			return;
		}
		Car car = progress.Cars[progress.SelectedCarId];
		settings.selectedCar = car.CarName;
		settings.carsFolders[0] = "Cars/" + car.CarType;
		int opponent = (progress.SelectedCarId + 1) % 5 == 0 ? progress.SelectedCarId - 1 : progress.SelectedCarId + 1;
		settings.carsDrivers[0].car = progress.Cars[opponent].CarName;
		settings.assignCarsToAIDrivers = progress.RaceMode == RaceModes.Coins || progress.RaceMode == RaceModes.OneVsOne;
		settings.numberOfAiCars = progress.RaceMode == RaceModes.Race ? 3 : settings.assignCarsToAIDrivers ? 1 : 0;
		settings.gridPosNumber = settings.numberOfAiCars;
	}

	// The waypoint loop round the origin and, on it, eight coin blocks of five hidden points each.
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
			for (int c = 0; c < 5; c++) {
				GameObject point = SceneSetup.Child(block, "CoinPoint" + c);
				point.transform.position = Vector3.Lerp(points[2 * b], points[2 * b + 1], 0.1f + 0.2f * c);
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

	static GameObject Node(GameObject parent, string name) {
		return parent == null ? new GameObject(name) : SceneSetup.Child(parent, name);
	}

	static UILabel Label(GameObject parent, string name, string text) {
		UILabel label = Node(parent, name).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static UISprite Sprite(GameObject parent, string name) {
		UISprite sprite = Node(parent, name).AddComponent<UISprite>();
		sprite.spriteName = name;
		return sprite;
	}

	// A button: a UITexture showing the named texture and a collider to take clicks.
	static GameObject Button(GameObject parent, string name, Texture texture) {
		GameObject button = Node(parent, name);
		button.AddComponent<UITexture>().mainTexture = texture;
		button.AddComponent<BoxCollider>();
		return button;
	}

	static GameObject Panel(GameObject parent, string name, bool active) {
		GameObject panel = Node(parent, name);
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

		l.coins = Label(root, "Money", "0");
		l.gems = Label(root, "Gems", "0");
		tutorial.steerHint = Label(root, "SteerHint", "Hold the left and right buttons to steer").gameObject;
		tutorial.steerHint.SetActive(false);
		tutorial.nitroHint = Label(root, "NitroHint", "Tap the nitro button when it is full").gameObject;
		tutorial.nitroHint.SetActive(false);

		// The race HUD.
		p.gui = Panel(root, "HUD", true);
		b.nitro = Sprite(p.gui, "Nitro").gameObject;
		b.nitro.AddComponent<BoxCollider>();
		b.left = Button(p.gui, "Left", SceneSetup.Tex("left"));
		b.left.AddComponent<SteerController>().direction = -1f;
		b.right = Button(p.gui, "Right", SceneSetup.Tex("right"));
		b.right.AddComponent<SteerController>().direction = 1f;
		b.pause = Button(p.gui, "Pause", SceneSetup.Tex("pause"));
		l.lapTime = Label(p.gui, "LapTime", "00:00:000");
		l.position = Label(p.gui, "Position", "");
		l.speed = Label(p.gui, "Speed", "0 KMH");
		l.curtotLap = Label(p.gui, "Laps", "");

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
		timeLoader.icon = Node(p.timer, "Icon").AddComponent<UITexture>();
		timeLoader.icon.mainTexture = SceneSetup.Tex("clock");
		l.timeLimit = Label(p.timer, "TimeLimit", "");

		p.coinsLoader = Panel(root, "CoinsLoader", false);
		p.coinsLoader.AddComponent<UISprite>().spriteName = "coinsLoader";
		CoinsLoader coinsLoader = p.coinsLoader.AddComponent<CoinsLoader>();
		coinsLoader.palomita = Sprite(p.coinsLoader, "Palomita").gameObject;
		coinsLoader.palomita.SetActive(false);

		// The boosts offered before the start.
		p.boosts = Panel(root, "Boosts", true);
		b.skipBoost = Button(p.boosts, "Skip", SceneSetup.Tex("skip"));
		l.boostGems = Label(p.boosts, "BoostGems", "0");
		b.boost1 = Button(p.boosts, "1stPlace", t.boost1Gris);
		b.boost2 = Button(p.boosts, "FullNitro", t.boost2Gris);
		b.boost3 = Button(p.boosts, "xNitro", t.boost3Gris);
		b.boost4 = Button(p.boosts, "ExtraTime", t.boost4Gris);
		b.boost5 = Button(p.boosts, "x2Coins", t.boost5Gris);
		b.boost6 = Button(p.boosts, "Faster", t.boost6Gris);

		// The pause menu and the count back after it.
		p.pause = Panel(root, "PauseMenu", false);
		p.pause.AddComponent<Animation>();
		b.resume = Button(p.pause, "Resume", SceneSetup.Tex("resume"));
		b.restart = Button(p.pause, "Restart", SceneSetup.Tex("restart"));
		b.home = Button(p.pause, "Home", SceneSetup.Tex("home"));
		b.controls = Button(p.pause, "Controls", t.on);
		b.sfx = Button(p.pause, "SFX", t.on);
		p.countdown = Panel(root, "Countdown", false);
		Label(p.countdown, "CountdownText", "");

		p.posicion = Panel(root, "Place", false);
		Node(p.posicion, "PlaceImage").AddComponent<UITexture>();
		Label(p.posicion, "PlaceText", "");
		gui.posTextures = new Texture[4];
		for (int i = 0; i < 4; i++) {
			gui.posTextures[i] = SceneSetup.Tex("place" + (i + 1));
		}

		// The finish screen.
		p.finish = Panel(root, "Finish", false);
		p.finish.AddComponent<Animation>();
		l.loseWin = Label(p.finish, "LoseWin", "");
		l.bestTime = Label(Panel(p.finish, "BestTimeRow", false), "BestTime", "");
		l.totalTime = Label(Panel(p.finish, "TotalTimeRow", false), "TotalTime", "");
		l.challengeUnlocked = Label(p.finish, "ChallengeUnlocked", "");
		gui.stars = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			gui.stars[i] = Sprite(p.finish, "Star" + (i + 1)).gameObject;
			gui.stars[i].AddComponent<TweenScale>();
		}
		p.coins = Panel(p.finish, "CoinsEarned", false);
		Label(p.coins, "CoinsCount", "0");
		p.gems = Panel(p.finish, "GemsEarned", false);
		Label(p.gems, "GemsCount", "0");
		p.challenge = Panel(p.finish, "ChallengeComplete", false);
		Label(p.challenge, "ChallengeText", "Challenge complete!");
		p.newRecord = Panel(p.finish, "NewRecord", false);
		Label(p.newRecord, "NewRecordText", "New record!");
		p.newCar = Panel(p.finish, "NewCar", false);
		Label(p.newCar, "NewCarText", "New car unlocked!");
		p.newTrack = Panel(p.finish, "NewTrack", false);
		Label(p.newTrack, "NewTrackText", "New track unlocked!");
		p.newCountry = Panel(p.finish, "NewCountry", false);
		Label(p.newCountry, "NewCountryText", "New country unlocked!");
		p.buttons = Panel(p.finish, "FinishButtons", false);
		b.next = Button(p.buttons, "Next", SceneSetup.Tex("next"));
		Label(b.next, "NextText", "Next");
		b.realod = Button(p.buttons, "Reload", SceneSetup.Tex("reload"));
		b.x2coins = Button(p.buttons, "AdCoins", SceneSetup.Tex("adCoins"));
		b.share = Button(p.buttons, "Share", SceneSetup.Tex("share"));
		Label(b.share, "ShareText", "Share");
		b.share.AddComponent<FacebookShare>();

		// The loader stays outside the UI root, which LoadLevel hides.
		gui.loader = Sprite(null, "Loader").gameObject;
		gui.loader.AddComponent<Loader>();
		gui.loader.SetActive(false);

		// The minimap camera fits itself between two markers seen by the UI camera.
		GameObject uiCamera = new GameObject("UICamera");
		uiCamera.AddComponent<Camera>();
		uiCamera.transform.position = new Vector3(0f, 0f, -10f);
		GameObject topLeft = Node(uiCamera, "MinimapTopLeft");
		topLeft.transform.position = new Vector3(2f, 3f, 0f);
		GameObject bottomRight = Node(uiCamera, "MinimapBottomRight");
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
