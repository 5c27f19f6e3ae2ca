/*
 * Drives the whole in-race screen, from the pre-race boost offer and countdown through live HUD
 * updates to the results sequence and progress unlocks. Awake reads the selected track's settings
 * into GameManager.Progress, Start wires the NGUI buttons and starts RaceStartTimer, and
 * SetPlayerCar finds the player's car one second later. InitRace then starts the repeating
 * minimap, position and speed updates. LateUpdate follows the camera and lap time until carAI
 * reports the race ended, then runs ShowLoseWinWindow. ShowLoseWinWindow first calls
 * ChallengeUnlock, which computes stars, coins, gems and unlock flags into fields that the rest of
 * the sequence reads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class GUIManager : MonoBehaviour
{
	public ButtonObjects buttons = new ButtonObjects();
	public LabelWidgets labels = new LabelWidgets();
	public PanelObjects panels = new PanelObjects();
	public TextureSet textures = new TextureSet();
	public MinimapWidgets minimap = new MinimapWidgets();
	
	/// <summary>
	/// The car whose IRDSCarControllInput reports GetCarPilot(); it stays null for the first
	/// second, and LateUpdate and ActivateNitro do nothing until it is set.
	/// </summary>
	private GameObject player;
	private UISprite nitroSprite;
	/// <summary>
	/// Fill added to the nitro gauge per second; with 0.1 a full reload takes 10 seconds, and the
	/// xNitro boost multiplies it by 1.5.
	/// </summary>
	public float nitroReloadSpeed;
	public GameObject prefab;

	private IRDSCarControllerAI carAI;
	private IRDSCarControllInput carInput;
	private IRDSCarCamera carCamera;
	private IRDSStatistics stats;
	
	/// <summary>
	/// Filled once by SetPlayerCar; SetPosition takes each car's index in this list as its race
	/// place, so the list order decides the shown position.
	/// </summary>
	private List<IRDSCarControllerAI> cars;
	
	[HideInInspector]
	public float raceStartTimer = 10f;
	
	/// <summary>
	/// lastPlayerPos is a zero-based place index used to pick posTextures and the place text; it
	/// starts at 3 until SetPosition first runs.
	/// </summary>
	private int totalCars, playerPos, lastPlayerPos = 3;
	
	private bool isRaceEnded;
	private bool isRaceStarted;
	
	
	private int totalLaps;
	
	/// <summary>
	/// Set by TimeRaceOver; it makes the finish show a loss without placement, and in Obstacles
	/// mode ChallengeUnlock then gives no reward.
	/// </summary>
	private bool loseRaceMode;
	
	/// <summary>
	/// Divisor turning car speed into camera offset in LateUpdate; RaceStart replaces this default.
	/// </summary>
	private float speedFactor = 10f;
	
	public Texture[] posTextures;
	
	public GameObject[] stars;
	
	private float timeLimite;
	private int minCoins;
	private string trackName;

	
	/// <summary>
	/// Sum of the elapsed times of finished laps, added to the current lap time for the lap timer
	/// label.
	/// </summary>
	private float totalTime;
	
	public GameObject loader;
	
	private IRDSInitialCounter counter;
	
	/// <summary>
	/// Usable travel width of the minimap markers, taken in Start as the bar width minus the player
	/// marker width.
	/// </summary>
	private float mapInitPos;
	/// <summary>
	/// Makes the tutorial unlock nitro only after the first completed lap, not after each lap.
	/// </summary>
	private bool isLapCompleted;
	
	/// <summary>
	/// GUIText of the "InitialCounting" object, found lazily by SetCounterColors; PauseGame checks
	/// it to tell whether the initial countdown is still on screen.
	/// </summary>
	private GUIText _counter;

	private Vector3 xyz;
	private float carSpeed;
	
	/**Dynamic fields change accordingly car speed
	 **/
	private Vector3 initValues = new Vector3(5f, 5f, -10f);
	private Vector3 maxValues = new Vector3(7.5f, 10f, -10f);

	/// <summary>
	/// Setting this to true before raceStartTimer runs out keeps RaceStartTimer from starting the
	/// race a second time.
	/// </summary>
	public bool RaceStarted
	{
		get
		{
			return isRaceStarted;
		}
		set
		{
			isRaceStarted = value;
		}
	}
	
    private void Awake()
    {
        // Restores normal time, since a scene can be loaded straight from the pause menu, where
        // timeScale is 0.
        Time.timeScale = 1.0f;
        DataManager.Load();
        counter = FindObjectOfType(typeof(IRDSInitialCounter)) as IRDSInitialCounter;
		// Key into TrackProps, built as "<Country>_<LevelName>"; ChallengeUnlock uses the same
		// key.
		trackName = GameManager.Progress.Country + "_" + GameManager.Progress.Levels[GameManager.Progress.SelectedTrackId].Name;
		
		// Only Obstacles and Coins modes get an ObstaclesManager and need race settings copied
		// before the race.
		if (GameManager.Progress.RaceMode == RaceModes.Obstacles || GameManager.Progress.RaceMode == RaceModes.Coins)
        {
            gameObject.AddComponent<ObstaclesManager>();
			
			//Set race mode stats
			for(int i = 0; i < 3; i++)
			{
				// Looks through the track's first three TrackProps entries for the one of the
				// current race mode and copies its time limit or coin target into Progress.
				if(GameManager.Progress.Levels[GameManager.Progress.SelectedTrackId].TrackProps[trackName][i].RaceModeName == GameManager.Progress.RaceMode)
				{
					if(GameManager.Progress.RaceMode == RaceModes.Obstacles)
					{
						GameManager.Progress.TimeLimit = GameManager.Progress.Levels[GameManager.Progress.SelectedTrackId].TrackProps[trackName][i].RaceTime;
					}
					else if(GameManager.Progress.RaceMode == RaceModes.Coins)
					{
						GameManager.Progress.CollectedCoins = 0;
						GameManager.Progress.CoinsToCollect = GameManager.Progress.Levels[GameManager.Progress.SelectedTrackId].TrackProps[trackName][i].MinCoins;

					}
					break;
				}
			}
        }
    }
	
	private void Start ()
	{
		// Without a loader object, LoadLevel fails at loader.SetActive when restarting or going
		// home.
		if(!loader)
		{
			Debug.LogWarning("No loader available");
		}
		//Set GUI
		labels.coins.text = GameManager.Progress.Money + "";
		labels.gems.text = GameManager.Progress.Gems + "";
		labels.boostGems.text = GameManager.Progress.Gems + "";
		
		panels.gui.SetActive (false);
		carCamera = Camera.main.GetComponent<IRDSCarCamera> ();
		
		panels.boosts.SetActive(false);
		
		nitroSprite = buttons.nitro.GetComponent<UISprite> ();
		// The nitro gauge starts empty and hidden; RaceStart shows it, except in the tutorial,
		// where UnlockNitro shows it later.
		nitroSprite.fillAmount = 0F;
		nitroSprite.gameObject.SetActive(false);

		StartCoroutine(RaceStartTimer());
		// The player car is looked up one second in; ShowBoosts comes at two seconds, so boost
		// buttons that use player, cars or carInput only appear once those are set.
		Invoke("SetPlayerCar",1f);
		
		// Boosts are offered only outside the tutorial and with at least 2 gems; otherwise the
		// race starts after 3 seconds instead of 10.
		if(GameManager.Progress.RaceMode != RaceModes.Tutorial && GameManager.Progress.Gems > 1)
		{
			Invoke("ShowBoosts",2f);
			SetBoostProps();
		}
		else
		{
			raceStartTimer = 3f;
		}
		
		if(GameManager.Progress.RaceMode == RaceModes.Tutorial)
		{
			// The tutorial disables reload, x2coins and share on the finish screen by turning off
			// their colliders and swapping in the buttonGris texture.
			buttons.realod.collider.enabled = false;
			buttons.x2coins.collider.enabled = false;
			buttons.share.collider.enabled = false;
			buttons.realod.GetComponent<UITexture>().mainTexture = textures.buttonGris;
			buttons.x2coins.GetComponent<UITexture>().mainTexture = textures.buttonGris;
			buttons.share.GetComponent<UITexture>().mainTexture = textures.buttonGris;
		}
		
		UIEventListener.Get(buttons.nitro).onClick += ActivateNitro;
		// The skip button and the end of RaceStartTimer both go through _InitRace.
		UIEventListener.Get(buttons.skipBoost).onClick += _InitRace;
		// All six boost buttons share SetBoost, which picks the boost from the button's name.
		UIEventListener.Get(buttons.boost1).onClick += SetBoost;
		UIEventListener.Get(buttons.boost2).onClick += SetBoost;
		UIEventListener.Get(buttons.boost3).onClick += SetBoost;
		UIEventListener.Get(buttons.boost4).onClick += SetBoost;
		UIEventListener.Get (buttons.boost5).onClick += SetBoost;
		UIEventListener.Get (buttons.boost6).onClick += SetBoost;

		//Pause menu
		UIEventListener.Get(buttons.pause).onClick += PauseGame;
		UIEventListener.Get(buttons.resume).onClick += ResumeGame;
		UIEventListener.Get(buttons.restart).onClick += RestartGame;
		UIEventListener.Get(buttons.realod).onClick += RestartGame;
		UIEventListener.Get(buttons.home).onClick += Home;
		UIEventListener.Get(buttons.next).onClick += Home;
		UIEventListener.Get(buttons.controls).onClick += SetControls;
		UIEventListener.Get(buttons.sfx).onClick += SetSFX;

		// Example: a 300-wide bar with a 20-wide marker gives 280, and SetPositionOnMinimap maps a
		// car's lap completion into the range -140 to 140.
		mapInitPos = minimap.minimap.localSize.x - minimap.player.localSize.x;
		SetMiniMapsActive (false);
	}
	/// <summary>
	/// The button's texture name is the current state: a texture named "on" stands for Buttons
	/// control, so a tap switches to Accelerometer and shows textures.off; PauseGame sets the
	/// texture back from ControlType each time.
	/// </summary>
	void SetControls(GameObject button)
	{
		if(button.GetComponent<UITexture>().mainTexture.name == "on")
		{
			GameManager.Progress.ControlType = ControlTypes.Accelerometer;
			button.GetComponent<UITexture>().mainTexture = textures.off;
		}
		else
		{
			GameManager.Progress.ControlType = ControlTypes.Buttons;
			button.GetComponent<UITexture>().mainTexture = textures.on;
		}
	}
	/// <summary>
	/// Toggles SfxOnOff from the current texture name, the same way SetControls does.
	/// </summary>
	void SetSFX(GameObject button)
	{
		if(button.GetComponent<UITexture>().mainTexture.name == "on")
		{
			button.GetComponent<UITexture>().mainTexture = textures.off;
			GameManager.Progress.SfxOnOff = false;

		}
		else
		{
			button.GetComponent<UITexture>().mainTexture = textures.on;
			GameManager.Progress.SfxOnOff = true;
		}
	}
	/// <summary>
	/// Shows the one boost that belongs to the race mode (1 for Race, 4 for Obstacles, 5 for Coins,
	/// 6 for OneVsOne) beside boosts 2 and 3, and greys out those the gems no longer cover. A boost
	/// already showing its ...Verde texture has been bought and is left alone. SetBoost calls this
	/// after each purchase; for example, with 4 gems, buying xNitro for 3 leaves 1, so the 2-gem
	/// boosts are disabled.
	/// </summary>
	void SetBoostProps()
	{
		if(GameManager.Progress.RaceMode == RaceModes.Race)
		{
			buttons.boost4.SetActive(false);
			buttons.boost5.SetActive(false);
			buttons.boost6.SetActive(false);
			buttons.boost1.SetActive(true);
			if(GameManager.Progress.Gems < 2 && buttons.boost1.GetComponent<UITexture>().mainTexture != textures.boost1Verde)
			{
				buttons.boost1.collider.enabled = false;
				buttons.boost1.GetComponent<UITexture>().mainTexture = textures.boost1Gris;
			}
		}
		else if(GameManager.Progress.RaceMode == RaceModes.Obstacles)
		{
			buttons.boost4.SetActive(true);
			buttons.boost5.SetActive(false);
			buttons.boost6.SetActive(false);
			buttons.boost1.SetActive(false);
			if(GameManager.Progress.Gems < 2 && buttons.boost4.GetComponent<UITexture>().mainTexture != textures.boost4Verde)
			{
				buttons.boost4.collider.enabled = false;
				buttons.boost4.GetComponent<UITexture>().mainTexture = textures.boost4Gris;
			}
		}
		else if(GameManager.Progress.RaceMode == RaceModes.Coins)
		{
			buttons.boost4.SetActive(false);
			buttons.boost5.SetActive(true);
			buttons.boost6.SetActive(false);
			buttons.boost1.SetActive(false);
			if(GameManager.Progress.Gems < 2 && buttons.boost5.GetComponent<UITexture>().mainTexture != textures.boost5Verde)
			{
				buttons.boost5.collider.enabled = false;
				buttons.boost5.GetComponent<UITexture>().mainTexture = textures.boost5Gris;
			}
		}
		else if (GameManager.Progress.RaceMode == RaceModes.OneVsOne)
		{
			buttons.boost4.SetActive(false);
			buttons.boost5.SetActive(false);
			buttons.boost6.SetActive(true);
			buttons.boost1.SetActive(false);
			if (GameManager.Progress.Gems < 2 && buttons.boost6.GetComponent<UITexture>().mainTexture != textures.boost6Verde)
			{
				buttons.boost6.collider.enabled = false;
				buttons.boost6.GetComponent<UITexture>().mainTexture = textures.boost6Gris;
			}
		}
		if(GameManager.Progress.Gems < 2 && buttons.boost2.GetComponent<UITexture>().mainTexture != textures.boost2Verde)
		{
			buttons.boost2.collider.enabled = false;
			buttons.boost2.GetComponent<UITexture>().mainTexture = textures.boost2Gris;
		}
		// Boost3 costs 3 gems, so it needs at least 3.
		if(GameManager.Progress.Gems < 3 && buttons.boost3.GetComponent<UITexture>().mainTexture != textures.boost3Verde)
		{
			buttons.boost3.collider.enabled = false;
			buttons.boost3.GetComponent<UITexture>().mainTexture = textures.boost3Gris;
		}
	}
	/// <summary>
	/// Adds the finished lap's time to totalTime so the lap timer keeps counting across laps; in
	/// the tutorial the first lap also schedules the nitro unlock four seconds later.
	/// </summary>
	private void LapCompleted()
	{
		if(GameManager.Progress.RaceMode == RaceModes.Tutorial && !isLapCompleted)
		{
			isLapCompleted = true;
			Invoke("UnlockNitro",4f);
		}
		totalTime += carAI.GetEllapsedTime ();
	}
	
	private void UnlockNitro()
	{
		StartCoroutine(_UnlockNitro());
	}
	
	/// <summary>
	/// Fills and shows the gauge, then after 0.2 seconds tells TutorialManager that nitro is
	/// available.
	/// </summary>
	private IEnumerator _UnlockNitro()
	{
		nitroSprite.fillAmount = 1f;
		nitroSprite.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		GetComponent<TutorialManager>().UnlockNitro();
	}
	
	/// <summary>
	/// Sets the camera speed divisor and shows the race HUD; the mode picks the extra panel:
	/// minimap for Race and OneVsOne, coin loader for Coins, timer for Obstacles.
	/// </summary>
	private void RaceStart(float _speedFactor)
	{
		speedFactor = _speedFactor;
		//Set GUI
		panels.gui.SetActive (true);
		
		// Accelerometer control hides the left and right steering buttons.
		if(GameManager.Progress.ControlType == ControlTypes.Accelerometer)
		{
			buttons.left.SetActive(false);
			buttons.right.SetActive(false);
		}
		else
		{
			buttons.left.SetActive(true);
			buttons.right.SetActive(true);
		}

		if(GameManager.Progress.RaceMode != RaceModes.Tutorial)
		{
			nitroSprite.gameObject.SetActive(true);
		}
		
		if(GameManager.Progress.RaceMode == RaceModes.Race || GameManager.Progress.RaceMode == RaceModes.OneVsOne)
		{
			SetMiniMapsActive (true);
		}
		else if(GameManager.Progress.RaceMode == RaceModes.Coins)
		{
			panels.coinsLoader.SetActive(true);
		}
		else if(GameManager.Progress.RaceMode == RaceModes.Obstacles)
		{
			panels.timer.SetActive(true);
		}
		
	}

	/// <summary>
	/// Hides every HUD panel, stops race updates and sets timeScale to 0, which also freezes
	/// coroutines waiting on game time, such as RaceStartTimer and WaitForSeconds. If the initial
	/// countdown text is showing, counter.FE is set to a fully transparent colour and reapplied
	/// before the pause panel plays its animation.
	/// </summary>
	void PauseGame(GameObject button)
	{
		// Checks _counter because it only exists once SetCounterColors has found it.
		if(_counter != null && _counter.enabled)
		{
			counter.FE = new Color(0f,0f,0f,0f);
			counter.applyModifications(new Vector2());
		}
		if(GameManager.Progress.SfxOnOff)
		{
			buttons.sfx.GetComponent<UITexture>().mainTexture = textures.on;
		}
		else
		{
			buttons.sfx.GetComponent<UITexture>().mainTexture = textures.off;
		}
		// Syncs the toggle textures to the saved settings, since SetControls and SetSFX read the
		// state back from the texture name.
		if(GameManager.Progress.ControlType == ControlTypes.Buttons)
		{
			buttons.controls.GetComponent<UITexture>().mainTexture = textures.on;
		}
		else
		{
			buttons.controls.GetComponent<UITexture>().mainTexture = textures.off;
		}
		panels.timer.SetActive(false);
		panels.coinsLoader.SetActive(false);
		panels.minimap.SetActive(false);
		panels.gui.SetActive(false);
		//Stop Updates
		IRDSStatistics.SetCanRace(false);
		//Stop Gameplay
		Time.timeScale = 0;
		
		panels.pause.SetActive(true);
		AudioManager.Play2D("Swing");
		ActiveAnimation.Play(panels.pause.GetComponent<Animation>(), AnimationOrTween.Direction.Forward);
	}
	
	/// <summary>
	/// Saves the settings that may have changed in the pause menu, then runs CountDown, which keeps
	/// the game frozen until it finishes.
	/// </summary>
	void ResumeGame(GameObject button)
	{
		IRDSStatistics.SetCanRace(true);
		ActiveAnimation.Play(panels.pause.GetComponent<Animation>(), AnimationOrTween.Direction.Reverse);
		DataManager.Save();
		StartCoroutine(CountDown());
	}
	
	/// <summary>
	/// Sets timeScale to 1 first so the one-second wait can end even when called from the pause
	/// menu. Then it hides the GUI-tagged object, shows the loader and loads the scene
	/// asynchronously.
	/// </summary>
	IEnumerator LoadLevel(string levelName) {
		Time.timeScale = 1.0f;
		GameManager.Progress.SfxOnOff = false;
		GameObject.FindWithTag("GUI").SetActive(false);
		loader.SetActive(true);
		//wait for the loader to show
		yield return new WaitForSeconds(1.0f);
		
		Debug.Log("Loading");
		
		AsyncOperation async = Application.LoadLevelAsync(levelName);
		yield return async;

		Debug.Log("Loading complete");
	}
	
	void RestartGame(GameObject button)
	{
		// Stops every coroutine of this component, including nitro reload, counters and the
		// results sequence, before the scene changes.
		StopAllCoroutines();
		DataManager.Save();
		StartCoroutine(LoadLevel(Application.loadedLevelName));
	}
	private void Home(GameObject button)
	{
		StopAllCoroutines();
		StartCoroutine(LoadLevel("[1]Garage"));
	}
	/// <summary>
	/// Counts 3, 2, 1 over four real-time seconds, because timeScale is still 0 here and game-time
	/// waits would never end. The remaining time is rounded to milliseconds and then
	/// integer-divided by 1000, which gives whole seconds: 2.7 s left gives 2, and with under a
	/// second left the result is 0, so "1" stays until "Go!". Only after timeScale is back to 1 is
	/// the HUD rebuilt and the one-second WaitForSeconds used.
	/// </summary>
	IEnumerator CountDown()
	{
		panels.countdown.SetActive(true);
		
		UILabel label = panels.countdown.GetComponentInChildren<UILabel>();
		label.text = "3";
		label.color = new Color(0.73f,0,0.2f);
		
		float pauseEndTime = Time.realtimeSinceStartup + 4f;
		
		AudioManager.Play2D("CountDown");
		
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			// Example: 2.6 s left gives RoundToInt(2600)/1000 = 2, so the label shows "2".
			if(Mathf.RoundToInt((pauseEndTime - Time.realtimeSinceStartup)*1000)/1000 == 2)
			{
				label.text = "2";
				label.color = new Color(1,.63f,0);

			}
			else if(Mathf.RoundToInt((pauseEndTime - Time.realtimeSinceStartup)*1000)/1000 == 1)
			{
				label.text = "1";
				label.color = new Color(.44f,.8f,0);

			}
			yield return 0;
		}
		label.text = "Go!";
		Time.timeScale = 1;
		panels.gui.SetActive(true);
		panels.pause.SetActive(true);
		if(GameManager.Progress.ControlType == ControlTypes.Accelerometer)
		{
			buttons.left.SetActive(false);
			buttons.right.SetActive(false);
		}
		else
		{
			buttons.left.SetActive(true);
			buttons.right.SetActive(true);
		}
		if(GameManager.Progress.RaceMode == RaceModes.Obstacles)
		{
			panels.timer.SetActive(true);
		}
		else if(GameManager.Progress.RaceMode == RaceModes.Coins)
		{
			panels.coinsLoader.SetActive(true);
		}
		else if(GameManager.Progress.RaceMode != RaceModes.Tutorial)
		{
			panels.minimap.SetActive(true);
		}
		yield return new WaitForSeconds(1f);
		panels.countdown.SetActive(false);
		
	}
	/// <summary>
	/// Counts down with deltaTime, so it stops while paused, and each bought boost extends it
	/// through raceStartTimer.
	/// </summary>
	private IEnumerator RaceStartTimer()
	{
		while(raceStartTimer > 0)
		{
			raceStartTimer -= Time.deltaTime;
			yield return null;
		}
		// If the player already tapped skip, InitRace has run and must not run again.
		if(!isRaceStarted)
		{
			_InitRace(null);
		}
	}
	
	/// <summary>
	/// Takes the player from the driver list reported by IRDSStatistics as the car whose input has
	/// GetCarPilot() set; if several have it, the last one wins. Also caches the car count and lap
	/// total for the HUD labels.
	/// </summary>
	private void SetPlayerCar()
	{
		stats = FindObjectOfType(typeof(IRDSStatistics)) as IRDSStatistics;
		stats.SetMiniMapsActive (false);
		cars = stats.GetAllDriversList ();
		totalCars = cars.Count;
		totalLaps = IRDSStatistics.GetTotalLaps ();
		

		foreach (IRDSCarControllerAI controller in cars)
		{
			if (controller.GetComponent<IRDSCarControllInput>().GetCarPilot())
				player = controller.gameObject;
		}
		carAI = player.GetComponent<IRDSCarControllerAI> ();
		carInput = player.GetComponent<IRDSCarControllInput> ();
	}

	/// <summary>
	/// Picks the boost from a substring of the button name. Each branch marks the button as bought
	/// with its ...Verde texture, disables it, shrinks it to 0.9 scale, adds 3 seconds to
	/// raceStartTimer, takes the gems, updates both gem labels and calls SetBoostProps to re-grey
	/// what can no longer be afforded.
	/// </summary>
	private void SetBoost(GameObject button)
	{
		if(button.name.Contains("1stPlace"))
		{
			//Swap player car position with first car position in grid
			AudioManager.Play2D("Boost");
			button.GetComponent<UITexture>().mainTexture = textures.boost1Verde;
			button.collider.enabled = false;
			raceStartTimer += 3f;
			Vector3 initPos = player.transform.position;
			int carPos = 0;
			// Searches the first four cars for the one with myGridPosition 0; if none matches,
			// carPos stays 0. The player and that car then swap world positions.
			for(int i = 0; i < 4; i++)
			{
				if(cars[i].myGridPosition == 0)
				{
					carPos = i;
					break;
				}
			}
			player.transform.position = cars[carPos].transform.position;
			cars[carPos].transform.position = initPos;
			button.transform.localScale = new Vector3(0.9f,0.9f,0.9f);
			GameManager.Progress.Gems -= 2;
			labels.gems.text = GameManager.Progress.Gems + "";
			labels.boostGems.text = GameManager.Progress.Gems + "";
			SetBoostProps();
		}
		else if(button.name.Contains("FullNitro"))
		{
			AudioManager.Play2D("Boost");
			button.GetComponent<UITexture>().mainTexture = textures.boost2Verde;
			button.collider.enabled = false;
			raceStartTimer += 3f;
			nitroSprite.fillAmount = 1f;
			button.transform.localScale = new Vector3(0.9f,0.9f,0.9f);
			GameManager.Progress.Gems -= 2;
			labels.gems.text = GameManager.Progress.Gems + "";
			labels.boostGems.text = GameManager.Progress.Gems + "";
			SetBoostProps();
		}
		else if(button.name.Contains("xNitro"))
		{
			AudioManager.Play2D("Boost");
			button.GetComponent<UITexture>().mainTexture = textures.boost3Verde;
			button.collider.enabled = false;
			raceStartTimer += 3f;
			// Example: a reload speed of 0.1 becomes 0.15, so an empty gauge refills in about 6.7
			// seconds instead of 10.
			nitroReloadSpeed *= 1.5f;
			button.transform.localScale = new Vector3(0.9f,0.9f,0.9f);
			GameManager.Progress.Gems -= 3;
			labels.gems.text = GameManager.Progress.Gems + "";
			labels.boostGems.text = GameManager.Progress.Gems + "";
			SetBoostProps();
		}
		else if(button.name.Contains("ExtraTime"))
		{
			AudioManager.Play2D("Boost");
			button.GetComponent<UITexture>().mainTexture = textures.boost4Verde;
			button.collider.enabled = false;
			raceStartTimer += 3f;
			// Adds 10% to the time limit: 60 seconds becomes 66.
			GameManager.Progress.TimeLimit += GameManager.Progress.TimeLimit * 0.1f;
			button.transform.localScale = new Vector3(0.9f,0.9f,0.9f);
			GameManager.Progress.Gems -= 2;
			labels.gems.text = GameManager.Progress.Gems + "";
			labels.boostGems.text = GameManager.Progress.Gems + "";
			SetBoostProps();
			
		}
		else if(button.name.Contains("x2Coins"))
		{
			AudioManager.Play2D("Boost");
			button.GetComponent<UITexture>().mainTexture = textures.boost5Verde;
			button.collider.enabled = false;
			raceStartTimer += 3f;
			GameManager.Progress.CoinsMultiplier = 1.2f;
			button.transform.localScale = new Vector3(0.9f,0.9f,0.9f);
			GameManager.Progress.Gems -= 2;
			labels.gems.text = GameManager.Progress.Gems + "";
			labels.boostGems.text = GameManager.Progress.Gems + "";
			SetBoostProps();
		}
		else if(button.name.Contains("Faster"))
		{
			AudioManager.Play2D("Boost");
			button.GetComponent<UITexture>().mainTexture = textures.boost6Verde;
			button.collider.enabled = false;
			raceStartTimer += 3f;
			// Raises the player's top speed limit by 10%; LateUpdate's camera also compares speed
			// against this limit.
			carInput.topSpeedLimit *= 1.1f;
			button.transform.localScale = new Vector3(0.9f,0.9f,0.9f);
			GameManager.Progress.Gems -= 2;
			labels.gems.text = GameManager.Progress.Gems + "";
			labels.boostGems.text = GameManager.Progress.Gems + "";
			SetBoostProps();
		}

	}
	
	private void ShowBoosts()
	{
		panels.boosts.SetActive(true);
	}
	private void _InitRace(GameObject button)
	{
		StartCoroutine(InitRace());
	}
	
	/// <summary>
	/// Marks the race as started so RaceStartTimer won't trigger it again, hides the boost panel
	/// and starts the countdown colouring. It then rebuilds the camera fade from full and frees the
	/// camera. Minimap, position and speed updates start after three seconds, together with the
	/// first nitro reload.
	/// </summary>
	private IEnumerator InitRace()
	{
		isRaceStarted = true;
		panels.boosts.SetActive(false);
		StartCoroutine(SetCounterColors());
       	// The old fade is destroyed and a new one is added after a 0.1 second wait.
       	iTween.CameraFadeDestroy();
       	yield return new WaitForSeconds(0.1f);
		iTween.CameraFadeAdd();
       	iTween.CameraFadeFrom(1, 1);


		AudioManager.Play2D("CountDown");
		
		carCamera.forceFreeCamera = false;
		
		InvokeRepeating("SetPositionOnMinimap", 3, 0.1f);
		InvokeRepeating("SetPosition", 3, 1.0f);
		InvokeRepeating("SetSpeed", 3, 0.1f);
		
		Invoke("_ReloadNitro", 3f);
	}
	/// <summary>
	/// Runs until StopAllCoroutines, keeping counter.FE in step with the digit in the
	/// "InitialCounting" text and calling applyModifications only when the colour differs from the
	/// one for that digit.
	/// </summary>
	private IEnumerator SetCounterColors()
	{
		while(true)
		{
			// On the first pass the text object is looked up and the frame yields before its text
			// is read.
			if(_counter == null)
			{
				_counter = GameObject.Find("InitialCounting").GetComponent<GUIText>();
				yield return null;
			}
			if(_counter.text == "3" && counter.FE != new Color(0.73f,0f,0.02f))
			{
				counter.FE = new Color(0.73f,0,0.2f);
				counter.applyModifications(new Vector2());
			}
			else if(_counter.text == "2" && counter.FE != new Color(1f,0.63f,0f))
			{
				counter.FE = new Color(1,.63f,0);
				counter.applyModifications(new Vector2());
			}
			else if(_counter.text == "1" && counter.FE != new Color(.44f,.8f,0))
			{
				counter.FE = new Color(.44f,.8f,0);
				counter.applyModifications(new Vector2());
			}
			yield return null;
		}
	}
	
	/// <summary>
	/// Ends the player's race and flags it as lost, which LateUpdate and ChallengeUnlock both read.
	/// </summary>
	private void TimeRaceOver()
	{
		carAI.SetEndRace(true);
		loseRaceMode = true;
	}

	//Set player position.
	private void SetPosition()
	{
		for (int i = 0; i < cars.Count; i++)
		{
			if (cars [i].gameObject == player)
			{
				labels.position.text = (i+1) + "/" + totalCars;
				// Only the player's index is kept, zero-based, for the finish screen.
				lastPlayerPos = i;
			}
		}
	}
	
	/// <summary>
	/// Moves each marker along the bar by lap completion: x = mapInitPos * completion - mapInitPos
	/// / 2, so with mapInitPos 280 a completion of 0.25 gives -70. Opponent markers are filled in
	/// list order, skipping the player, so there must be at least as many opponent markers as other
	/// cars.
	/// </summary>
	private void SetPositionOnMinimap()
	{
		int pos = 0;
		foreach (IRDSCarControllerAI controller in cars)
		{
			if (controller.gameObject == player)
			{
				minimap.player.transform.localPosition = new Vector3(mapInitPos * controller.GetLapCompletionPercentage() - mapInitPos/2f, 0, 0);
			}
			else
			{
				minimap.opponents[pos].transform.localPosition = new Vector3(mapInitPos * controller.GetLapCompletionPercentage() - mapInitPos/2f, 0, 0);
				pos++;
			}
		}
	}

	/// <summary>
	/// Race shows three opponent markers and OneVsOne shows one; other modes only toggle the panel.
	/// </summary>
	private void SetMiniMapsActive(bool flag)
	{
		if(!flag)
		{
			panels.minimap.SetActive(false);
		}
		else
		{
			panels.minimap.SetActive(true);
			if(GameManager.Progress.RaceMode == RaceModes.Race)
			{
				minimap.minimap.gameObject.SetActive(true);
				minimap.player.gameObject.SetActive(true);
				minimap.opponents[0].gameObject.SetActive(true);
				minimap.opponents[1].gameObject.SetActive(true);
				minimap.opponents[2].gameObject.SetActive(true);
			}
			else if(GameManager.Progress.RaceMode == RaceModes.OneVsOne)
			{
				minimap.minimap.gameObject.SetActive(true);
				minimap.player.gameObject.SetActive(true);
				minimap.opponents[0].gameObject.SetActive(true);
				minimap.opponents[1].gameObject.SetActive(false);
				minimap.opponents[2].gameObject.SetActive(false);
			}
		}
	}
	private void SetSpeed()
	{
		// The reported speed is multiplied by 3.6 and by 4 and rounded: 10 shows "144 KMH".
		labels.speed.text = Mathf.Round(carInput.GetCarSpeed () * 3.6f * 4) + " KMH";
	}

	/// <summary>
	/// Runs only until the race end has been handled once and only after SetPlayerCar has found the
	/// player. The first frame in which carAI reports the end hides the HUD, shows the place and
	/// starts the results sequence; until then it moves the follow camera with speed. The lap timer
	/// and lap count are updated on every frame that gets past the first check.
	/// </summary>
	private void LateUpdate ()
	{
		if( isRaceEnded || !player )
			return;
		
		if(carAI.GetEndRace ())
		{
			isRaceEnded = true;
			stats.SetMiniMapsActive (false);
			panels.gui.SetActive (false);

			panels.coinsLoader.SetActive(false);
			panels.timer.SetActive(false);
			panels.minimap.SetActive(false);
			// With a normal finish, the place image and text come from lastPlayerPos and the place
			// text is stored in LastTrackPlace; a time-out skips placement and always counts as a
			// loss.
			if(!loseRaceMode)
			{
				panels.posicion.SetActive(true);
				panels.posicion.GetComponentInChildren<UITexture>().mainTexture = posTextures[lastPlayerPos];
				
				switch(lastPlayerPos)
				{
				case 0:
					panels.posicion.GetComponentInChildren<UILabel>().text = "1st";
					GameManager.Progress.LastTrackPlace = "1st";
					break;
				case 1:
					panels.posicion.GetComponentInChildren<UILabel>().text = "2nd";
					GameManager.Progress.LastTrackPlace = "2nd";
					break;
				case 2:
					panels.posicion.GetComponentInChildren<UILabel>().text = "3rd";
					GameManager.Progress.LastTrackPlace = "3rd";
					break;
				case 3:
					panels.posicion.GetComponentInChildren<UILabel>().text = "4th";
					GameManager.Progress.LastTrackPlace = "4th";
					break;
				}

				
				carCamera.sidesDamping = 1.5f;
				carCamera.distanceSides = new Vector3(1f,11.0f,15f);
				
				// Only first or second place (index 0 or 1) passes the win flag on;
				// ChallengeUnlock still decides whether the mode's objective was met.
				if(lastPlayerPos < 2)
				{
					StartCoroutine(ShowLoseWinWindow(true));
				}
				else
				{
					StartCoroutine(ShowLoseWinWindow(false));
				}
			}
			else
			{
				StartCoroutine(ShowLoseWinWindow(false));
			}
			
			// Lets the ObstaclesManager added in Awake handle the race end.
			if(GameManager.Progress.RaceMode == RaceModes.Obstacles || GameManager.Progress.RaceMode == RaceModes.Coins)
			{
                SendMessage("RaceEnd", SendMessageOptions.DontRequireReceiver);
			}

			
		}
		else
		{ 
			if (IRDSStatistics.GetCanRace () && !carCamera.forceFreeCamera) {
				carSpeed = carInput.GetCarSpeed ();
				// asumming that min speed is 0
				xyz.y = carSpeed / speedFactor * maxValues.y;
				xyz.x = carSpeed / speedFactor * maxValues.x;
				
				// Once the camera height reaches 7.5, the lower bound is raised to 7.5 and stays
				// there for the rest of the race.
				if ((carCamera.distanceSides.y >= 7.5f))
					initValues.y = 7.5f;

				carCamera.distanceSides.x = Mathf.Clamp (xyz.x, initValues.x, maxValues.x);
				carCamera.distanceSides.y = Mathf.Clamp (xyz.y, initValues.y, maxValues.y);

				// Above topSpeedLimit the height limit is raised by the excess, capped at 5: 3
				// over the limit allows up to 13.
				float speedDiff = carInput.GetCarSpeed() - carInput.topSpeedLimit;
				if (speedDiff > 0)
				{
					speedDiff = Mathf.Min (speedDiff, 5.0f);
					carCamera.distanceSides.y = Mathf.Clamp (xyz.y, initValues.y, maxValues.y + speedDiff);	
				}
			}
		}
		         	
		labels.lapTime.text = FloatToTime(totalTime + carAI.GetCurrentLapTime (), "00:00:000");
		labels.curtotLap.text = carAI.GetLap() + "/" + totalLaps;
	}

    IEnumerator SaveGame()
    {
        DataManager.Save();
		yield return null;
    }
	
	/// <summary>
	/// Computes results first through ChallengeUnlock, then plays win or lose audio, waits for the
	/// car to slow to 5 or less, and reveals the finish screen step by step. Stars appear only when
	/// both the placement flag and isFireworks hold. Every wait uses game time, so this runs only
	/// while timeScale is above 0.
	/// </summary>
	private IEnumerator ShowLoseWinWindow(bool flag)
	{
		ChallengeUnlock();
		
		if(isFireworks)
		{
			AudioManager.Play2D("Win");
		}
		else
		{
			AudioManager.Play2D("Lose");
		}
		// Wait for the car to stop
		while(carInput.GetCarSpeed() > 5f)
		{
			yield return null;
		}
		
		if(isFireworks)
		{
			PoolManager.Pools["Particles"].Spawn("Fireworks_blue",player.transform.position + new Vector3(0f,3f, Random.Range(0,3)),Quaternion.identity);
			AudioManager.Play2D("Fireworks");
			yield return new WaitForSeconds(0.5f);
			PoolManager.Pools["Particles"].Spawn("Fireworks_yellow",player.transform.position + new Vector3(0f,3f, Random.Range(0,3)),Quaternion.identity);
			AudioManager.Play2D("Fireworks");
			yield return new WaitForSeconds(0.5f);
			PoolManager.Pools["Particles"].Spawn("Fireworks_red",player.transform.position + new Vector3(0f,3f, Random.Range(0,3)),Quaternion.identity);
			AudioManager.Play2D("Fireworks");
			yield return new WaitForSeconds(0.5f);
			PoolManager.Pools["Particles"].Spawn("Fireworks_green",player.transform.position + new Vector3(0f,3f, Random.Range(0,3)),Quaternion.identity);
			AudioManager.Play2D("Fireworks");
			yield return new WaitForSeconds(1f);
			// isChallengeUnlock is set only on a first completion, so a replayed win shows the
			// plain win text.
			if(isChallengeUnlock)
			{
				labels.loseWin.text = Localization.Get("Challenge");
			}
			else
			{
				labels.loseWin.text = Localization.Get("Win");
			}
		}
		else
		{
			labels.loseWin.text = Localization.Get("Luck");
		}
		
		// Saves the rewards ChallengeUnlock has already applied before any panel is shown.
		yield return StartCoroutine(SaveGame());
		
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo(0.2f, 0.5f);
		yield return new WaitForSeconds(0.5f);
		panels.posicion.SetActive(false);
		// Hides all stars first; each one shown is then scaled up to its TweenScale target.
		foreach(GameObject star in stars)
		   star.gameObject.SetActive(false);
		
		panels.finish.SetActive(true);
		AudioManager.Play2D("Swing");
		ActiveAnimation.Play(panels.finish.GetComponent<Animation>(), AnimationOrTween.Direction.Forward);
		
		// Best and total times are shown outside the tutorial, and a new-record badge if
		// ChallengeUnlock beat RecordTime.
		if(flag && isFireworks)
		{
			yield return new WaitForSeconds(1f);
			if(GameManager.Progress.RaceMode != RaceModes.Tutorial)
			{
				labels.bestTime.transform.parent.gameObject.SetActive(true);
				labels.bestTime.text = FloatToTime(bestTime, "00:00:000");
				yield return new WaitForSeconds(0.5f);
				labels.totalTime.transform.parent.gameObject.SetActive(true);
				labels.totalTime.text = carAI.GetTotalTimeString()+"";
				if(isNewRecord)
				{
					panels.newRecord.SetActive(true);
					iTween.PunchScale(panels.newRecord,new Vector3(1.05f,1.05f,1f),0.5f);
					yield return new WaitForSeconds(0.5f);
				}
			}
            float fraction;
            fraction = 0;
			stars[0].GetComponent<TweenScale>().to = Vector3.one;
			stars[0].SetActive(true);
			AudioManager.Play2D("Star1");
			yield return new WaitForSeconds(1f);
			// The first star is always full; with 2 or more stars the second is full and the third
			// is scaled by the remainder. Example: 2.52 stars gives a third star at scale 0.52,
			// and 1.7 stars gives a second star at 0.7.
			if(starsCount >= 2)
			{
				stars[1].GetComponent<TweenScale>().to = Vector3.one;
				stars[1].SetActive(true);
				AudioManager.Play2D("Star2");
				yield return new WaitForSeconds(1f);


                fraction = starsCount - 2;
                stars[2].GetComponent<TweenScale>().to = new Vector3(fraction, fraction, fraction);
				stars[2].SetActive(true);
				AudioManager.Play2D("Star3");

			}
			else if(starsCount > 1)
			{
                fraction = starsCount - 1;
                stars[1].GetComponent<TweenScale>().to = new Vector3(fraction, fraction, fraction);
				stars[1].SetActive(true);
				AudioManager.Play2D("Star2");

			}
		}
		yield return new WaitForSeconds(1f);
		// The coin panel is raised by 50 units in the tutorial and on a loss.
		if(GameManager.Progress.RaceMode == RaceModes.Tutorial || !isFireworks)
		{
			panels.coins.transform.localPosition += new Vector3(0f,50f,0f);
		}
		panels.coins.SetActive(true);
		AudioManager.Play2D("Coins2");

		yield return new WaitForSeconds(0.5f);

		// Counts the coin label up to coinsEarned at 50 per second, so 476 coins take about 9.5
		// seconds unless the screen is tapped.
		yield return StartCoroutine(Counter(panels.coins.GetComponentInChildren<UILabel>(), coinsEarned,50f));

		// On a first completion, the coin panel slides aside by 0.3 on x and the gem reward and
		// challenge panel appear next to it.
		if(isChallengeUnlock)
		{
			
			Hashtable args = new Hashtable();
			args.Add("x",0.3f);
			args.Add("time",0.5f);
			iTween.MoveAdd(panels.coins, args);
			
			panels.gems.SetActive(true);
			panels.gems.GetComponentInChildren<UILabel>().text = gemsEarned + "";
			AudioManager.Play2D("Gems");
			
			yield return new WaitForSeconds(1f);
			panels.challenge.SetActive(true);
			iTween.PunchScale(panels.challenge,new Vector3(1.05f,1.05f,1f),0.5f);
		}
		if(isNewCar)
		{
			yield return new WaitForSeconds(0.5f);
			panels.newCar.SetActive(true);
			iTween.PunchScale(panels.newCar,new Vector3(1.05f,1.05f,1f),0.5f);
		}
		if(isNewTrack)
		{
			yield return new WaitForSeconds(0.5f);
			
			// When both a new car and a new track are shown, they are moved 100 units apart so
			// they sit side by side; isNextCar switches the car text to "Car2".
			if(isNewCar)
			{
				panels.newCar.transform.localPosition += new Vector3(100f,0f,0f);
				panels.newTrack.transform.localPosition -= new Vector3(100f,0f,0f);
				if(isNextCar)
				{
					panels.newCar.GetComponentInChildren<UILabel>().text = Localization.Get("Car2");
				}
			}
			
			panels.newTrack.SetActive(true);
			iTween.PunchScale(panels.newTrack,new Vector3(1.05f,1.05f,1f),0.5f);
		}
		if(isNewCountry)
		{
			yield return new WaitForSeconds(0.5f);
			// The same side-by-side layout as for the track, with the new-car panel moved the
			// other way.
			if(isNewCar)
			{
				panels.newCar.transform.localPosition -= new Vector3(100f,0f,0f);
				panels.newCountry.transform.localPosition += new Vector3(100f,0f,0f);
				if(isNextCar)
				{
					panels.newCar.GetComponentInChildren<UILabel>().text = Localization.Get("Car2");
				}
			}
			panels.newCountry.SetActive(true);
			iTween.PunchScale(panels.newCountry,new Vector3(1.05f,1.05f,1f),0.5f);
		}
		yield return new WaitForSeconds(0.5f);
		panels.buttons.SetActive(true);
		// On a loss, share is disabled and the next button is relabelled Menu; either way it goes
		// to Home.
		if(!isFireworks)
		{
			buttons.share.collider.enabled = false;
			buttons.share.GetComponent<UITexture>().mainTexture = textures.buttonGris;
			buttons.next.GetComponentInChildren<UILabel>().text = Localization.Get("Menu");
		}
		else
		{
			buttons.next.GetComponentInChildren<UILabel>().text = Localization.Get("Next");
		}
		yield break;

	}
	
	/// <summary>
	/// Counts the label up at speed units per second; a tap or click jumps straight to the final
	/// value, and a value of 0 or less shows it at once.
	/// </summary>
	private IEnumerator Counter(UILabel label, int value, float speed)
	{
		float initValue = 0;
		while(initValue < value)
		{
			if(Input.GetMouseButtonDown(0))
			{
				label.text = value + "";
				yield break;
			}
			initValue += Time.deltaTime * speed;
			label.text = Mathf.RoundToInt(initValue) + "";
			yield return null;
		}
		label.text = value + "";
	}
	
	private void AddExtraCoins(float percent)
	{
		StartCoroutine(_AddExtraCoins(percent,panels.coins.GetComponentInChildren<UILabel>()));
	}

	/// <summary>
	/// The extra coins, round(coinsEarned * percent), are added to Money and saved before the
	/// count-up, so skipping the animation does not change the reward. Example: 476 coins at 0.5
	/// adds 238, counted at 10 per second from 476 to 714.
	/// </summary>
	private IEnumerator _AddExtraCoins(float percent, UILabel label)
	{
		float initValue = 0;
		int value = Mathf.RoundToInt(coinsEarned*percent);
		GameManager.Progress.Money += value;
		DataManager.Save();
		while(initValue < value)
		{
			if(Input.GetMouseButtonDown(0))
			{
				label.text = (coinsEarned + value) + "";
				yield break;
			}
			initValue += Time.deltaTime * 10f;
			label.text = Mathf.RoundToInt(coinsEarned + initValue) + "";
			yield return null;
		}
		label.text = (coinsEarned + value) + "";
	}
	
	/// <summary>
	/// Results computed by ChallengeUnlock and read by ShowLoseWinWindow and _AddExtraCoins;
	/// starsCount runs from 0 to 3 with a fractional part.
	/// </summary>
	private float starsCount;
	private int coinsEarned;
	private int gemsEarned;
	private bool isNewRecord;
	/// <summary>
	/// True when the race counts as won for the mode; it selects the win audio, fireworks, stars
	/// and full coin reward.
	/// </summary>
	private bool isFireworks;
	private bool isChallengeUnlock;
	private float bestTime;
	private bool isNewCar;
	private string newCarText;
	private bool isNextCar;
	private bool isNewTrack;
	private bool isNewCountry;
	
	/// <summary>
	/// Works out rewards and unlocks from the finished race and writes them into
	/// GameManager.Progress. The tutorial has fixed rewards, and a timed-out Obstacles race earns
	/// nothing. Other modes use the TrackProps entry for the current mode: stars come from bestTime
	/// / total race time, coins are scaled by that ratio on a win or set to WorstCoins on a loss,
	/// and a first win unlocks the next challenge, track or country. Only the first matching entry
	/// is used.
	/// </summary>
	private void ChallengeUnlock()
	{
		//TUTORIAL
		if(GameManager.Progress.RaceMode == RaceModes.Tutorial)
		{
			starsCount = 3;
			coinsEarned = 100;
			isFireworks = true;
						
			//Add reward to player
			GameManager.Progress.Money += coinsEarned;
			GameManager.Progress.FirstPlay = false;
			
			DataManager.Save();
			return;
		}
		
		//No objective
		if(GameManager.Progress.RaceMode == RaceModes.Obstacles && loseRaceMode)
		{
			starsCount = 0;
			coinsEarned = 0;
			gemsEarned = 0;
			return;
		}
		
		//All other modes
		for(int i = 0;i<4;i++)
		{
			if(GameManager.Progress.Levels[GameManager.Progress.SelectedTrackId].TrackProps[trackName][i].RaceModeName == GameManager.Progress.RaceMode)
			{
				bestTime = GameManager.Progress.Levels[GameManager.Progress.SelectedTrackId].TrackProps[trackName][i].BestTime;
				// Above 1 means the race beat bestTime. Example: bestTime 60 and a total of 63
				// give 0.952, so starsCount = 2 + 0.052 * 10 = 2.52; 0.85 gives 1.5, and anything
				// up to 0.8 gives 1.
				float completionTime = bestTime/carAI.GetTotalTime();
				//Stars
				if(completionTime >= 1)
				{
					starsCount = 3;
				}
				else if(completionTime > 0.9f)
				{
					starsCount = 2 + (completionTime - 0.9f)*10;
				}
				else if(completionTime > 0.8f)
				{
					starsCount = 1 + (completionTime - 0.8f)*10;
				}
				else
				{
					starsCount = 1;
				}
				//Win-Lose
				switch(GameManager.Progress.RaceMode)
				{
				case RaceModes.Race: 
					// Race mode counts first or second place as a win; OneVsOne needs first.
					if(lastPlayerPos <= 1)
					isFireworks = true;
					break;
				case RaceModes.Coins: 
					if(GameManager.Progress.CollectedCoins/GameManager.Progress.CoinsToCollect >= 1)
					{
						isFireworks = true;
					}
					break;
				case RaceModes.Obstacles: 
					isFireworks = true;
					break;
				case RaceModes.OneVsOne: 
					if(lastPlayerPos == 0) //True if first place
						isFireworks = true;
					break;
				}
				
				if(isFireworks)
				{
					// Example: Coins 500 at ratio 0.952 gives 476, which is then clamped between
					// WorstCoins and Coins, so a fast race can't pay more than Coins.
					coinsEarned = Mathf.FloorToInt(GameManager.Progress.Levels[GameManager.Progress.SelectedTrackId].TrackProps[trackName][i].Coins*completionTime);
					coinsEarned = Mathf.Clamp(coinsEarned,GameManager.Progress.Levels[GameManager.Progress.SelectedTrackId].TrackProps[trackName][i].WorstCoins,GameManager.Progress.Levels[GameManager.Progress.SelectedTrackId].TrackProps[trackName][i].Coins);
				}
				else
				{
					coinsEarned = GameManager.Progress.Levels[GameManager.Progress.SelectedTrackId].TrackProps[trackName][i].WorstCoins;
				}
				
				GameManager.Progress.Money += coinsEarned;
				labels.coins.text = GameManager.Progress.Money + "";
				//If lose just exit
				if(!isFireworks)
					return;
				
							
				//setChallenge Unlock
				if(!GameManager.Progress.Levels[GameManager.Progress.SelectedTrackId].TrackProps[trackName][i].ChallengeComplete)
				{

					//First Challenge Completion
					GameManager.Progress.Levels[GameManager.Progress.SelectedTrackId].TrackProps[trackName][i].ChallengeComplete = true;
					gemsEarned = GameManager.Progress.Levels[GameManager.Progress.SelectedTrackId].TrackProps[trackName][i].Gems;
					GameManager.Progress.Gems += gemsEarned;
					labels.gems.text = GameManager.Progress.Gems + "";
					GameManager.Progress.Levels[GameManager.Progress.SelectedTrackId].TrackProps[trackName][i].RecordTime =  carAI.GetTotalTime();
					//Unlock next Class
					if(i < 3)
					{
						GameManager.Progress.Levels[GameManager.Progress.SelectedTrackId].TrackProps[trackName][i+1].ChallengeUnlock = true;						
						isChallengeUnlock = true;
					}
					else
					{
						//Unlock next track
						if(GameManager.Progress.Levels.Count > GameManager.Progress.SelectedTrackId)
						{
							// Any track other than the one named "Track4" unlocks the next level,
							// and a OneVsOne win also unlocks a car starting at the opponent's id.
							if(GameManager.Progress.Levels[GameManager.Progress.SelectedTrackId].Name != "Track4")
							{
								GameManager.Progress.Levels[GameManager.Progress.SelectedTrackId+1].LevelUnlock = true;
								if(GameManager.Progress.RaceMode == RaceModes.OneVsOne)
									UnlockNextCar(GameManager.Progress.OpponentCarId);

								isNewTrack = true;
								isChallengeUnlock = true;
							}
							else
							{
								//Unlock next Country
								if(GameManager.Progress.CountryId < 9)
								{
									GameManager.Progress.CountryId += 4;
									GameManager.Progress.Countries[GameManager.Progress.CountryId/4].CountryUnlock = true;
									GameManager.Progress.Country = GameManager.Progress.Countries[GameManager.Progress.CountryId/4].Name;
									string challengeDatabaseKey = GameManager.Progress.Country + "_" + GameManager.Progress.Levels[GameManager.Progress.SelectedTrackId + 1].Name;
									GameManager.Progress.Levels[GameManager.Progress.SelectedTrackId + 1].TrackProps[challengeDatabaseKey][0].ChallengeUnlock = true;

									isNewCountry = true;
								}
								isChallengeUnlock = true;
								UnlockNextCar(GameManager.Progress.OpponentCarId);

							}
						}
						else
						{
							labels.challengeUnlocked.text = "Congrats, you've completed all countries and tracks.";
							isChallengeUnlock = true;
						}	
					}				
				}
				else if(carAI.GetTotalTime() < GameManager.Progress.Levels[GameManager.Progress.SelectedTrackId].TrackProps[trackName][i].RecordTime)// If the record time is greater than this race's time (NEW RECORD)
				{
					GameManager.Progress.Levels[GameManager.Progress.SelectedTrackId].TrackProps[trackName][i].RecordTime =  carAI.GetTotalTime();
					isNewRecord = true;
				}
				
				GameManager.Progress.LastTrackTime = carAI.GetTotalTime();
				GameManager.Progress.Levels[GameManager.Progress.SelectedTrackId].TrackProps[trackName][i].CompleteTime =  carAI.GetTotalTime();

				// After a country change the selected track is set to the new CountryId.
				if(isNewCountry)
				{
					GameManager.Progress.SelectedTrackId = GameManager.Progress.CountryId;
				}
				break;
			}
		}              
	}
	
	/// <summary>
	/// Unlocks the first locked car from nextCarId up to index 19. isNextCar is set when that car
	/// is not the requested one, which switches the finish text to "Car2". If none is locked,
	/// nothing changes.
	/// </summary>
	private void UnlockNextCar(int nextCarId)
	{
		for(int i = nextCarId; i < 20; i++)
		{
			if(GameManager.Progress.Cars[i].CarState == CarState.Locked)
			{
				GameManager.Progress.Cars[i].CarState = CarState.Unlocked;
				isNewCar = true;
				if(i > nextCarId)
				{
					isNextCar = true;
				}
				return;
			}
		}
		return;
	}

	private void Update()
	{
		// Escape pauses only while the race HUD is up, so it does nothing during the pause menu,
		// countdown or results.
		if(Input.GetKeyDown(KeyCode.Escape) && panels.gui.activeSelf)
		{
			PauseGame(null);
		}
	}
	
	/// <summary>
	/// Fires only with a full gauge and while racing: it empties the gauge, sends ActiveNitro to
	/// the player car and starts refilling.
	/// </summary>
	public void ActivateNitro(GameObject button)
	{
		if( player == null || !IRDSStatistics.GetCanRace () )
			return;
		
		if(nitroSprite.fillAmount >= 1)
		{
			nitroSprite.fillAmount = 0;
			player.SendMessage("ActiveNitro",SendMessageOptions.DontRequireReceiver);
			StartCoroutine(ReloadNitro());
		}
	}
	
	/// <summary>
	/// The first reload comes three seconds after InitRace; in the tutorial with button control it
	/// also starts the TutorialManager race.
	/// </summary>
	private void _ReloadNitro()
	{
		if(GameManager.Progress.RaceMode == RaceModes.Tutorial && GameManager.Progress.ControlType == ControlTypes.Buttons)
		{
			GetComponent<TutorialManager>().InitRace();			
		}

		StartCoroutine(ReloadNitro());
	}
	
	/// <summary>
	/// Ends as soon as the gauge reaches 1, so with a full gauge from the FullNitro boost it
	/// returns at once.
	/// </summary>
	private IEnumerator ReloadNitro()
	{
		while (nitroSprite.fillAmount < 1)
		{
			nitroSprite.fillAmount += Time.deltaTime*nitroReloadSpeed;
			yield return null;
		}
	}
        /// <summary>
        /// Formats seconds for display, using whole minutes, seconds modulo 60 and truncated
        /// fractions. Example: 75.1234 with "00:00:000" gives "01:15:123". The formats without
        /// minutes keep only seconds modulo 60, so 75.5 with "00.0" gives "15:5". Any format not
        /// listed returns "error".
        /// </summary>
        public string FloatToTime(float toConvert, string format)
        {
            switch (format)
            {
                case "00.0":
                    return string.Format("{0:00}:{1:0}",
                        Mathf.Floor(toConvert) % 60,
                        Mathf.Floor((toConvert * 10) % 10));
                case "#0.0":
                    return string.Format("{0:#0}:{1:0}",
                        Mathf.Floor(toConvert) % 60,
                        Mathf.Floor((toConvert * 10) % 10));

                case "00.00":
                    return string.Format("{0:00}:{1:00}",
                        Mathf.Floor(toConvert) % 60,
                        Mathf.Floor((toConvert * 100) % 100));
                case "00.000":
                    return string.Format("{0:00}:{1:000}",
                        Mathf.Floor(toConvert) % 60,
                        Mathf.Floor((toConvert * 1000) % 1000));
                case "#00.000":
                    return string.Format("{0:#00}:{1:000}",
                        Mathf.Floor(toConvert) % 60,
                        Mathf.Floor((toConvert * 1000) % 1000));

                case "#0:00":
                    return string.Format("{0:#0}:{1:00}",
                        Mathf.Floor(toConvert / 60),
                        Mathf.Floor(toConvert) % 60);
                case "#00:00":
                    return string.Format("{0:#00}:{1:00}",
                        Mathf.Floor(toConvert / 60),
                        Mathf.Floor(toConvert) % 60);
                case "0:00.0":
                    return string.Format("{0:0}:{1:00}.{2:0}",
                        Mathf.Floor(toConvert / 60),
                        Mathf.Floor(toConvert) % 60,
                        Mathf.Floor((toConvert * 10) % 10));
                case "#0:00.0":
                    return string.Format("{0:#0}:{1:00}.{2:0}",
                        Mathf.Floor(toConvert / 60),
                        Mathf.Floor(toConvert) % 60,
                        Mathf.Floor((toConvert * 10) % 10));
                case "0:00.00":
                    return string.Format("{0:0}:{1:00}.{2:00}",
                        Mathf.Floor(toConvert / 60),
                        Mathf.Floor(toConvert) % 60,
                        Mathf.Floor((toConvert * 100) % 100));
                case "#0:00.00":
                    return string.Format("{0:#0}:{1:00}.{2:00}",
                        Mathf.Floor(toConvert / 60),
                        Mathf.Floor(toConvert) % 60,
                        Mathf.Floor((toConvert * 100) % 100));
                case "0:00.000":
                    return string.Format("{0:0}:{1:00}.{2:000}",
                        Mathf.Floor(toConvert / 60),
                        Mathf.Floor(toConvert) % 60,
                        Mathf.Floor((toConvert * 1000) % 1000));
                case "00:00:000":
                    return string.Format("{0:00}:{1:00}:{2:000}",
                        Mathf.Floor(toConvert / 60),
                        Mathf.Floor(toConvert) % 60,
                        Mathf.Floor((toConvert * 1000) % 1000));
                case "#0:00.000":
                    return string.Format("{0:#0}:{1:00}.{2:000}",
                        Mathf.Floor(toConvert / 60),
                        Mathf.Floor(toConvert) % 60,
                        Mathf.Floor((toConvert * 1000) % 1000));
                default:
                    return "error";
            }
        }


	}
