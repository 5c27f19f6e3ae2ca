/*
 * Runs the garage scene in two stage modes, chosen by whether currentTrack is empty. Start loads
 * saved progress, hides every panel and binds each NGUI button to a handler, then either reopens
 * the globe at the saved country or shows the start menu. While currentTrack is empty, GlobusSetup
 * places a draggable globe on baseObj, and taps raycast against country objects to pick a country
 * and then a track. Once SetTrack stores a track, Init runs CarSetup, which swaps the globe for a
 * car model and opens the purchase and upgrade panels. Choices live in GameManager.Progress and
 * are written by DataManager.Save; StartRace copies them into the scene's IRDSLevelLoadVariables
 * and loads the track scene. Animations are chained with coroutines and Invoke, so the teardown
 * handlers stop coroutines before destroying the stage objects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelManager : MonoBehaviour {
	[System.Serializable]
	public class ButtonSet {
		public GameObject play;
		public GameObject achiev;
		public GameObject config;
		public GameObject next;
		public GameObject prev;
		public GameObject startRace;
		public GameObject speed;
		public GameObject acceleration;
		public GameObject nitro;
		public GameObject stability;
		public GameObject buyCar;
		public GameObject levelSelect;
		public GameObject back;
		public GameObject backRace;
		public GameObject home;
		public GameObject nextTrack;
		public GameObject prevTrack;
		public GameObject selectTrack;
		public GameObject controls;
		public GameObject sound;
		public GameObject language;
		public GameObject credits;
		public GameObject closeConfig;
		public GameObject iap;
		public GameObject closeIAP;
		public GameObject rate;
		public GameObject closeRate;
        public GameObject leaderboards;
    }
	
	[System.Serializable]
	public class PanelSet {
		public GameObject start;
		public GameObject main;
		public GameObject options;
		public GameObject buttons;
		public GameObject carprops;
		public GameObject levels;
		public GameObject race;
		public GameObject raceDetails;
		public GameObject config;
		public GameObject iap;
		public GameObject rate;
	}
	
	[System.Serializable]
	public class LabelSet {
		public GameObject speed;
		public GameObject acceleration;
		public GameObject nitro;
		public GameObject stability;
		public UILabel country;
		public UILabel money;
		public UILabel gems;
		public UILabel modeTitle;
		public UILabel modeDesc;
		public UILabel modeCoins;
		public UILabel modeGems;
		public UILabel carBuy;
		public UILabel priceCoins;
		public UILabel priceGems;
		public GameObject credits;
		public GameObject ads;
	}

	[System.Serializable]
	public class TextureSet {
		public UITexture country;
		public UITexture track;
		public UITexture candado;
	}

	[System.Serializable]
	public class ImageSet {
		public Texture buy;
		public Texture buyGris;
		public Texture button;
		public Texture buttonGris;
		public Texture coins;
		public Texture gems;
		public Texture palomita;
		public Texture coinsIcon;
		public Texture on;
		public Texture off;
	}

	[System.Serializable]
	public class LevelInfo{
		public string country;
		public Vector3 angles;
	}

	[System.Serializable]
	public class RaceModeEntry{
		public GameObject mode;
		public string title;
		public string description;
		public Texture gris;
		public Texture green;
		public Texture red;
	}

	[System.Serializable]
	public class TrackProp{
		public string country;
		public Texture icon;
		public List<Texture> icons;
	}
	
	[System.Serializable]
	public class LanguageEntry{
		public string language;
		public Texture icon;
	}
	
	public ButtonSet buttons = new ButtonSet();
	public PanelSet panels = new PanelSet();
	public LabelSet labels = new LabelSet();
	public TextureSet textures = new TextureSet();
	public ImageSet images = new ImageSet();
	public Texture[] tracks;
	public List<TrackProp> trackProps;
	public List<RaceModeEntry> raceModes;
	public List<LevelInfo> levels;
	/// <summary>
	/// Platform that holds the globe or the car. Setup coroutines move it 12 units down, swap its
	/// child, then move it 12 units back up. Update spins it while a car is shown.
	/// </summary>
	public GameObject baseObj;
	/// <summary>
	/// Globe prefab. After instantiation, globusObj points to the child that carries the
	/// SphereCollider. That child's parent is the instantiated root, which is the object the
	/// teardown code destroys.
	/// </summary>
	public GameObject globus;
	/// <summary>
	/// Prefabs are looked up by name, so each prefab name must equal a CarName in
	/// GameManager.Progress.Cars.
	/// </summary>
	public List<GameObject> carObjs;
	/// <summary>
	/// Set true only at the end of CarSetup. Combined with a non-empty currentTrack, it lets Update
	/// spin the base.
	/// </summary>
	bool isStart;
	GameObject carObj;
	GameObject globusObj;
	/// <summary>
	/// Scene object found once in Start. FirstPlay and StartRace write the next race's AI count,
	/// grid size and cars into it before loading a level.
	/// </summary>
	IRDSLevelLoadVariables loadedSettings;
	public string upgradeEffect;
	/// <summary>
	/// Index of the car shown in the garage. It can differ from SelectedCarId while the player
	/// browses. Back resets it, and it becomes the selection only through BuyCar.
	/// </summary>
	int currentCar;
	/// <summary>
	/// Country object picked on the globe. Update pulses it each frame, and tapping it again only
	/// re-centres the globe.
	/// </summary>
	GameObject _currentCountryObj;
	public LayerMask flags;
	public Animation garage;
	public GameObject carLight;
	/// <summary>
	/// Saved in Start and restored in Play and CloseIAP, so the paired -12/+12 MoveAdd offsets
	/// always start from the same height.
	/// </summary>
	Vector3 baseOrgPos;
	string opponentCar;
	public GameObject loader;
	public List<LanguageEntry> languages;
	/// <summary>
	/// Per-mode challenge data for the chosen track, loaded in ShowRaceProps and read by
	/// SetRaceModeDetails. Indexes match the raceModes list.
	/// </summary>
	List<RaceMode> _raceModes;
	/// <summary>
	/// Empty means globe mode: globe taps and drags are active and Init builds the globe. Any other
	/// value is the select button's name, stored by SetTrack, and sends Init to CarSetup.
	/// </summary>
	string currentTrack = string.Empty;
	/// <summary>
	/// Key into a level's TrackProps, built as Country + "_" + level Name, for example
	/// "Japan_Track2".
	/// </summary>
	string trackName;

	static Dictionary<string,int> iv;

	void Awake() {
	}

	void Start() {
		// WaitForSeconds and iTween timings scale with Time.timeScale, so it is set back to 1
		// before any menu coroutine runs.
		Time.timeScale = 1f;
		DataManager.Load();
		// Counts scene starts for the rating prompt. The prompt appears on a start where the value
		// exceeds 5. CloseRate sets the count to -5, so eleven more starts are needed (-5 up to
		// 6). Rate sets it to -9999.
		GameManager.Progress.RateTime ++;
		Localization.language = GameManager.Progress.Language;

		currentCar = GameManager.Progress.SelectedCarId;

		// The scene must contain an IRDSLevelLoadVariables; FirstPlay and StartRace dereference it
		// without a check.
		loadedSettings = FindObjectOfType(typeof(IRDSLevelLoadVariables)) as IRDSLevelLoadVariables;
		panels.main.SetActive(false);
		panels.buttons.SetActive(false);
		panels.options.SetActive(false);
		panels.carprops.SetActive(false);
		panels.levels.SetActive(false);
		panels.race.SetActive(false);
		panels.config.SetActive(false);
		panels.rate.SetActive(false);
		buttons.back.SetActive(false);

		baseOrgPos = baseObj.transform.position;

		buttons.levelSelect.SetActive(false);

		// Handlers are attached once per scene load. next/prev and nextTrack/prevTrack each go to
		// one handler that branches on the button name.
		UIEventListener.Get(buttons.play).onClick += Play;
		UIEventListener.Get(buttons.next).onClick += SelectCar;
		UIEventListener.Get(buttons.prev).onClick += SelectCar;
		UIEventListener.Get(buttons.startRace).onClick += StartRace;
		UIEventListener.Get(buttons.speed).onClick += SpeedUpgrade;
		UIEventListener.Get(buttons.acceleration).onClick += AccelUpgrade;
		UIEventListener.Get(buttons.nitro).onClick += NitroUpgrade;
		UIEventListener.Get(buttons.stability).onClick += StabilityUpgrade;
		UIEventListener.Get(buttons.levelSelect).onClick += SetLevel;
		UIEventListener.Get(buttons.back).onClick += Back;
		UIEventListener.Get(buttons.home).onClick += Home;
		UIEventListener.Get(buttons.backRace).onClick += BackRace;
		UIEventListener.Get(buttons.buyCar).onClick += BuyCar;
		UIEventListener.Get(buttons.nextTrack).onClick += SelectTrack;
		UIEventListener.Get(buttons.prevTrack).onClick += SelectTrack;
		UIEventListener.Get(buttons.selectTrack).onClick += SetTrack;
		UIEventListener.Get(buttons.config).onClick += ShowConfigMenu;
		UIEventListener.Get(buttons.closeConfig).onClick += CloseConfigMenu;
		UIEventListener.Get(buttons.language).onClick += SetLanguage;
		UIEventListener.Get(buttons.credits).onClick += ShowCredits;
		UIEventListener.Get(labels.credits).onClick += CloseCredits;
		UIEventListener.Get(buttons.sound).onClick += SetSFX;
		UIEventListener.Get(buttons.controls).onClick += SetControls;
		UIEventListener.Get(buttons.iap).onClick += ShowIAP;
        UIEventListener.Get(buttons.closeIAP).onClick += CloseIAP;
        UIEventListener.Get(buttons.rate).onClick += Rate;
		UIEventListener.Get(buttons.closeRate).onClick += CloseRate;
        UIEventListener.Get(buttons.leaderboards).onClick += ShowLeaderboards;


        PlayGameServices.authenticate();
        StartCoroutine(SetLeaderboards());

		// Mode buttons start at scale one and hidden. ShowRaceProps reveals them when a track is
		// chosen.
		foreach(RaceModeEntry md in raceModes) {
			UIEventListener.Get(md.mode).onClick += SetRaceMode;
			md.mode.transform.localScale = Vector3.one;
			md.mode.SetActive(false);
		}

		ShowNextPrev();
		// A saved country means the player is coming back from a race, so the start menu is
		// skipped and the globe opens on that country. Home and ShowIAP clear Country so the next
		// start shows the menu.
		if (GameManager.Progress.Country != string.Empty) {
			StartCoroutine(DisplayCountry());
		} else {
			if (GameManager.Progress.RateTime>5) {
				Invoke ("ShowRate" , 1f);
			}
			StartCoroutine(PunchMenu());
		}

	 
    }	
	
    /// <summary>
    /// When an auth token is already held, a silent sign-in is attempted first, then the Play Games
    /// leaderboard UI is opened.
    /// </summary>
    void ShowLeaderboards(GameObject button)
    {
        if (PlayGameServices.getAuthToken() != null && PlayGameServices.getAuthToken() != "")
        {
            PlayGameServices.attemptSilentAuthentication();
        }
        PlayGameServices.showLeaderboards();
    }


    /// <summary>
    /// After an optional silent sign-in and a one-second wait, this submits each of the sixteen
    /// tracks' best time to its leaderboard. Levels[i] is paired with trackNames[i], so Levels must
    /// hold the tracks in this order, four per country. Only the first mode entry's RecordTime is
    /// used. Times are sent in whole milliseconds, truncated: 83.4567 s becomes 83456. A time of
    /// zero or less is skipped.
    /// </summary>
    IEnumerator SetLeaderboards() {
        if (PlayGameServices.getAuthToken() != null && PlayGameServices.getAuthToken() != "")
        {
            PlayGameServices.attemptSilentAuthentication();
        }
        yield return new WaitForSeconds(1f);
		string[] trackNames = {
			"Brazil_Track1", "Brazil_Track2", "Brazil_Track3", "Brazil_Track4",
			"Japan_Track1", "Japan_Track2", "Japan_Track3", "Japan_Track4",
			"Canada_Track1", "Canada_Track2", "Canada_Track3", "Canada_Track4",
			"Arabia_Track1", "Arabia_Track2", "Arabia_Track3", "Arabia_Track4"
		};
		string[] leaderboardIds = {
			"YOUR_LEADERBOARD_ID_1", "YOUR_LEADERBOARD_ID_2", "YOUR_LEADERBOARD_ID_3", "YOUR_LEADERBOARD_ID_4",
			"YOUR_LEADERBOARD_ID_5", "YOUR_LEADERBOARD_ID_6", "YOUR_LEADERBOARD_ID_7", "YOUR_LEADERBOARD_ID_8",
			"YOUR_LEADERBOARD_ID_9", "YOUR_LEADERBOARD_ID_10", "YOUR_LEADERBOARD_ID_11", "YOUR_LEADERBOARD_ID_12",
			"YOUR_LEADERBOARD_ID_13", "YOUR_LEADERBOARD_ID_14", "YOUR_LEADERBOARD_ID_15", "YOUR_LEADERBOARD_ID_16"
		};
		for (int i = 0; i < trackNames.Length; i++) {
			float recordTime = GameManager.Progress.Levels[i].TrackProps[trackNames[i]][0].RecordTime;
			if (recordTime > 0f) {
				PlayGameServices.submitScore(leaderboardIds[i], (long)(recordTime * 1000f));
			}
		}

    }
	
	/// <summary>
	/// Acts only when the globe or car stage exists. StopAllCoroutines keeps a setup coroutine from
	/// re-creating the stage after the objects are destroyed. Country and currentTrack are cleared
	/// so the Init in CloseIAP rebuilds the globe with no country picked.
	/// </summary>
	void ShowIAP(GameObject button) {
		if (carObj == null && globusObj == null) {return;}
		StopAllCoroutines();
		if (carObj!=null) {Destroy(carObj);}
		if (globusObj!=null) {Destroy(globusObj.transform.parent.gameObject);}
		GameManager.Progress.Country = string.Empty;
		currentTrack = string.Empty;
		isStart = false;
		panels.iap.SetActive(true);
		ActiveAnimation.Play(panels.iap.GetComponent<Animation>(),AnimationOrTween.Direction.Forward);
	}
	
	/// <summary>
	/// Sends Init to the store panel's own components, hides the panel, then re-runs this class's
	/// Init. Because currentTrack is empty, that rebuilds the globe.
	/// </summary>
	void CloseIAP(GameObject button) {
		panels.iap.SendMessage("Init",SendMessageOptions.DontRequireReceiver);
		panels.iap.SetActive(false);
		baseObj.transform.position = baseOrgPos;
		Init();
	}
	
	
	
	/// <summary>
	/// The "on" texture stands for button controls, matching ShowConfigMenu. A click while on
	/// switches to Accelerometer and shows off; any other texture switches back to Buttons.
	/// </summary>
	void SetControls(GameObject button) {
		if (button.GetComponent<UITexture>().mainTexture.name=="on") {
			GameManager.Progress.ControlType = ControlTypes.Accelerometer;
			button.GetComponent<UITexture>().mainTexture = images.off;
		} else {
			GameManager.Progress.ControlType = ControlTypes.Buttons;
			button.GetComponent<UITexture>().mainTexture = images.on;
		}
	}
	
	/// <summary>
	/// Flips SfxOnOff according to the texture currently shown. The value is saved when
	/// CloseConfigMenu runs.
	/// </summary>
	void SetSFX(GameObject button) {
		if (button.GetComponent<UITexture>().mainTexture.name=="on") {
			button.GetComponent<UITexture>().mainTexture = images.off;
			GameManager.Progress.SfxOnOff = false;
		} else {
			button.GetComponent<UITexture>().mainTexture = images.on;
			GameManager.Progress.SfxOnOff = true;
		}
	}
	
	/// <summary>
	/// Syncs the three toggles with saved progress before the panel opens. If no LanguageEntry
	/// matches the current language, the language icon is left unchanged. Credits start hidden and
	/// their button group visible.
	/// </summary>
	void ShowConfigMenu(GameObject button) {
		foreach(LanguageEntry ln in languages) {
			if (ln.language == GameManager.Progress.Language) {
				buttons.language.GetComponent<UITexture>().mainTexture = ln.icon;
				break;
			}
		}
		if (GameManager.Progress.SfxOnOff) {
			buttons.sound.GetComponent<UITexture>().mainTexture = images.on;
		} else {
			buttons.sound.GetComponent<UITexture>().mainTexture = images.off;
		}
		if (GameManager.Progress.ControlType == ControlTypes.Buttons) {
			buttons.controls.GetComponent<UITexture>().mainTexture = images.on;
		} else {
			buttons.controls.GetComponent<UITexture>().mainTexture = images.off;
		}
		labels.credits.SetActive(false);
		panels.start.SetActive(false);
		buttons.credits.transform.parent.gameObject.SetActive(true);
		panels.config.SetActive(true);
		ActiveAnimation.Play(panels.config.GetComponent<Animation>(),AnimationOrTween.Direction.Forward);
	}
	
	/// <summary>
	/// Called through Invoke one second after Start, when the start menu is shown and RateTime
	/// exceeds 5.
	/// </summary>
	void ShowRate() {
		panels.start.SetActive(false);
		panels.rate.SetActive(true);
		ActiveAnimation.Play(panels.rate.GetComponent<Animation>(),AnimationOrTween.Direction.Forward);
	}
	/// <summary>
	/// Only a positive RateTime is reset to -5, so a negative count is kept. Saving here persists
	/// the new count.
	/// </summary>
	void CloseRate(GameObject button) {
		panels.start.SetActive(true);
		panels.rate.SetActive(false);
		if (GameManager.Progress.RateTime>0) {
			GameManager.Progress.RateTime = -5;
		}
		DataManager.Save();
	}
	/// <summary>
	/// Opens the store listing. SendMessage runs the close button's OnClick immediately, so
	/// CloseRate sets -5 and saves first; the -9999 is assigned afterwards and is written by the
	/// next DataManager.Save.
	/// </summary>
	void Rate(GameObject button) {
		Application.OpenURL("market://details?id=YOUR_APP_PACKAGE");
		buttons.closeRate.SendMessage("OnClick");
		GameManager.Progress.RateTime = -9999;
	}
	
	/// <summary>
	/// Saving here persists language, sound and control choices made in the config panel.
	/// </summary>
	void CloseConfigMenu(GameObject button) {
		panels.start.SetActive(true);
		panels.config.SetActive(false);
		DataManager.Save();
	}
	
	/// <summary>
	/// Hides the button group that holds the credits button and shows the credits text. A click on
	/// that text runs CloseCredits.
	/// </summary>
	void ShowCredits(GameObject button) {
		labels.credits.SetActive(true);
		button.transform.parent.gameObject.SetActive(false);
	}
	
	void CloseCredits(GameObject button) {
		labels.credits.SetActive(false);
		buttons.credits.transform.parent.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Advances to the next language in the list and wraps after the last one. With three entries
	/// and the current language at index 2, index 0 is chosen. If the current language is not in
	/// the list, nothing changes.
	/// </summary>
	void SetLanguage(GameObject button) {
		for (int i = 0; i < languages.Count; i++) {
			if (GameManager.Progress.Language == languages[i].language) {
				if (i < languages.Count-1) {
					GameManager.Progress.Language = languages[i+1].language;
					buttons.language.GetComponent<UITexture>().mainTexture = languages[i+1].icon;
				} else {
					GameManager.Progress.Language = languages[0].language;
					buttons.language.GetComponent<UITexture>().mainTexture = languages[0].icon;
				}
				Localization.language = GameManager.Progress.Language;
				break;
			}
		}
	}
	
	/// <summary>
	/// Reveals the start menu buttons in sequence: play pulses at once, achievements 0.5 s later,
	/// config 0.5 s after that.
	/// </summary>
	IEnumerator PunchMenu() {
		panels.start.SetActive(true);
		buttons.achiev.SetActive(false);
		buttons.config.SetActive(false);
		iTween.PunchScale(buttons.play,new Vector3(1.1f, 1.1f, 1f), 1f);
		yield return new WaitForSeconds(0.5f);
		buttons.achiev.SetActive(true);
		iTween.PunchScale(buttons.achiev,new Vector3(1.1f, 1.1f, 1f), 1f);
		yield return new WaitForSeconds(0.5f);
		buttons.config.SetActive(true);
		iTween.PunchScale(buttons.config,new Vector3(1.1f, 1.1f, 1f), 1f);	
	}	
	
	
	/// <summary>
	/// Hides prev at index 0 and next at the last index of Cars, so SelectCar can only step within
	/// the list.
	/// </summary>
	void ShowNextPrev() {
		if (currentCar == 0) {
			buttons.prev.SetActive(false);
		} else {
			buttons.prev.SetActive(true);
		}
		if (GameManager.Progress.Cars.Count-1 == currentCar) {
			buttons.next.SetActive(false);
		} else {
			buttons.next.SetActive(true);
		}
	}
	
	void Update() {
		// In the main panel, Escape behaves like a Home click and plays its animation; anywhere
		// else it quits. The early return skips the rest of the frame.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if (panels.main.activeSelf) {
				buttons.home.SendMessage("OnClick");
				buttons.home.GetComponent<UIPlayAnimation>().Play(true);
			} else {
				Application.Quit();
			}
			return;
		}
        if (!string.IsNullOrEmpty(GameManager.Progress.Country)) {
            labels.ads.SetActive(true);
		} else {
			labels.ads.SetActive(false);
		}
		// Applied on every frame, so panels that a pending Invoke or earlier call turns on stay
		// hidden while the store is open. StopAllCoroutines does not cancel Invoke calls.
		if (panels.iap.activeSelf) {
			panels.carprops.SetActive(false);
			panels.levels.SetActive(false);
			panels.race.SetActive(false);
			panels.options.SetActive(false);
			panels.buttons.SetActive(false);
		}
		// Refreshed every frame, so purchases and upgrades show without explicit label updates.
		labels.money.text = string.Empty + GameManager.Progress.Money;
		labels.gems.text = string.Empty + GameManager.Progress.Gems;
		
		// The race can only start while the car on display is the selected one.
		if (GameManager.Progress.SelectedCarId == currentCar) {
			buttons.startRace.SetActive(true);
		} else {
			buttons.startRace.SetActive(false);
		}			
				
		// Turns the base at 5 degrees per second while a car is shown.
		if (currentTrack != string.Empty && isStart) {
			baseObj.transform.Rotate(Vector3.up * Time.deltaTime * 5);
		}
		
		if (Input.GetKeyDown(KeyCode.A) && globusObj != null) {
			iTween.RotateTo(globusObj, new Vector3(0f, globusObj.transform.eulerAngles.y, 0f), 1f);
		}
		
		// Country picking works only in globe mode. The ray reaches 100 units and hits only layers
		// in flags. A tap on the already chosen country re-centres the globe. A tap on another
		// country closes the track panels and selects it.
		if (currentTrack == string.Empty && Input.GetMouseButtonDown(0)) {
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray,out hit, 100f, flags.value)) {
				AudioManager.Play2D("CountrySelect");
				if (_currentCountryObj == hit.collider.gameObject) {
					ResetRotationGlobus(hit.collider.transform);
					return;
				} else {
					panels.options.SetActive(false);
					panels.levels.SetActive(false);
					SelectCountry(hit.collider.transform);
				}
			}
		}
		
		// The punch is requested every frame for as long as a country is selected.
		if (_currentCountryObj) {
			iTween.PunchScale(_currentCountryObj,new Vector3(1.1f, 1.1f, 1f), 1f);
		}
	}		
	
	/// <summary>
	/// Rotates the globe back to the stored angles of the tapped country. A name not found in
	/// levels leaves the globe where it is.
	/// </summary>
	void ResetRotationGlobus(Transform target) {
		for (int i = 0; i < levels.Count; i++) {
			if (levels[i].country == target.name) {
				iTween.RotateTo(globusObj,levels[i].angles,1f);
				break;
			}
		}
	}
	
	/// <summary>
	/// The tapped object's name must appear both in levels and in Progress.Countries. CountryId is
	/// the Levels index of the country's first track, and SelectedTrackId is set to it so track
	/// browsing starts there. ShowCountryProps is invoked after one second, the length of the globe
	/// rotation.
	/// </summary>
	void SelectCountry(Transform target) {
		for (int i = 0; i < levels.Count; i++) {
			if (levels[i].country == target.name) {
				_currentCountryObj = target.gameObject;
				GameManager.Progress.Country = target.gameObject.name;
				for (int j = 0; j < GameManager.Progress.Countries.Count; j++) {
					if (GameManager.Progress.Countries[j].Name == GameManager.Progress.Country) {
						GameManager.Progress.CountryId = GameManager.Progress.Countries[j].Id;
						GameManager.Progress.SelectedTrackId = GameManager.Progress.CountryId;
						break;
					}
				}
				iTween.RotateTo(globusObj,levels[i].angles,1f);
				if (!panels.options.activeSelf) {
					panels.options.SetActive(true);
					ActiveAnimation.Play(panels.options.GetComponent<Animation>(),AnimationOrTween.Direction.Forward);
				}
				Invoke("ShowCountryProps",1f);
				break;
			}
		}
	}
	
	void ShowCountryProps() {
		panels.levels.SetActive(true);
		labels.country.text = GameManager.Progress.Country;
		ShowTracks();
	}
	
	/// <summary>
	/// Lock state comes from the selected level. The icon index is relative to the country: with
	/// CountryId 4 and SelectedTrackId 6, icons[2] is shown.
	/// </summary>
	void ShowTracks() {
		if (GameManager.Progress.Levels[GameManager.Progress.SelectedTrackId].LevelUnlock) {
			textures.candado.gameObject.SetActive(false);
			buttons.selectTrack.SetActive(true);
		} else {
			textures.candado.gameObject.SetActive(true);
			buttons.selectTrack.SetActive(false);
		}
		foreach(TrackProp trk in trackProps) {
			if (trk.country == GameManager.Progress.Country) {
				textures.country.mainTexture = trk.icon;
				textures.track.mainTexture = trk.icons[GameManager.Progress.SelectedTrackId - GameManager.Progress.CountryId];
				break;
			}
		}
	}
	
	/// <summary>
	/// Fills the details panel, then stores the mode. Unknown names fall back to Race. All mode
	/// buttons scale back to one and the pressed button shrinks to 0.9 as the selection marker. The
	/// levelSelect confirm button then appears.
	/// </summary>
	void SetRaceMode(GameObject button) {
		SetRaceModeDetails(button.name);
		switch(button.name) {
			case "Race":
				GameManager.Progress.RaceMode = RaceModes.Race;
				break;
			case "Obstacles":
				GameManager.Progress.RaceMode = RaceModes.Obstacles;
				break;
			case "Coins":
				GameManager.Progress.RaceMode = RaceModes.Coins;
				break;
			case "OneVsOne":
				GameManager.Progress.RaceMode = RaceModes.OneVsOne;
				break;
			default: 
				GameManager.Progress.RaceMode = RaceModes.Race;
				break;
		}
		foreach(RaceModeEntry md in raceModes) {
			iTween.ScaleTo(md.mode, new Vector3(1f, 1f, 1f), 1f);
		}
		buttons.levelSelect.SetActive(true);
		iTween.ScaleTo(button, new Vector3(0.9f, 0.9f, 0.9f), 1f);
	}
	
	/// <summary>
	/// Cars are treated in groups of five. The opponent is the next car, unless the selected id is
	/// the last of its group, in which case it is the previous car. Id 7 gives 8; id 9 gives 8; id
	/// 0 gives 1. The chosen id is stored in OpponentCarId and its name is returned.
	/// </summary>
	string GetOpponentCar() {
		if ((GameManager.Progress.SelectedCarId + 1) % 5 == 0 || GameManager.Progress.SelectedCarId == 24) {
			GameManager.Progress.OpponentCarId = GameManager.Progress.SelectedCarId - 1;
		} else {
			GameManager.Progress.OpponentCarId = GameManager.Progress.SelectedCarId + 1;
		}
		return GameManager.Progress.Cars[GameManager.Progress.OpponentCarId].CarName;
	}
	
	/// <summary>
	/// Relies on _raceModes having been loaded by ShowRaceProps for the current track, with the
	/// same order as raceModes. A completed challenge replaces the gem count with the palomita
	/// texture.
	/// </summary>
	void SetRaceModeDetails(string _raceMode) {
		for (int i = 0; i < raceModes.Count; i++) {
			if (raceModes[i].mode.name == _raceMode) {
				panels.raceDetails.SetActive(true);
				labels.modeTitle.text = Localization.Get(raceModes[i].title);
				labels.modeDesc.text = Localization.Get(raceModes[i].title+"_Desc");
				labels.modeCoins.text = _raceModes[i].Coins + string.Empty;
				if (_raceModes[i].ChallengeComplete) {
					labels.modeGems.text = string.Empty;
					labels.modeGems.GetComponentInParent<UITexture>().mainTexture = images.palomita;
				} else {
					labels.modeGems.text = _raceModes[i].Gems + string.Empty;
					labels.modeGems.GetComponentInParent<UITexture>().mainTexture = images.gems;
				}
			}
		}
	}
	
	/// <summary>
	/// Steps within the country's four tracks and wraps around. With CountryId 4, Next from 7 gives
	/// 8, which wraps to 4; Prev from 4 gives 3, which wraps to 7.
	/// </summary>
	void SelectTrack(GameObject button) {
		if (button.name == "Next") {
			GameManager.Progress.SelectedTrackId ++;
		} else {
			GameManager.Progress.SelectedTrackId --;
		}
		if (GameManager.Progress.SelectedTrackId > GameManager.Progress.CountryId + 3) {
			GameManager.Progress.SelectedTrackId = GameManager.Progress.CountryId;
		} else if (GameManager.Progress.SelectedTrackId < GameManager.Progress.CountryId) {
			GameManager.Progress.SelectedTrackId = GameManager.Progress.CountryId + 3;
		}
		Debug.Log(GameManager.Progress.SelectedTrackId);
		ShowTracks();
	}
	
	/// <summary>
	/// Works only while the options panel is shown. Storing the button name in currentTrack
	/// switches Update out of globe picking and makes Init build the car stage later.
	/// </summary>
	void SetTrack(GameObject button) {
		if (panels.options.activeSelf) {
			panels.levels.SetActive(false);
			ActiveAnimation.Play(panels.options.GetComponent<Animation>(),AnimationOrTween.Direction.Reverse);
			currentTrack = button.name;
			StartCoroutine(ShowRaceProps());
		}
	}
	
	/// <summary>
	/// Closes and reopens the options panel, then shows the race panel 1.5 s after the click. Each
	/// mode button gets a texture and a collider state from its challenge data. Locked modes are
	/// grey and cannot be clicked. Unlocked modes are red, or green once complete. Buttons appear
	/// one by one 0.2 s apart. backRace stays hidden until all of them are shown.
	/// </summary>
	IEnumerator ShowRaceProps() {
		buttons.backRace.SetActive(false);
		buttons.levelSelect.SetActive(false);
		panels.raceDetails.SetActive(false);
		for (int i = 0; i < raceModes.Count; i++) {
			raceModes[i].mode.transform.localScale = Vector3.one;
		}
		yield return new WaitForSeconds(0.5f);
		ActiveAnimation.Play(panels.options.GetComponent<Animation>(),AnimationOrTween.Direction.Forward);
		yield return new WaitForSeconds(1f);
		panels.race.SetActive(true);
		trackName = GameManager.Progress.Country + "_" + GameManager.Progress.Levels[GameManager.Progress.SelectedTrackId].Name;
		_raceModes = GameManager.Progress.Levels[GameManager.Progress.SelectedTrackId].TrackProps[trackName];

		for (int i = 0; i < raceModes.Count; i ++) {
			raceModes[i].mode.SetActive(false);
		}

		for (int i = 0; i < raceModes.Count; i ++) {
			if (GameManager.Progress.Levels[GameManager.Progress.SelectedTrackId].TrackProps[trackName][i].ChallengeUnlock) {
				if (GameManager.Progress.Levels[GameManager.Progress.SelectedTrackId].TrackProps[trackName][i].ChallengeComplete) {
					raceModes[i].mode.GetComponent<UITexture>().mainTexture = raceModes[i].green;
					raceModes[i].mode.GetComponent<BoxCollider>().enabled = true;
				} else {
					raceModes[i].mode.GetComponent<UITexture>().mainTexture = raceModes[i].red;
					raceModes[i].mode.GetComponent<BoxCollider>().enabled = true;
				}
			} else {
				raceModes[i].mode.GetComponent<UITexture>().mainTexture = raceModes[i].gris;
				raceModes[i].mode.GetComponent<BoxCollider>().enabled = false;
			}
			raceModes[i].mode.SetActive(true);
			AudioManager.Play2D("Fly");
			iTween.PunchScale(raceModes[i].mode,new Vector3(1.01f,1.01f,1f),0.5f);
			yield return new WaitForSeconds(0.2f);
		}
		buttons.backRace.SetActive(true);
	}
	
	/// <summary>
	/// Confirms the chosen mode. Because currentTrack is set, Init goes to CarSetup and the car
	/// stage replaces the globe.
	/// </summary>
	void SetLevel(GameObject button) {
		ActiveAnimation.Play(panels.options.GetComponent<Animation>(),AnimationOrTween.Direction.Reverse);
		panels.levels.SetActive(false);
		panels.race.SetActive(false);
		Init();
	}	
	
	/// <summary>
	/// On the first play the tutorial race loads at once. Otherwise the base returns to its saved
	/// height, the camera zooms in over about a second, and Init runs after one second, once the
	/// zoom ends.
	/// </summary>
	void Play(GameObject button) {
		if (GameManager.Progress.FirstPlay) {
			AudioManager.Play2D("StartRace");
			FirstPlay(null);
			return;
		}
		baseObj.transform.position = baseOrgPos;
		AudioManager.Play2D("GarageEnter");
		StartCoroutine(CameraFieldView(1));
		Invoke("Init",1f);
		panels.start.SetActive(false);
	}
	
	/// <summary>
	/// Configures a solo tutorial race with a fixed car and folder. Saving the country as Brazil
	/// with CountryId 0 means the next garage start opens the globe on that country.
	/// </summary>
	void FirstPlay(GameObject button) {
		GameManager.Progress.RaceMode = RaceModes.Tutorial;
		loadedSettings.numberOfAiCars = 0;
		loadedSettings.gridPosNumber = 0;
		loadedSettings.selectedCar = "Mustang";
		loadedSettings.carsFolders[0] = "Cars/Sport";
		
		GameManager.Progress.CountryId = 0;
		GameManager.Progress.Country = "Brazil";
		
		DataManager.Save();
		StartCoroutine(LoadLevel("Brazil_Track1"));
	}
	
	/// <summary>
	/// Hides the whole menu UI root, shows the loader, and waits one second before the asynchronous
	/// scene load begins.
	/// </summary>
	IEnumerator LoadLevel(string levelName) {
		panels.start.transform.parent.gameObject.SetActive(false);
		loader.SetActive(true);
		yield return new WaitForSeconds(1f);
		AsyncOperation async = Application.LoadLevelAsync(levelName);
		yield return async;
		Debug.Log("Loading complete");
	}	
	
	/// <summary>
	/// Full teardown back to the start menu. Coroutines are stopped first so none re-creates the
	/// stage. The globe is destroyed through its root parent. Clearing Country makes the next scene
	/// start show the menu. CameraFieldView(-1) shows the start panel when the zoom out ends.
	/// </summary>
	void Home(GameObject button) {
		button = null;
		StopAllCoroutines();
		CancelInvoke();
		AudioManager.Play2D("GarageOut");
		if (globusObj != null) {
			Destroy(globusObj.transform.parent.gameObject);
			globusObj = null;
		}
		if (carObj != null) {
			Destroy(carObj);
			carObj = null;
		}
		_currentCountryObj = null;
		GameManager.Progress.Country = string.Empty;
		currentTrack = string.Empty;
		isStart = false;
		panels.main.SetActive(false);
		panels.buttons.SetActive(false);
		panels.options.SetActive(false);
		panels.carprops.SetActive(false);
		panels.levels.SetActive(false);
		panels.race.SetActive(false);
		panels.iap.SetActive(false);
		StartCoroutine(CameraFieldView(-1));

	}
	
	/// <summary>
	/// Leaves the car stage. Resetting currentCar drops any car that was browsed but not selected,
	/// and clearing currentTrack makes Init rebuild the globe.
	/// </summary>
	void Back(GameObject button) {
		isStart = false;
		currentCar = GameManager.Progress.SelectedCarId;
		ShowNextPrev();
		currentTrack = string.Empty;
		panels.buttons.SetActive(false);
		panels.options.SetActive(false);
		panels.carprops.SetActive(false);
		panels.levels.SetActive(false);
		buttons.back.SetActive(false);
		Init();
	}
	
	/// <summary>
	/// Returns from the mode list to the track list. The options panel is turned off and then on
	/// again so its opening animation replays. The track panel appears after one second.
	/// </summary>
	void BackRace(GameObject button) {
		isStart = false;
		currentTrack = string.Empty;
		panels.raceDetails.SetActive(false);
		panels.race.SetActive(false);
		panels.options.SetActive(false);
		if (!panels.options.activeSelf) {
			panels.options.SetActive(true);
			ActiveAnimation.Play(panels.options.GetComponent<Animation>(),AnimationOrTween.Direction.Forward);
		}
		Invoke("ShowCountryProps",1f);
	}
	
	/// <summary>
	/// Runs for about one second of frames. For dir &gt; 0 the first half eases toward a field of
	/// view of 32 and the second half toward 43; other values of dir ease toward 32 the whole time.
	/// At 60 fps the second-half factor is about 0.167, and SmoothStep turns that into a move of
	/// roughly 7% of the remaining gap each frame. At the end the main or start panel is shown.
	/// </summary>
	IEnumerator CameraFieldView(int dir) {
		float t = 0.0f;
		while (t < 1.0f) {
			if (dir > 0 && t > 0.5f) {
				Camera.main.fieldOfView = 	Mathf.SmoothStep(	Camera.main.fieldOfView, 43, Time.deltaTime * 10.0f);
			} else {
				Camera.main.fieldOfView = 	Mathf.SmoothStep(	Camera.main.fieldOfView, 32, Time.deltaTime * 8.0f);
			}			
			t += Time.deltaTime;
			yield return null;
		}
		if (dir == 1) {
			panels.main.SetActive(true);
		} else {
			panels.start.SetActive(true);
		}
	}
	
	/// <summary>
	/// Single entry point for rebuilding the stage. currentTrack decides between the globe and the
	/// car.
	/// </summary>
	void Init() {
		if (currentTrack == string.Empty) {
			StartCoroutine(GlobusSetup());	
		} else {
			StartCoroutine(CarSetup());	
		}
	}
	
	/// <summary>
	/// Drag callback. In globe mode a drag on the globe rotates it around world x and y. Otherwise
	/// a drag on the car turns it around y only. Each unit of drag is five degrees: DeltaMove.x = 2
	/// turns by -10 degrees.
	/// </summary>
	void OnDrag(DragGesture gesture) {
		if (currentTrack == string.Empty && globusObj != null && gesture.Selection == globusObj) {
			Hashtable	hash = new Hashtable();
				hash.Add("x",	gesture.DeltaMove.y * 5);
				hash.Add( "y",	gesture.DeltaMove.x * -5);
				hash.Add("time",1f);
				hash.Add("space",			Space.World);
			iTween.RotateAdd(globusObj,	hash);
			
		} else if (carObj != null && gesture.Selection == carObj) {
			iTween.RotateAdd(carObj,new Vector3(0f,gesture.DeltaMove.x * -5, 0f),1f);
		}
	}
	
	/// <summary>
	/// Sets grid size and AI count by mode: three AI opponents for Race, none for Obstacles, and
	/// one AI with a car from GetOpponentCar for Coins and OneVsOne. The player's car and its
	/// "Cars/" folder come from the selected car. Progress is saved before the scene named
	/// Country_LevelName loads.
	/// </summary>
	void StartRace(GameObject button) {
		switch (GameManager.Progress.RaceMode) {
			case RaceModes.Race:
				loadedSettings.numberOfAiCars			= 3;
				loadedSettings.gridPosNumber			= 3;
				loadedSettings.assignCarsToAIDrivers	= false;
			break;
			case RaceModes.Obstacles:
				loadedSettings.numberOfAiCars			= 0;
				loadedSettings.gridPosNumber			= 0;
			break;
			case RaceModes.Coins:
				GameManager.Progress.CoinsMultiplier			= 1;
				loadedSettings.numberOfAiCars			= 1;
				loadedSettings.gridPosNumber			= 1;
				loadedSettings.assignCarsToAIDrivers	= true;
				loadedSettings.carsDrivers[0].car 		= GetOpponentCar();
			break;
			case RaceModes.OneVsOne:
				loadedSettings.numberOfAiCars			= 1;
				loadedSettings.gridPosNumber			= 1;
				loadedSettings.assignCarsToAIDrivers	= true;
				loadedSettings.carsDrivers[0].car 		= GetOpponentCar();
			break;
		}
		loadedSettings.selectedCar = GameManager.Progress.Cars[GameManager.Progress.SelectedCarId].CarName;
		loadedSettings.carsFolders[0] = "Cars/"+GameManager.Progress.Cars[GameManager.Progress.SelectedCarId].CarType;
		DataManager.Save();
		StartCoroutine(LoadLevel(GameManager.Progress.Country + "_" + GameManager.Progress.Levels[GameManager.Progress.SelectedTrackId].Name));
	}
	
	/// <summary>
	/// The button name chooses the direction. ShowNextPrev keeps currentCar inside the Cars list.
	/// The car light is off for locked cars. The model is rebuilt and the arrows refreshed.
	/// </summary>
	void SelectCar(GameObject button) {
		if (button.name == "Next") {
			currentCar ++;
		} else if (button.name == "Prev") {
			currentCar --;
		}
		if (GameManager.Progress.Cars[currentCar].CarState == CarState.Locked) {
			carLight.SetActive(false);
		} else {
			carLight.SetActive(true);
		}
		StartCoroutine(CarSetup());
		ShowNextPrev();
	}
	
	/// <summary>
	/// Lowers the base 12 units over one second, destroys any car, then places a new globe 4.5
	/// units above the base. Locked countries are hidden before the base rises again. The globe
	/// then turns a full 360 degrees.
	/// </summary>
	IEnumerator GlobusSetup() {
		panels.options.SetActive(false);
		panels.carprops.SetActive(false);
		float timer = 1f;
		panels.buttons.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		iTween.MoveAdd(baseObj,new Vector3(0f,-12f,0f),timer);
		yield return new WaitForSeconds(timer);
		if (carObj!=null) {
			Destroy(carObj); 		
			carObj = null;
		}
		globusObj = Instantiate(globus,baseObj.transform.position,Quaternion.identity) as GameObject;
		globusObj.transform.parent = baseObj.transform;
		globusObj.transform.localPosition = new Vector3(0f,4.5f,0f);
		globusObj = globusObj.GetComponentInChildren<SphereCollider>().gameObject;
		InitCountries(); 
		AudioManager.Play2D("BaseUp");
		iTween.MoveAdd(baseObj,new Vector3(0f,12f,0f),timer);
		yield return new WaitForSeconds(timer);
		iTween.RotateAdd(globusObj,new Vector3(0f, 360f, 0f), timer);
	}
		
	/// <summary>
	/// Rebuilds the globe scene directly when returning from a race. The field of view is set to 43
	/// without the zoom. The garage idle clip starts at time 1000 instead of at its beginning. The
	/// globe turns to the saved country, and that country's object is found by name to become the
	/// selected one.
	/// </summary>
	IEnumerator DisplayCountry() {
		panels.start.SetActive(false);
		garage.enabled = true;
		garage["idle"].time = 1000;
		garage.Play();
		Camera.main.fieldOfView = 43;
		globusObj = Instantiate(globus,baseObj.transform.position,Quaternion.identity) as GameObject;
		globusObj.transform.parent = baseObj.transform;
		globusObj.transform.localPosition = new Vector3(0f,4.5f,0f);
		globusObj = globusObj.GetComponentInChildren<SphereCollider>().gameObject;
		InitCountries(); 
		yield return new WaitForSeconds(0.5f);
		for (int i = 0; i < levels.Count; i++) {
			if (levels[i].country == GameManager.Progress.Country) {
				iTween.RotateTo(globusObj,levels[i].angles,1f);
				_currentCountryObj = globusObj.transform.Find(GameManager.Progress.Country).gameObject;
				if (!panels.options.activeSelf) {
					panels.options.SetActive(true);
					ActiveAnimation.Play(panels.options.GetComponent<Animation>(),AnimationOrTween.Direction.Forward);
				}
				Invoke("ShowCountryProps",1f);
				break;
			}
		}
		panels.main.SetActive(true);
	}
	
	/// <summary>
	/// Deactivates every locked country so the raycast cannot pick it. Transform.Find with a plain
	/// name searches direct children only, so each country name must be a direct child of the
	/// collider object.
	/// </summary>
	void InitCountries() {
		for (int i = 0; i < GameManager.Progress.Countries.Count; i++) {
			if (!GameManager.Progress.Countries[i].CountryUnlock) {
				globusObj.transform.Find(GameManager.Progress.Countries[i].Name).gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// When coming from the globe, panels are hidden, the globe root is destroyed, the base drops,
	/// the car is swapped in and the base rises. Car props appear one second after the car's punch.
	/// When browsing cars the globe is already gone, so the swap and props happen at once. Both
	/// paths open the options panel and set isStart.
	/// </summary>
	IEnumerator CarSetup() {
		float timer = 1f;
		if (globusObj!=null) {
			panels.carprops.SetActive(false);
			panels.buttons.SetActive(false);
			yield return new WaitForSeconds(0.1f);
			panels.options.SetActive(false);
			Destroy(globusObj.transform.parent.gameObject);
			globusObj = null;
			iTween.MoveAdd(baseObj,new Vector3(0f,-12f,0f),timer);
			yield return new WaitForSeconds(timer);
			Destroy(carObj);
			carObj = InstantiateCar();
			carObj.transform.parent = baseObj.transform;
			carObj.transform.localEulerAngles += new Vector3(0f,180f,0f);
			AudioManager.Play2D("BaseUp");
			iTween.MoveAdd(baseObj,new Vector3(0f,12f,0f),timer);
			yield return new WaitForSeconds(timer);
			iTween.PunchPosition(carObj,new Vector3(0f,2f,0f),timer);
			Invoke("ShowCarProps",1f);
		} else {
			Destroy(carObj);
			carObj = InstantiateCar();
			carObj.transform.parent = baseObj.transform;
			carObj.transform.localEulerAngles += new Vector3(0f,180f,0f);
			iTween.PunchPosition(carObj,new Vector3(0f,2f,0f),timer);
			ShowCarProps();
		}
		if (!panels.options.activeSelf) {
			panels.options.SetActive(true);
			ActiveAnimation.Play(panels.options.GetComponent<Animation>(),AnimationOrTween.Direction.Forward);
		}
		isStart = true;
	}
	
	/// <summary>
	/// Returns a new instance of the prefab whose name matches the shown car's CarName, or null if
	/// no prefab matches.
	/// </summary>
	GameObject InstantiateCar() {
		for (int i = 0; i < carObjs.Count; i++) {
			if (carObjs[i].name == GameManager.Progress.Cars[currentCar].CarName) {
				return Instantiate(carObjs[i],baseObj.transform.position,Quaternion.identity) as GameObject;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Sets the purchase button for one of four states: selected, owned, buyable with coins, or
	/// locked. A locked car with index 20 or above is offered for gems under "Buy". Below 20 it
	/// reads "Locked" when gems are short and "Early Unlock" otherwise. For example, car 12 with
	/// UnlockPrice 30 and 25 gems shows "Locked" and a grey button with its collider off.
	/// </summary>
	void ShowCarStatus () {
		if (currentCar == GameManager.Progress.SelectedCarId) {
			labels.carBuy.text = Localization.Get("Selected");
			labels.priceCoins.transform.parent.gameObject.SetActive(false);
			labels.priceGems.transform.parent.gameObject.SetActive(false);
			buttons.buyCar.SetActive(false);
		} else if (GameManager.Progress.Cars[currentCar].CarState == CarState.Purchased) {
			labels.priceCoins.transform.parent.gameObject.SetActive(false);
			labels.priceGems.transform.parent.gameObject.SetActive(false);
			labels.carBuy.text = Localization.Get("Owned");
			buttons.buyCar.SetActive(true);
			buttons.buyCar.GetComponent<BoxCollider>().enabled = true;
			buttons.buyCar.GetComponent<UITexture>().mainTexture = images.button;
		} else if (GameManager.Progress.Cars[currentCar].CarState == CarState.Unlocked) {
			labels.priceCoins.transform.parent.gameObject.SetActive(true);
			labels.priceGems.transform.parent.gameObject.SetActive(false);
			labels.priceCoins.text = string.Empty + GameManager.Progress.Cars[currentCar].Price;
			labels.carBuy.text = Localization.Get("Buy");
			buttons.buyCar.SetActive(true);
			if (GameManager.Progress.Cars[currentCar].Price > GameManager.Progress.Money) {
				buttons.buyCar.GetComponent<BoxCollider>().enabled = false;
				buttons.buyCar.GetComponent<UITexture>().mainTexture = images.buttonGris;
			} else {
				buttons.buyCar.GetComponent<BoxCollider>().enabled = true;
				buttons.buyCar.GetComponent<UITexture>().mainTexture = images.button;
			}
		} else {
			labels.priceCoins.transform.parent.gameObject.SetActive(false);
			buttons.buyCar.SetActive(true);
			if (currentCar >= 20) {
				if (GameManager.Progress.Cars[currentCar].UnlockPrice > GameManager.Progress.Gems) {
					buttons.buyCar.GetComponent<BoxCollider>().enabled = false;
					buttons.buyCar.GetComponent<UITexture>().mainTexture = images.buttonGris;
				} else {
					buttons.buyCar.GetComponent<BoxCollider>().enabled = true;
					buttons.buyCar.GetComponent<UITexture>().mainTexture = images.button;
				}
				labels.carBuy.text = Localization.Get("Buy");
				labels.priceGems.transform.parent.gameObject.SetActive(true);
				labels.priceGems.text = string.Empty + GameManager.Progress.Cars[currentCar].UnlockPrice;
			} else if (GameManager.Progress.Cars[currentCar].UnlockPrice > GameManager.Progress.Gems) {
				buttons.buyCar.GetComponent<BoxCollider>().enabled = false;
				buttons.buyCar.GetComponent<UITexture>().mainTexture = images.buttonGris;
				labels.carBuy.text = Localization.Get("Locked");
				labels.priceGems.transform.parent.gameObject.SetActive(true);
				labels.priceGems.text = string.Empty + GameManager.Progress.Cars[currentCar].UnlockPrice;
			} else {
				buttons.buyCar.GetComponent<BoxCollider>().enabled = true;
				buttons.buyCar.GetComponent<UITexture>().mainTexture = images.button;
				labels.carBuy.text = Localization.Get("Early Unlock");
				labels.priceGems.transform.parent.gameObject.SetActive(true);
				labels.priceGems.text = string.Empty + GameManager.Progress.Cars[currentCar].UnlockPrice;
			}
		}
	}
	
	/// <summary>
	/// An owned car is simply selected. Otherwise, while the buy label is active, a locked car is
	/// bought with gems and an unlocked car with coins. The price is checked here again, not only
	/// by the disabled collider. Each success saves and plays the effect. Props are always redrawn
	/// afterwards.
	/// </summary>
	void BuyCar(GameObject button) {
		if (GameManager.Progress.Cars[currentCar].CarState == CarState.Purchased) {
			GameManager.Progress.SelectedCarId = currentCar;
			DataManager.Save();
			labels.carBuy.text = Localization.Get("Selected");
			CarUpgradeEffect();
			
		} else if (labels.carBuy.gameObject.activeSelf) {
			if (GameManager.Progress.Cars[currentCar].CarState == CarState.Locked && GameManager.Progress.Cars[currentCar].UnlockPrice <= GameManager.Progress.Gems) {
				GameManager.Progress.Cars[currentCar].CarState = CarState.Purchased;
				GameManager.Progress.SelectedCarId = currentCar;
				GameManager.Progress.Gems -= GameManager.Progress.Cars[currentCar].UnlockPrice;
				DataManager.Save();
				carLight.SetActive(true);
				labels.carBuy.text = Localization.Get("Selected");
				CarUpgradeEffect();
			} else if (GameManager.Progress.Cars[currentCar].CarState == CarState.Unlocked && GameManager.Progress.Cars[currentCar].Price <= GameManager.Progress.Money) {
				GameManager.Progress.Cars[currentCar].CarState = CarState.Purchased;
				GameManager.Progress.SelectedCarId = currentCar;
				GameManager.Progress.Money -= GameManager.Progress.Cars[currentCar].Price;
				DataManager.Save();
				labels.carBuy.text = Localization.Get("Selected");
				CarUpgradeEffect();
			}
		}
		ShowCarProps();
	}
	
	/// <summary>
	/// Sprite 0 is always lit. Sprites 1 to 7 are enabled up to the number of upgrades and lit
	/// while NextUpgradeId is at least their index. With 5 upgrades and NextUpgradeId 2, sprites 1
	/// and 2 are lit, 3 to 5 are grey and 6 and 7 are hidden.
	/// </summary>
	void ShowCarProps() {
		panels.buttons.SetActive(true);
		panels.carprops.SetActive(true);
		buttons.back.SetActive(true);
		ShowCarStatus();
		UISprite[] sprites = labels.speed.GetComponentsInChildren<UISprite>();
		sprites[0].spriteName = "barra_nar";
		for (int i = 1; i < 8; i++) {
			if (i <= GameManager.Progress.Cars[currentCar].Upgrades["TopSpeed"].Count) {
				sprites[i].enabled = true;
				if (GameManager.Progress.Cars[currentCar].NextUpgradeId["TopSpeed"] >= i) {
					sprites[i].spriteName = "barra_nar";
				} else {
					sprites[i].spriteName = "barra_gris";
				}	
			} else {
				sprites[i].enabled = false;
			}
		}
		// The upgrade button shows only for the selected, purchased car and only while prices
		// remain for the next level. It is greyed with its collider off when Money is short.
		// Texture index 1 is the icon beside the price, because index 0 is the button's own
		// texture.
		if (GameManager.Progress.Cars[currentCar].CarState == CarState.Purchased && currentCar == GameManager.Progress.SelectedCarId && GameManager.Progress.Cars[currentCar].NextUpgradeId["TopSpeed"] < GameManager.Progress.Cars[currentCar].UpgradesPrices["TopSpeed"].Count) {
			buttons.speed.SetActive(true);
			buttons.speed.GetComponent<UITexture>().mainTexture = images.buy;
            buttons.speed.GetComponent<BoxCollider>().enabled = true;
			UILabel price = buttons.speed.GetComponentInChildren<UILabel>();
			price.text = GameManager.Progress.Cars[currentCar].UpgradesPrices["TopSpeed"][GameManager.Progress.Cars[currentCar].NextUpgradeId["TopSpeed"]].ToString();
			buttons.speed.GetComponentsInChildren<UITexture>()[1].mainTexture = images.coinsIcon;
			if (GameManager.Progress.Cars[currentCar].UpgradesPrices["TopSpeed"][GameManager.Progress.Cars[currentCar].NextUpgradeId["TopSpeed"]] > GameManager.Progress.Money) {
				buttons.speed.GetComponent<UITexture>().mainTexture = images.buyGris;
				buttons.speed.GetComponent<BoxCollider>().enabled = false;
			}	
		} else {
			buttons.speed.SetActive(false);
		}
		
		// Same bar and button logic for the Acceleration key.
		sprites = labels.acceleration.GetComponentsInChildren<UISprite>();
		sprites[0].spriteName = "barra_nar";
		for (int i = 1; i < 8; i++) {
			if (i <= GameManager.Progress.Cars[currentCar].Upgrades["Acceleration"].Count) {
				sprites[i].enabled = true;
				if (GameManager.Progress.Cars[currentCar].NextUpgradeId["Acceleration"] >= i) {
					sprites[i].spriteName = "barra_nar";
				} else {
					sprites[i].spriteName = "barra_gris";
				}					
			} else {
				sprites[i].enabled = false;
			}
		}
		if (GameManager.Progress.Cars[currentCar].CarState == CarState.Purchased && currentCar == GameManager.Progress.SelectedCarId && GameManager.Progress.Cars[currentCar].NextUpgradeId["Acceleration"] < GameManager.Progress.Cars[currentCar].UpgradesPrices["Acceleration"].Count) {
			buttons.acceleration.SetActive(true);
			buttons.acceleration.GetComponent<UITexture>().mainTexture = images.buy;
            buttons.acceleration.GetComponent<BoxCollider>().enabled = true;
			UILabel price = buttons.acceleration.GetComponentInChildren<UILabel>();
			price.text = GameManager.Progress.Cars[currentCar].UpgradesPrices["Acceleration"][GameManager.Progress.Cars[currentCar].NextUpgradeId["Acceleration"]].ToString();
			buttons.acceleration.GetComponentsInChildren<UITexture>()[1].mainTexture = images.coinsIcon;
			if (GameManager.Progress.Cars[currentCar].UpgradesPrices["Acceleration"][GameManager.Progress.Cars[currentCar].NextUpgradeId["Acceleration"]] > GameManager.Progress.Money) {
				buttons.acceleration.GetComponent<UITexture>().mainTexture = images.buyGris;
				buttons.acceleration.GetComponent<BoxCollider>().enabled = false;
				buttons.acceleration.GetComponentsInChildren<UITexture>()[1].mainTexture = images.coinsIcon;
			}
		} else {
			buttons.acceleration.SetActive(false);
		}
		
		// Same bar and button logic for the Nitro key.
		sprites = labels.nitro.GetComponentsInChildren<UISprite>();
		sprites[0].spriteName = "barra_nar";
		for (int i = 1; i < 8; i++) {
			if (i <= GameManager.Progress.Cars[currentCar].Upgrades["Nitro"].Count) {
				sprites[i].enabled = true;
				if (GameManager.Progress.Cars[currentCar].NextUpgradeId["Nitro"] >= i) {
					sprites[i].spriteName = "barra_nar";
				} else {
					sprites[i].spriteName = "barra_gris";
				}		
			} else {
				sprites[i].enabled = false;
			}
		}
		if (GameManager.Progress.Cars[currentCar].CarState == CarState.Purchased && currentCar == GameManager.Progress.SelectedCarId && GameManager.Progress.Cars[currentCar].NextUpgradeId["Nitro"] < GameManager.Progress.Cars[currentCar].UpgradesPrices["Nitro"].Count) {
			buttons.nitro.SetActive(true);
			buttons.nitro.GetComponent<UITexture>().mainTexture = images.buy;
            buttons.nitro.GetComponent<BoxCollider>().enabled = true;
			UILabel price = buttons.nitro.GetComponentInChildren<UILabel>();
			price.text = GameManager.Progress.Cars[currentCar].UpgradesPrices["Nitro"][GameManager.Progress.Cars[currentCar].NextUpgradeId["Nitro"]].ToString();
			buttons.nitro.GetComponentsInChildren<UITexture>()[1].mainTexture = images.coinsIcon;
			if (GameManager.Progress.Cars[currentCar].UpgradesPrices["Nitro"][GameManager.Progress.Cars[currentCar].NextUpgradeId["Nitro"]] > GameManager.Progress.Money) {
				buttons.nitro.GetComponent<UITexture>().mainTexture = images.buyGris;
				buttons.nitro.GetComponent<BoxCollider>().enabled = false;
				buttons.nitro.GetComponentsInChildren<UITexture>()[1].mainTexture = images.coinsIcon;
			}
		} else {
			buttons.nitro.SetActive(false);
		}
		
		// Same bar and button logic for the Stability key.
		sprites = labels.stability.GetComponentsInChildren<UISprite>();
		sprites[0].spriteName = "barra_nar";
		for (int i = 1; i < 8; i++) {
			if (i <= GameManager.Progress.Cars[currentCar].Upgrades["Stability"].Count) {
				sprites[i].enabled = true;
				if (GameManager.Progress.Cars[currentCar].NextUpgradeId["Stability"] >= i) {
					sprites[i].spriteName = "barra_nar";
				} else {
					sprites[i].spriteName = "barra_gris";
				}		
			} else {
				sprites[i].enabled = false;
			}
		}
		if (GameManager.Progress.Cars[currentCar].CarState == CarState.Purchased && currentCar == GameManager.Progress.SelectedCarId && GameManager.Progress.Cars[currentCar].NextUpgradeId["Stability"] < GameManager.Progress.Cars[currentCar].UpgradesPrices["Stability"].Count) {
			buttons.stability.SetActive(true);
			buttons.stability.GetComponent<UITexture>().mainTexture = images.buy;
            buttons.stability.GetComponent<BoxCollider>().enabled = true;
			UILabel price = buttons.stability.GetComponentInChildren<UILabel>();
			price.text = GameManager.Progress.Cars[currentCar].UpgradesPrices["Stability"][GameManager.Progress.Cars[currentCar].NextUpgradeId["Stability"]].ToString();
			buttons.stability.GetComponentsInChildren<UITexture>()[1].mainTexture = images.coinsIcon;
			if (GameManager.Progress.Cars[currentCar].UpgradesPrices["Stability"][GameManager.Progress.Cars[currentCar].NextUpgradeId["Stability"]] > GameManager.Progress.Money) {
				buttons.stability.GetComponent<UITexture>().mainTexture = images.buyGris;
				buttons.stability.GetComponent<BoxCollider>().enabled = false;
				buttons.stability.GetComponentsInChildren<UITexture>()[1].mainTexture = images.coinsIcon;
			}
		} else {
			buttons.stability.SetActive(false);
		}
	}
	
	/// <summary>
	/// Works in two clicks. The first click redraws props, which resets every upgrade label to its
	/// price and so clears a pending confirmation on another stat, then marks this button "OK" with
	/// a check icon. The second click lights the next bar sprite and calls ApplyUpgrade on the car.
	/// Money is checked before both clicks.
	/// </summary>
	void SpeedUpgrade(GameObject button) {
			if (GameManager.Progress.Money < GameManager.Progress.Cars[currentCar].UpgradesPrices["TopSpeed"][GameManager.Progress.Cars[currentCar].NextUpgradeId["TopSpeed"]]) {
				return;
			}
			if (button.GetComponentInChildren<UILabel>().text != "OK") {
				ShowCarProps();
				button.GetComponentInChildren<UILabel>().text = "OK";
				button.GetComponentsInChildren<UITexture>()[1].mainTexture = images.palomita;
				AudioManager.Play2D("Click");
			} else {
				button.GetComponentsInChildren<UITexture>()[1].mainTexture = images.coinsIcon;
				int index = GameManager.Progress.Cars[currentCar].NextUpgradeId["TopSpeed"];
				UISprite[] sprites = labels.speed.GetComponentsInChildren<UISprite>();
				sprites[index+1].spriteName = "barra_nar";
				GameManager.Progress.Cars[currentCar].ApplyUpgrade("TopSpeed");
				CarUpgradeEffect();
				ShowCarProps();
			}
	}
	
	/// <summary>
	/// Same two-click confirmation for Acceleration.
	/// </summary>
	void AccelUpgrade(GameObject button) {
			if (GameManager.Progress.Money < GameManager.Progress.Cars[currentCar].UpgradesPrices["Acceleration"][GameManager.Progress.Cars[currentCar].NextUpgradeId["Acceleration"]]) {
				return;
			}
			if (button.GetComponentInChildren<UILabel>().text != "OK") {
				ShowCarProps();
				button.GetComponentInChildren<UILabel>().text = "OK";
				button.GetComponentsInChildren<UITexture>()[1].mainTexture = images.palomita;
				AudioManager.Play2D("Click");
			} else {
				button.GetComponentsInChildren<UITexture>()[1].mainTexture = images.coinsIcon;
				int index = GameManager.Progress.Cars[currentCar].NextUpgradeId["Acceleration"];
				UISprite[] sprites = labels.acceleration.GetComponentsInChildren<UISprite>();
				sprites[index+1].spriteName = "barra_nar";
				GameManager.Progress.Cars[currentCar].ApplyUpgrade("Acceleration");
				CarUpgradeEffect();
				ShowCarProps();
			}
	}
	
	/// <summary>
	/// Same two-click confirmation for Nitro.
	/// </summary>
	void NitroUpgrade(GameObject button) {
			if (GameManager.Progress.Money < GameManager.Progress.Cars[currentCar].UpgradesPrices["Nitro"][GameManager.Progress.Cars[currentCar].NextUpgradeId["Nitro"]]) {
				return;
			}
			if (button.GetComponentInChildren<UILabel>().text != "OK") {
				ShowCarProps();
				button.GetComponentInChildren<UILabel>().text = "OK";
				button.GetComponentsInChildren<UITexture>()[1].mainTexture = images.palomita;
				AudioManager.Play2D("Click");
			} else {
				button.GetComponentsInChildren<UITexture>()[1].mainTexture = images.coinsIcon;
				int index = GameManager.Progress.Cars[currentCar].NextUpgradeId["Nitro"];
				UISprite[] sprites = labels.nitro.GetComponentsInChildren<UISprite>();
				sprites[index+1].spriteName = "barra_nar";
				GameManager.Progress.Cars[currentCar].ApplyUpgrade("Nitro");
				CarUpgradeEffect();
				ShowCarProps();
			}
	}
	
	/// <summary>
	/// Same two-click confirmation for Stability.
	/// </summary>
	void StabilityUpgrade(GameObject button) {
			if (GameManager.Progress.Money < GameManager.Progress.Cars[currentCar].UpgradesPrices["Stability"][GameManager.Progress.Cars[currentCar].NextUpgradeId["Stability"]]) {
				return;
			}
			if (button.GetComponentInChildren<UILabel>().text != "OK") {
				ShowCarProps();
				button.GetComponentInChildren<UILabel>().text = "OK";
				button.GetComponentsInChildren<UITexture>()[1].mainTexture = images.palomita;
				AudioManager.Play2D("Click");
			} else {
				button.GetComponentsInChildren<UITexture>()[1].mainTexture = images.coinsIcon;
				int index = GameManager.Progress.Cars[currentCar].NextUpgradeId["Stability"];
				UISprite[] sprites = labels.stability.GetComponentsInChildren<UISprite>();
				sprites[index+1].spriteName = "barra_nar";
				GameManager.Progress.Cars[currentCar].ApplyUpgrade("Stability");
				CarUpgradeEffect();
				ShowCarProps();
			}
	}
	
	/// <summary>
	/// Needs a car on stage. The particle effect comes from the "Particles" pool at the car's
	/// position and is returned to the pool after one second.
	/// </summary>
	void CarUpgradeEffect() {
		iTween.PunchPosition(carObj,new Vector3(0f,2f,0f),1f);
		GameObject go = PoolManager.Pools["Particles"].Spawn(upgradeEffect,carObj.transform.position,Quaternion.identity);
		PoolManager.Pools["Particles"].Despawn(go,1f);
	}
		
	/// <summary>
	/// Activates the given object after a delay of t seconds.
	/// </summary>
	IEnumerator SetActiveButton(GameObject button, float t) {
		yield return new WaitForSeconds(t);
		button.SetActive(true);
	}
}
