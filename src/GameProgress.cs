/*
 * GameProgress gathers all of the player's saved state in one object, which GameManager.Progress
 * exposes to the rest of the game. The private fields carry SerializeField so that Unity's
 * serializer stores them even though they are private, and each is reached through a plain
 * property. Car's upgrade and purchase methods check and lower Money through this object.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class GameProgress {

    [SerializeField]
    private List<Country> countries;
    [SerializeField]
    private List<Level> levels;
    [SerializeField]
    int money;
    [SerializeField]
    int gems;
    [SerializeField]
    float collectedCoins = 1;
    [SerializeField]
    float coinsMultiplier;
    [SerializeField]
    int coinsToCollect;
    [SerializeField]
    float timeLimit;
    [SerializeField]
    float lastTrackTime;
    [SerializeField]
    string lastTrackPlace;
    [SerializeField]
    long lastTimeFacebook;
    [SerializeField]
    string language;
    //Selection
    [SerializeField]
    private string country = string.Empty;
    [SerializeField]
    private int countryId;
    [SerializeField]
    private int selectedTrackId;
    [SerializeField]
    private int selectedCarId;
    [SerializeField]
    private bool isPaused;
    /// <summary>
    /// firstPlay and sfxOnOff start true, so a new progress object reports a first play with sound
    /// effects on.
    /// </summary>
    [SerializeField]
    private bool firstPlay = true;
    [SerializeField]
    private bool sfxOnOff = true;
    /// <summary>
    /// Created empty, so cars can be added straight away on a new object.
    /// </summary>
    [SerializeField]
    private List<Car> cars = new List<Car>();
    [SerializeField]
    private RaceModes raceMode;
    [SerializeField]
    private ControlTypes controlType;
    [SerializeField]
    private int opponentCarId;
    [SerializeField]
    private int rateTime;

    #region Properties
    public List<Country> Countries { get { return this.countries; } set { this.countries = value; } }
    public List<Level> Levels { get { return this.levels; } set { this.levels = value; } }
    /// <summary>
    /// The setter accepts any value, negative included; Car's methods compare the balance with the
    /// price before subtracting, so they never push it below zero themselves.
    /// </summary>
    public int Money { get { return this.money; } set { this.money = value; } }
    public int Gems { get { return this.gems; } set { this.gems = value; } }
    public float CollectedCoins { get { return this.collectedCoins; } set { this.collectedCoins = value; } }
    public float CoinsMultiplier { get { return this.coinsMultiplier; } set { this.coinsMultiplier = value; } }
    public int CoinsToCollect { get { return this.coinsToCollect; } set { this.coinsToCollect = value; } }
    public float TimeLimit { get { return this.timeLimit; } set { this.timeLimit = value; } }
    public float LastTrackTime { get { return this.lastTrackTime; } set { this.lastTrackTime = value; } }
    public string LastTrackPlace { get { return this.lastTrackPlace; } set { this.lastTrackPlace = value; } }
    public long LastTimeFacebook { get { return this.lastTimeFacebook; } set { this.lastTimeFacebook = value; } }
    public string Language { get { return this.language; } set { this.language = value; } }
    public string Country { get { return this.country; } set { this.country = value; } }
    public int CountryId { get { return this.countryId; } set { this.countryId = value; } }
    public int SelectedTrackId { get { return this.selectedTrackId; } set { this.selectedTrackId = value; } }
    public int SelectedCarId { get { return this.selectedCarId; } set { this.selectedCarId = value; } }
    public bool IsPaused { get { return this.isPaused; } set { this.isPaused = value; } }
    public bool FirstPlay { get { return this.firstPlay; } set { this.firstPlay = value; } }
    public bool SfxOnOff { get { return this.sfxOnOff; } set { this.sfxOnOff = value; } }
    public List<Car> Cars { get { return this.cars; } set { this.cars = value; } }
    public RaceModes RaceMode { get { return this.raceMode; } set { this.raceMode = value; } }
    public ControlTypes ControlType { get { return this.controlType; } set { this.controlType = value; } }
    public int OpponentCarId { get { return this.opponentCarId; } set { this.opponentCarId = value; } }
    public int RateTime { get { return this.rateTime; } set { this.rateTime = value; } }
    #endregion
}
