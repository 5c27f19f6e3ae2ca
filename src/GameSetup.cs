/*
 * Builds the default save data for the racing game and decides at start-up whether to rebuild it.
 * Awake rebuilds for one of three reasons: the DeleteData Inspector switch is set, the stored
 * BuildVersion differs from the buildVersion field, or a loaded save still has FirstPlay set.
 * Otherwise it keeps the loaded data. CreateData writes into GameManager.Progress the language,
 * sixteen levels, four countries, the starting money and gems, and twenty-five cars, then calls
 * DataManager.Save as its final step. The per-level and per-car methods only fill shared state.
 * Each level method reaches into Progress.Levels, which must already hold sixteen entries, and
 * each car method appends one Car to the cars field in ID order.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// MonoBehaviour whose only entry point is Awake. Unity calls Awake once when this component's
/// object is loaded, and before Start runs on this component, so the rebuild decision is made as
/// early as this object allows.
/// </summary>
public class GameSetup : MonoBehaviour {

    /// <summary>
    /// Compared with the float stored under the PlayerPrefs key BuildVersion. Changing this number
    /// makes every install whose stored value differs take the rebuild path, which replaces levels,
    /// cars, money, gems and countries with the defaults below. On a first launch nothing is stored
    /// yet, so GetFloat returns its default of 0. Since 0 differs from 0.058, a fresh install takes
    /// the rebuild path too.
    /// </summary>
    private float buildVersion = 0.058f;

    /// <summary>
    /// Starting balances copied into GameManager.Progress by CreateData. As public fields of a
    /// MonoBehaviour they are set in the Unity Inspector. If left unset they are 0, so a rebuilt
    /// save then starts with no money and no gems.
    /// </summary>
    public int money;
    public int gems;
    /// <summary>
    /// When ticked in the Inspector, Awake rebuilds on every load and skips both the version check
    /// and DataManager.Load. Nothing in this class clears the flag, so progress is reset each time
    /// this component awakes while it stays ticked.
    /// </summary>
    public bool DeleteData;
    public int achievements;

    /// <summary>
    /// Filled by the twenty-five car setup methods, each appending exactly one Car. List index
    /// equals Car.ID (car 0 at index 0 through car 24 at index 24) only as long as CreateData calls
    /// them in ID order. The list starts empty for each component instance and nothing here clears
    /// it.
    /// </summary>
    List<Car> cars = new List<Car>();

    /// <summary>
    /// Takes one of three routes. Each route ends either with CreateData having rebuilt and saved
    /// everything, or with the loaded save left in place.
    /// </summary>
    private void Awake() {

        // DeleteData overrides everything else. CreateData runs without reading the stored version
        // and without loading the existing save.
        if (DeleteData)
        {
            CreateData();
        }
        else
        {
            // Version gate. Only CreateData writes BuildVersion, so a mismatch means the save was
            // last built under another buildVersion value, or was never built. Example: a device
            // that last ran with 0.057 reads 0.057, which is not equal to 0.058, so it is rebuilt.
            if (PlayerPrefs.GetFloat("BuildVersion") != buildVersion)
            {
                // The TW key is overwritten with string.Empty here and again at the top of
                // CreateData. DataManager.Load is never called on this path, so CreateData fills
                // GameManager.Progress without the old save having been read.
                PlayerPrefs.SetString("TW", string.Empty);
                CreateData();
            }
            else
            {
                // Only the matching-version path loads the save. The FirstPlay check below depends
                // on this: it reads the Progress that Load has just filled.
                DataManager.Load();

                // A save that matches the version but still has FirstPlay set is rebuilt,
                // overwriting what Load produced. CreateData itself does not assign FirstPlay.
                if (GameManager.Progress.FirstPlay)
                {
                    CreateData();
                }
            }
        }
    }

    /// <summary>
    /// Writes a complete default save into GameManager.Progress. DataManager.Save is its last step,
    /// so if an earlier step throws, Save is not reached, though the two PlayerPrefs writes at the
    /// top have already been made. Order matters: Levels must be assigned before SetupLevels, which
    /// indexes into it. The order of the car calls fixes each car's position in the cars field.
    /// </summary>
    private void CreateData()
    {
        PlayerPrefs.SetString("TW", string.Empty);
        // Storing buildVersion here is what stops the version gate in Awake from rebuilding again
        // on the next launch. The DeleteData path reaches this write too.
        PlayerPrefs.SetFloat("BuildVersion", buildVersion);

        // Maps the device language reported by Unity to one of four strings. Any language not
        // listed, for example French or German, falls to the default branch and becomes English,
        // the same result as the explicit English case.
        switch (Application.systemLanguage)
        {
            case SystemLanguage.English:
                GameManager.Progress.Language = "English";
                break;

            case SystemLanguage.Spanish:
                GameManager.Progress.Language = "Spanish";
                break;

            case SystemLanguage.Portuguese:
                GameManager.Progress.Language = "Portuguese";
                break;

            case SystemLanguage.Russian:
                GameManager.Progress.Language = "Russian";
                break;

            default:
                GameManager.Progress.Language = "English";
                break;
        }

        // Sixteen empty Level objects, four tracks for each of four countries. SetupLevel1 to
        // SetupLevel16 then fill indices 0 to 15. The count must match those methods: with fewer
        // entries, the later methods would index past the end of the list and throw.
        List<Level> levels = new List<Level>();

        for (int i = 0; i < 16; i++)
        {
            levels.Add(new Level());
        }

        // Assigned before SetupLevels because every SetupLevel method reaches its Level through
        // GameManager.Progress.Levels[i], not through this local list.
        GameManager.Progress.Levels = levels;

        // The levels' OneVsOne entries name opponents by car ID 1 to 15. The cars themselves are
        // only built further down, so no level method looks up a Car here.
        SetupLevels();

        // Assigned while the cars field is still empty. The car setup calls further down append to
        // the cars field afterwards.
        GameManager.Progress.Cars = cars;
        // Money and gems come straight from the Inspector fields, so any rebuild resets both
        // balances to those values, whatever the player had before.
        GameManager.Progress.Money = money;
        GameManager.Progress.Gems = gems;

        // Four countries. Each Id equals the index in Progress.Levels, and also the Level Id, of
        // that country's first track: Brazil 0, Japan 4, Canada 8, Arabia 12.
        List<Country> countries = new List<Country>();

        for (int i = 0; i < 4; i++)
        {
            countries.Add(new Country());
        }

        GameManager.Progress.Countries = countries;

        // Brazil is the only country created with CountryUnlock true.
        GameManager.Progress.Countries[0].CountryUnlock = true;
        GameManager.Progress.Countries[0].Id = 0;
        GameManager.Progress.Countries[0].Name = "Brazil";

        // These three start locked, even though the first Level of each (indices 4, 8 and 12) is
        // created with LevelUnlock true. The two flags are set independently here.
        GameManager.Progress.Countries[1].CountryUnlock = false;
        GameManager.Progress.Countries[1].Id = 4;
        GameManager.Progress.Countries[1].Name = "Japan";

        GameManager.Progress.Countries[2].CountryUnlock = false;
        GameManager.Progress.Countries[2].Id = 8;
        GameManager.Progress.Countries[2].Name = "Canada";

        GameManager.Progress.Countries[3].CountryUnlock = false;
        GameManager.Progress.Countries[3].Id = 12;
        GameManager.Progress.Countries[3].Name = "Arabia";

        // One call per car in ID order 0 to 24, five per CarType group: Sport 0–4, SS 5–9, GT
        // 10–14, Formula 15–19, Classic 20–24. Reordering these calls changes the list index at
        // which each car lands, while each Car.ID stays as its own method sets it.
        SetupMustang();
        SetupCamaro();
        SetupFordGT();
        SetupViper();
        SetupR8();

        SetupSagaris();
        SetupItalia();
        SetupMclaren();
        SetupAventador();
        SetupSpyder();

        SetupAlfa();
        SetupMaserati();
        SetupBentley();
        SetupOne77();
        SetupSLR();

        SetupEvora();
        SetupHuayra();
        SetupAgera();
        SetupVeyron();
        SetupZonda();

        SetupJaguar();
        SetupCobra();
        Setup250GTO();
        SetupCorvette();
        Setup300SL();

        // Persists everything assigned above in a single call at the very end.
        DataManager.Save();
    }

    /// <summary>
    /// Runs the sixteen level fillers in index order. Each writes only to its own Levels entry, so
    /// the order does not change the result, but all of them need Progress.Levels to hold at least
    /// sixteen entries.
    /// </summary>
    private void SetupLevels()
    {
        SetupLevel1();
        SetupLevel2();
        SetupLevel3();
        SetupLevel4();
        SetupLevel5();
        SetupLevel6();
        SetupLevel7();
        SetupLevel8();
        SetupLevel9();
        SetupLevel10();
        SetupLevel11();
        SetupLevel12();
        SetupLevel13();
        SetupLevel14();
        SetupLevel15();
        SetupLevel16();
    }

    /// <summary>
    /// Fills Levels[0], the first Brazil track and the only level whose country starts unlocked.
    /// The other fifteen level methods repeat this shape: identity fields, then four RaceMode
    /// entries in the fixed order Race, Obstacles, Coins, OneVsOne, stored under the key
    /// Country_Name.
    /// </summary>
    private void SetupLevel1()
    {
        // Id is the level's list index written as a string, here "0". That is also the value of
        // Countries[0].Id, stored there as an int.
        GameManager.Progress.Levels[0].Id = "0";
        GameManager.Progress.Levels[0].Name = "Track1";
        GameManager.Progress.Levels[0].Country = "Brazil";
        GameManager.Progress.Levels[0].LevelUnlock = true;

        // The index in this list selects the mode: 0 Race, 1 Obstacles, 2 Coins, 3 OneVsOne. In
        // every level only the Race entry starts with ChallengeUnlock true.
        List<RaceMode> trackProps = new List<RaceMode>();

        for (int i = 0; i < 4; i++)
        {
            trackProps.Add(new RaceMode());
        }

        // Race sets no RaceTime, MinCoins or OpponentCarId, so those keep whatever values
        // RaceMode's constructor gives them.
        trackProps[0].RaceModeName      = RaceModes.Race;
        trackProps[0].Coins             = 130;
        // In every mode of every level, WorstCoins stays below Coins. Here it is 30 against 130, a
        // gap of 100.
        trackProps[0].WorstCoins        = 30;
        trackProps[0].Gems              = 2;
        trackProps[0].BestTime          = 40;
        trackProps[0].ChallengeUnlock   = true;

        // Obstacles is the only mode given a RaceTime, and in every level RaceTime is larger than
        // its own BestTime. Here it is 50 against 44, a gap of 6.
        trackProps[1].RaceModeName      = RaceModes.Obstacles;
        trackProps[1].Coins             = 140;
        trackProps[1].WorstCoins        = 40;
        trackProps[1].Gems              = 3;
        trackProps[1].BestTime          = 44f;
        trackProps[1].RaceTime          = 50f;
        trackProps[1].ChallengeUnlock   = false;

        // Coins mode adds MinCoins, 40 on this track. Its Coins and WorstCoins rewards equal those
        // of the Obstacles entry, 140 and 40, and that equality holds on all sixteen tracks.
        trackProps[2].RaceModeName      = RaceModes.Coins;
        trackProps[2].Coins             = 140;
        trackProps[2].WorstCoins        = 40;
        trackProps[2].Gems              = 3;
        trackProps[2].BestTime          = 42;
        trackProps[2].MinCoins          = 40;
        trackProps[2].ChallengeUnlock   = false;

        // OneVsOne pays the most coins and gems in every level: here 150 coins and 5 gems, against
        // 2 gems for Race and 3 for the two middle modes. Its BestTime of 38 is also the lowest of
        // the four modes on this track.
        trackProps[3].RaceModeName      = RaceModes.OneVsOne;
        trackProps[3].Coins             = 150;
        trackProps[3].WorstCoins        = 50;
        trackProps[3].Gems              = 5;
        trackProps[3].BestTime          = 38;
        // Opponent ID 1 is the Car.ID of the second car built in CreateData. Levels[1] uses the
        // same opponent, so this is the only level whose OpponentCarId differs from its list
        // index.
        trackProps[3].OpponentCarId     = 1;
        trackProps[3].ChallengeUnlock   = false;

        // The key is Country, an underscore, then Name, giving Brazil_Track1. Calling Add on the
        // level's TrackProps requires that collection to be non-null when this runs.
        GameManager.Progress.Levels[0].TrackProps.Add("Brazil_Track1", trackProps);
    }

    /// <summary>
    /// Second Brazil track, Levels[1], created locked. Every reward rises over track 1: Race coins
    /// go 130 to 140, and OneVsOne coins go 150 to 180.
    /// </summary>
    private void SetupLevel2()
    {
        GameManager.Progress.Levels[1].Id = "1";
        GameManager.Progress.Levels[1].Name = "Track2";
        GameManager.Progress.Levels[1].Country = "Brazil";
        GameManager.Progress.Levels[1].LevelUnlock = false;

        List<RaceMode> trackProps = new List<RaceMode>();

        for (int i = 0; i < 4; i++)
        {
            trackProps.Add(new RaceMode());
        }

        trackProps[0].RaceModeName      = RaceModes.Race;
        trackProps[0].Coins             = 140;
        trackProps[0].WorstCoins        = 40;
        trackProps[0].Gems              = 2;
        // Race BestTime is 60 here. The other modes' targets are 65, 63 and 58, so OneVsOne again
        // holds the lowest BestTime on the track.
        trackProps[0].BestTime          = 60f;
        trackProps[0].ChallengeUnlock   = true;

        trackProps[1].RaceModeName      = RaceModes.Obstacles;
        trackProps[1].Coins             = 150;
        trackProps[1].WorstCoins        = 50;
        trackProps[1].Gems              = 3;
        trackProps[1].BestTime          = 65f;
        // RaceTime 70 over BestTime 65 leaves a gap of 5, the smallest in Brazil.
        trackProps[1].RaceTime          = 70f;
        trackProps[1].ChallengeUnlock   = false;

        trackProps[2].RaceModeName      = RaceModes.Coins;
        trackProps[2].Coins             = 150;
        trackProps[2].WorstCoins        = 50;
        trackProps[2].Gems              = 3;
        trackProps[2].BestTime          = 63;
        // MinCoins jumps from 40 on track 1 to 100 here, the largest single rise between
        // neighbouring tracks.
        trackProps[2].MinCoins          = 100;
        trackProps[2].ChallengeUnlock   = false;

        trackProps[3].RaceModeName      = RaceModes.OneVsOne;
        trackProps[3].Coins             = 180;
        trackProps[3].WorstCoins        = 80;
        trackProps[3].Gems              = 5;
        trackProps[3].BestTime          = 58;
        // From here to the end, OpponentCarId equals the level's list index: Levels[1] uses car 1,
        // and so on up to Levels[15] with car 15.
        trackProps[3].OpponentCarId     = 1;
        trackProps[3].ChallengeUnlock   = false;

        // Stored under Brazil_Track2, the same Country_Name pattern as track 1.
        GameManager.Progress.Levels[1].TrackProps.Add("Brazil_Track2", trackProps);
    }

    /// <summary>
    /// Levels[2], third Brazil track, created locked. Race coins 160 and OneVsOne coins 200
    /// continue the rise from track 2.
    /// </summary>
    private void SetupLevel3()
    {
        GameManager.Progress.Levels[2].Id = "2";
        GameManager.Progress.Levels[2].Name = "Track3";
        GameManager.Progress.Levels[2].Country = "Brazil";
        GameManager.Progress.Levels[2].LevelUnlock = false;

        List<RaceMode> trackProps = new List<RaceMode>();

        for (int i = 0; i < 4; i++)
        {
            trackProps.Add(new RaceMode());
        }

        trackProps[0].RaceModeName      = RaceModes.Race;
        trackProps[0].Coins             = 160;
        trackProps[0].WorstCoins        = 50;
        trackProps[0].Gems              = 2;
        trackProps[0].BestTime          = 64f;
        trackProps[0].ChallengeUnlock   = true;

        trackProps[1].RaceModeName      = RaceModes.Obstacles;
        trackProps[1].Coins             = 170;
        trackProps[1].WorstCoins        = 60;
        trackProps[1].Gems              = 3;
        // BestTime 72 with RaceTime 80 gives a gap of 8, the widest of the four Brazil tracks,
        // whose gaps run 6, 5, 8 and 6.
        trackProps[1].BestTime          = 72f;
        trackProps[1].RaceTime          = 80f;
        trackProps[1].ChallengeUnlock   = false;

        trackProps[2].RaceModeName      = RaceModes.Coins;
        trackProps[2].Coins             = 170;
        trackProps[2].WorstCoins        = 60;
        trackProps[2].Gems              = 3;
        trackProps[2].BestTime          = 70;
        // MinCoins 135. Track 4 repeats this value, along with this Coins BestTime of 70.
        trackProps[2].MinCoins          = 135;
        trackProps[2].ChallengeUnlock   = false;

        trackProps[3].RaceModeName      = RaceModes.OneVsOne;
        trackProps[3].Coins             = 200;
        trackProps[3].WorstCoins        = 90;
        trackProps[3].Gems              = 5;
        trackProps[3].BestTime          = 60;
        // Opponent car 2, matching this level's index.
        trackProps[3].OpponentCarId     = 2;
        trackProps[3].ChallengeUnlock   = false;

        // Stored under Brazil_Track3.
        GameManager.Progress.Levels[2].TrackProps.Add("Brazil_Track3", trackProps);
    }

    /// <summary>
    /// Last Brazil track, Levels[3], created locked. The Coins entry keeps track 3's BestTime 70
    /// and MinCoins 135 but pays more, 200 coins instead of 170.
    /// </summary>
    private void SetupLevel4()
    {
        GameManager.Progress.Levels[3].Id = "3";
        GameManager.Progress.Levels[3].Name = "Track4";
        GameManager.Progress.Levels[3].Country = "Brazil";
        GameManager.Progress.Levels[3].LevelUnlock = false;

        List<RaceMode> trackProps = new List<RaceMode>();

        for (int i = 0; i < 4; i++)
        {
            trackProps.Add(new RaceMode());
        }

        trackProps[0].RaceModeName      = RaceModes.Race;
        trackProps[0].Coins             = 180;
        trackProps[0].WorstCoins        = 60;
        trackProps[0].Gems              = 2;
        trackProps[0].BestTime          = 65f;
        trackProps[0].ChallengeUnlock   = true;

        trackProps[1].RaceModeName      = RaceModes.Obstacles;
        trackProps[1].Coins             = 200;
        trackProps[1].WorstCoins        = 70;
        trackProps[1].Gems              = 3;
        trackProps[1].BestTime          = 72f;
        // RaceTime 78 against BestTime 72, a gap of 6.
        trackProps[1].RaceTime          = 78f;
        trackProps[1].ChallengeUnlock   = false;

        trackProps[2].RaceModeName      = RaceModes.Coins;
        trackProps[2].Coins             = 200;
        trackProps[2].WorstCoins        = 70;
        trackProps[2].Gems              = 3;
        trackProps[2].BestTime          = 70;
        trackProps[2].MinCoins          = 135;
        trackProps[2].ChallengeUnlock   = false;

        trackProps[3].RaceModeName      = RaceModes.OneVsOne;
        trackProps[3].Coins             = 240;
        trackProps[3].WorstCoins        = 100;
        trackProps[3].Gems              = 5;
        trackProps[3].BestTime          = 63;
        // Opponent car 3. OneVsOne pays 240 coins and at worst 100.
        trackProps[3].OpponentCarId     = 3;
        trackProps[3].ChallengeUnlock   = false;

        // Stored under Brazil_Track4.
        GameManager.Progress.Levels[3].TrackProps.Add("Brazil_Track4", trackProps);
    }

    /// <summary>
    /// First Japan track, Levels[4], created with LevelUnlock true, like the first track of every
    /// country. Its index 4 equals Countries[1].Id. CreateData creates that country with
    /// CountryUnlock false, even though this level is marked unlocked.
    /// </summary>
    private void SetupLevel5()
    {
        GameManager.Progress.Levels[4].Id = "4";
        GameManager.Progress.Levels[4].Name = "Track1";
        GameManager.Progress.Levels[4].Country = "Japan";
        GameManager.Progress.Levels[4].LevelUnlock = true;

        List<RaceMode> trackProps = new List<RaceMode>();

        for (int i = 0; i < 4; i++)
        {
            trackProps.Add(new RaceMode());
        }

        trackProps[0].RaceModeName      = RaceModes.Race;
        // Race pays 240 coins, up from 180 on the last Brazil track. WorstCoins stays at 60, the
        // same as there.
        trackProps[0].Coins             = 240;
        trackProps[0].WorstCoins        = 60;
        trackProps[0].Gems              = 2;
        trackProps[0].BestTime          = 52f;
        trackProps[0].ChallengeUnlock   = true;

        trackProps[1].RaceModeName      = RaceModes.Obstacles;
        trackProps[1].Coins             = 280;
        trackProps[1].WorstCoins        = 80;
        trackProps[1].Gems              = 3;
        trackProps[1].BestTime          = 58f;
        // RaceTime 64 against BestTime 58, a gap of 6.
        trackProps[1].RaceTime          = 64f;
        trackProps[1].ChallengeUnlock   = false;

        trackProps[2].RaceModeName      = RaceModes.Coins;
        trackProps[2].Coins             = 280;
        trackProps[2].WorstCoins        = 80;
        trackProps[2].Gems              = 3;
        trackProps[2].BestTime          = 56;
        // MinCoins 90, lower than the 135 of the last Brazil tracks. Each new country's first
        // track starts its coin target below the previous country's last track: 135 to 90, 160 to
        // 140, and 185 to 150.
        trackProps[2].MinCoins          = 90;
        trackProps[2].ChallengeUnlock   = false;

        trackProps[3].RaceModeName      = RaceModes.OneVsOne;
        trackProps[3].Coins             = 340;
        trackProps[3].WorstCoins        = 100;
        trackProps[3].Gems              = 5;
        trackProps[3].BestTime          = 50;
        // Opponent car 4. Coins rise to 340 and WorstCoins to 100.
        trackProps[3].OpponentCarId     = 4;
        trackProps[3].ChallengeUnlock   = false;

        // Stored under Japan_Track1.
        GameManager.Progress.Levels[4].TrackProps.Add("Japan_Track1", trackProps);
    }

    /// <summary>
    /// Levels[5], second Japan track, created locked. Race pays 280 coins with the same WorstCoins
    /// of 60 as track 1.
    /// </summary>
    private void SetupLevel6()
    {
        GameManager.Progress.Levels[5].Id = "5";
        GameManager.Progress.Levels[5].Name = "Track2";
        GameManager.Progress.Levels[5].Country = "Japan";
        GameManager.Progress.Levels[5].LevelUnlock = false;

        List<RaceMode> trackProps = new List<RaceMode>();

        for (int i = 0; i < 4; i++)
        {
            trackProps.Add(new RaceMode());
        }

        trackProps[0].RaceModeName      = RaceModes.Race;
        trackProps[0].Coins             = 280;
        trackProps[0].WorstCoins        = 60;
        trackProps[0].Gems              = 2;
        trackProps[0].BestTime          = 65f;
        trackProps[0].ChallengeUnlock   = true;

        trackProps[1].RaceModeName      = RaceModes.Obstacles;
        trackProps[1].Coins             = 320;
        trackProps[1].WorstCoins        = 80;
        trackProps[1].Gems              = 3;
        trackProps[1].BestTime          = 72f;
        // RaceTime 80 against BestTime 72, a gap of 8.
        trackProps[1].RaceTime          = 80f;
        trackProps[1].ChallengeUnlock   = false;

        trackProps[2].RaceModeName      = RaceModes.Coins;
        trackProps[2].Coins             = 320;
        trackProps[2].WorstCoins        = 80;
        trackProps[2].Gems              = 3;
        trackProps[2].BestTime          = 68;
        // MinCoins 120, up from 90.
        trackProps[2].MinCoins          = 120;
        trackProps[2].ChallengeUnlock   = false;

        trackProps[3].RaceModeName      = RaceModes.OneVsOne;
        trackProps[3].Coins             = 360;
        trackProps[3].WorstCoins        = 100;
        trackProps[3].Gems              = 5;
        trackProps[3].BestTime          = 62;
        // Opponent car 5, with BestTime 62 the lowest target on this track.
        trackProps[3].OpponentCarId     = 5;
        trackProps[3].ChallengeUnlock   = false;

        // Stored under Japan_Track2.
        GameManager.Progress.Levels[5].TrackProps.Add("Japan_Track2", trackProps);
    }

    /// <summary>
    /// Levels[6], third Japan track, created locked. Its Race BestTime of 80 is above every Brazil
    /// Race target (40, 60, 64, 65).
    /// </summary>
    private void SetupLevel7()
    {
        GameManager.Progress.Levels[6].Id = "6";
        GameManager.Progress.Levels[6].Name = "Track3";
        GameManager.Progress.Levels[6].Country = "Japan";
        GameManager.Progress.Levels[6].LevelUnlock = false;

        List<RaceMode> trackProps = new List<RaceMode>();

        for (int i = 0; i < 4; i++)
        {
            trackProps.Add(new RaceMode());
        }

        trackProps[0].RaceModeName      = RaceModes.Race;
        trackProps[0].Coins             = 320;
        trackProps[0].WorstCoins        = 80;
        trackProps[0].Gems              = 2;
        trackProps[0].BestTime          = 80f;
        trackProps[0].ChallengeUnlock   = true;

        trackProps[1].RaceModeName      = RaceModes.Obstacles;
        trackProps[1].Coins             = 360;
        trackProps[1].WorstCoins        = 90;
        trackProps[1].Gems              = 3;
        trackProps[1].BestTime          = 86f;
        // RaceTime 95 against BestTime 86, a gap of 9.
        trackProps[1].RaceTime          = 95f;
        trackProps[1].ChallengeUnlock   = false;

        trackProps[2].RaceModeName      = RaceModes.Coins;
        trackProps[2].Coins             = 360;
        trackProps[2].WorstCoins        = 90;
        trackProps[2].Gems              = 3;
        trackProps[2].BestTime          = 84;
        // MinCoins 140.
        trackProps[2].MinCoins          = 140;
        trackProps[2].ChallengeUnlock   = false;

        trackProps[3].RaceModeName      = RaceModes.OneVsOne;
        trackProps[3].Coins             = 400;
        trackProps[3].WorstCoins        = 110;
        trackProps[3].Gems              = 5;
        trackProps[3].BestTime          = 75;
        // Opponent car 6. OneVsOne pays 400 coins and at worst 110.
        trackProps[3].OpponentCarId     = 6;
        trackProps[3].ChallengeUnlock   = false;

        // Stored under Japan_Track3.
        GameManager.Progress.Levels[6].TrackProps.Add("Japan_Track3", trackProps);
    }

    /// <summary>
    /// Last Japan track, Levels[7], created locked. Race pays 360 and at worst 90.
    /// </summary>
    private void SetupLevel8()
    {
        GameManager.Progress.Levels[7].Id = "7";
        GameManager.Progress.Levels[7].Name = "Track4";
        GameManager.Progress.Levels[7].Country = "Japan";
        GameManager.Progress.Levels[7].LevelUnlock = false;

        List<RaceMode> trackProps = new List<RaceMode>();

        for (int i = 0; i < 4; i++)
        {
            trackProps.Add(new RaceMode());
        }

        trackProps[0].RaceModeName      = RaceModes.Race;
        trackProps[0].Coins             = 360;
        trackProps[0].WorstCoins        = 90;
        trackProps[0].Gems              = 2;
        trackProps[0].BestTime          = 88f;
        trackProps[0].ChallengeUnlock   = true;

        trackProps[1].RaceModeName      = RaceModes.Obstacles;
        trackProps[1].Coins             = 400;
        trackProps[1].WorstCoins        = 110;
        trackProps[1].Gems              = 3;
        trackProps[1].BestTime          = 96f;
        // RaceTime 105 against BestTime 96, a gap of 9, the same as track 3 and the widest in
        // Japan.
        trackProps[1].RaceTime          = 105f;
        trackProps[1].ChallengeUnlock   = false;

        trackProps[2].RaceModeName      = RaceModes.Coins;
        trackProps[2].Coins             = 400;
        trackProps[2].WorstCoins        = 110;
        trackProps[2].Gems              = 3;
        trackProps[2].BestTime          = 94;
        // MinCoins 160, the highest in Japan.
        trackProps[2].MinCoins          = 160;
        trackProps[2].ChallengeUnlock   = false;

        trackProps[3].RaceModeName      = RaceModes.OneVsOne;
        trackProps[3].Coins             = 440;
        trackProps[3].WorstCoins        = 120;
        trackProps[3].Gems              = 5;
        trackProps[3].BestTime          = 85;
        // Opponent car 7.
        trackProps[3].OpponentCarId     = 7;
        trackProps[3].ChallengeUnlock   = false;

        // Stored under Japan_Track4.
        GameManager.Progress.Levels[7].TrackProps.Add("Japan_Track4", trackProps);
    }

    /// <summary>
    /// First Canada track, Levels[8], created with LevelUnlock true. Its index 8 equals
    /// Countries[2].Id, and that country starts locked.
    /// </summary>
    private void SetupLevel9()
    {
        GameManager.Progress.Levels[8].Id = "8";
        GameManager.Progress.Levels[8].Name = "Track1";
        GameManager.Progress.Levels[8].Country = "Canada";
        GameManager.Progress.Levels[8].LevelUnlock = true;

        List<RaceMode> trackProps = new List<RaceMode>();

        for (int i = 0; i < 4; i++)
        {
            trackProps.Add(new RaceMode());
        }

        trackProps[0].RaceModeName      = RaceModes.Race;
        // Race pays 400 coins and at worst 100, above every Japan Race reward.
        trackProps[0].Coins             = 400;
        trackProps[0].WorstCoins        = 100;
        trackProps[0].Gems              = 2;
        trackProps[0].BestTime          = 60f;
        trackProps[0].ChallengeUnlock   = true;

        trackProps[1].RaceModeName      = RaceModes.Obstacles;
        trackProps[1].Coins             = 460;
        trackProps[1].WorstCoins        = 120;
        trackProps[1].Gems              = 3;
        trackProps[1].BestTime          = 68f;
        // RaceTime 75 against BestTime 68, a gap of 7.
        trackProps[1].RaceTime          = 75f;
        trackProps[1].ChallengeUnlock   = false;

        trackProps[2].RaceModeName      = RaceModes.Coins;
        trackProps[2].Coins             = 460;
        trackProps[2].WorstCoins        = 120;
        trackProps[2].Gems              = 3;
        trackProps[2].BestTime          = 65;
        // MinCoins 140, below Japan's last 160.
        trackProps[2].MinCoins          = 140;
        trackProps[2].ChallengeUnlock   = false;

        trackProps[3].RaceModeName      = RaceModes.OneVsOne;
        trackProps[3].Coins             = 520;
        trackProps[3].WorstCoins        = 140;
        trackProps[3].Gems              = 5;
        trackProps[3].BestTime          = 58;
        // Opponent car 8. OneVsOne pays 520 and at worst 140.
        trackProps[3].OpponentCarId     = 8;
        trackProps[3].ChallengeUnlock   = false;

        // Stored under Canada_Track1.
        GameManager.Progress.Levels[8].TrackProps.Add("Canada_Track1", trackProps);
    }

    /// <summary>
    /// Levels[9], second Canada track, created locked.
    /// </summary>
    private void SetupLevel10()
    {
        GameManager.Progress.Levels[9].Id = "9";
        GameManager.Progress.Levels[9].Name = "Track2";
        GameManager.Progress.Levels[9].Country = "Canada";
        GameManager.Progress.Levels[9].LevelUnlock = false;

        List<RaceMode> trackProps = new List<RaceMode>();

        for (int i = 0; i < 4; i++)
        {
            trackProps.Add(new RaceMode());
        }

        trackProps[0].RaceModeName      = RaceModes.Race;
        trackProps[0].Coins             = 450;
        trackProps[0].WorstCoins        = 120;
        trackProps[0].Gems              = 2;
        trackProps[0].BestTime          = 70f;
        trackProps[0].ChallengeUnlock   = true;

        trackProps[1].RaceModeName      = RaceModes.Obstacles;
        trackProps[1].Coins             = 520;
        trackProps[1].WorstCoins        = 140;
        trackProps[1].Gems              = 3;
        trackProps[1].BestTime          = 80f;
        // RaceTime 88 against BestTime 80, a gap of 8.
        trackProps[1].RaceTime          = 88f;
        trackProps[1].ChallengeUnlock   = false;

        trackProps[2].RaceModeName      = RaceModes.Coins;
        trackProps[2].Coins             = 520;
        trackProps[2].WorstCoins        = 140;
        trackProps[2].Gems              = 3;
        trackProps[2].BestTime          = 78;
        // MinCoins 150.
        trackProps[2].MinCoins          = 150;
        trackProps[2].ChallengeUnlock   = false;

        trackProps[3].RaceModeName      = RaceModes.OneVsOne;
        trackProps[3].Coins             = 580;
        trackProps[3].WorstCoins        = 150;
        trackProps[3].Gems              = 5;
        trackProps[3].BestTime          = 68;
        // Opponent car 9. OneVsOne BestTime 68 is 2 below the Race target of 70.
        trackProps[3].OpponentCarId     = 9;
        trackProps[3].ChallengeUnlock   = false;

        // Stored under Canada_Track2.
        GameManager.Progress.Levels[9].TrackProps.Add("Canada_Track2", trackProps);
    }

    /// <summary>
    /// Levels[10], third Canada track, created locked. Race BestTime is 90.
    /// </summary>
    private void SetupLevel11()
    {
        GameManager.Progress.Levels[10].Id = "10";
        GameManager.Progress.Levels[10].Name = "Track3";
        GameManager.Progress.Levels[10].Country = "Canada";
        GameManager.Progress.Levels[10].LevelUnlock = false;

        List<RaceMode> trackProps = new List<RaceMode>();

        for (int i = 0; i < 4; i++)
        {
            trackProps.Add(new RaceMode());
        }

        trackProps[0].RaceModeName      = RaceModes.Race;
        trackProps[0].Coins             = 500;
        trackProps[0].WorstCoins        = 130;
        trackProps[0].Gems              = 2;
        trackProps[0].BestTime          = 90f;
        trackProps[0].ChallengeUnlock   = true;

        trackProps[1].RaceModeName      = RaceModes.Obstacles;
        trackProps[1].Coins             = 580;
        trackProps[1].WorstCoins        = 140;
        trackProps[1].Gems              = 3;
        trackProps[1].BestTime          = 102f;
        // RaceTime 110 against BestTime 102, a gap of 8.
        trackProps[1].RaceTime          = 110f;
        trackProps[1].ChallengeUnlock   = false;

        trackProps[2].RaceModeName      = RaceModes.Coins;
        trackProps[2].Coins             = 580;
        trackProps[2].WorstCoins        = 140;
        trackProps[2].Gems              = 3;
        trackProps[2].BestTime          = 100;
        // MinCoins 170.
        trackProps[2].MinCoins          = 170;
        trackProps[2].ChallengeUnlock   = false;

        trackProps[3].RaceModeName      = RaceModes.OneVsOne;
        trackProps[3].Coins             = 650;
        trackProps[3].WorstCoins        = 160;
        trackProps[3].Gems              = 5;
        trackProps[3].BestTime          = 86;
        // Opponent car 10, paying 650 coins.
        trackProps[3].OpponentCarId     = 10;
        trackProps[3].ChallengeUnlock   = false;

        // Stored under Canada_Track3.
        GameManager.Progress.Levels[10].TrackProps.Add("Canada_Track3", trackProps);
    }

    /// <summary>
    /// Last Canada track, Levels[11], created locked. Race BestTime 100 is the highest Race target
    /// of any level.
    /// </summary>
    private void SetupLevel12()
    {
        GameManager.Progress.Levels[11].Id = "11";
        GameManager.Progress.Levels[11].Name = "Track4";
        GameManager.Progress.Levels[11].Country = "Canada";
        GameManager.Progress.Levels[11].LevelUnlock = false;

        List<RaceMode> trackProps = new List<RaceMode>();

        for (int i = 0; i < 4; i++)
        {
            trackProps.Add(new RaceMode());
        }

        trackProps[0].RaceModeName      = RaceModes.Race;
        trackProps[0].Coins             = 550;
        trackProps[0].WorstCoins        = 130;
        trackProps[0].Gems              = 2;
        trackProps[0].BestTime          = 100f;
        trackProps[0].ChallengeUnlock   = true;

        trackProps[1].RaceModeName      = RaceModes.Obstacles;
        trackProps[1].Coins             = 630;
        trackProps[1].WorstCoins        = 150;
        trackProps[1].Gems              = 3;
        trackProps[1].BestTime          = 112f;
        // RaceTime 120 against BestTime 112, a gap of 8. This is the highest RaceTime set
        // anywhere.
        trackProps[1].RaceTime          = 120f;
        trackProps[1].ChallengeUnlock   = false;

        trackProps[2].RaceModeName      = RaceModes.Coins;
        trackProps[2].Coins             = 630;
        trackProps[2].WorstCoins        = 150;
        trackProps[2].Gems              = 3;
        trackProps[2].BestTime          = 108;
        // MinCoins 185, the highest in Canada.
        trackProps[2].MinCoins          = 185;
        trackProps[2].ChallengeUnlock   = false;

        trackProps[3].RaceModeName      = RaceModes.OneVsOne;
        trackProps[3].Coins             = 700;
        trackProps[3].WorstCoins        = 180;
        trackProps[3].Gems              = 5;
        trackProps[3].BestTime          = 95;
        // Opponent car 11. OneVsOne pays 700 and at worst 180.
        trackProps[3].OpponentCarId     = 11;
        trackProps[3].ChallengeUnlock   = false;

        // Stored under Canada_Track4.
        GameManager.Progress.Levels[11].TrackProps.Add("Canada_Track4", trackProps);
    }

    /// <summary>
    /// First Arabia track, Levels[12], created with LevelUnlock true. Its index 12 equals
    /// Countries[3].Id, the last country, which starts locked.
    /// </summary>
    private void SetupLevel13()
    {
        GameManager.Progress.Levels[12].Id = "12";
        GameManager.Progress.Levels[12].Name = "Track1";
        GameManager.Progress.Levels[12].Country = "Arabia";
        GameManager.Progress.Levels[12].LevelUnlock = true;

        List<RaceMode> trackProps = new List<RaceMode>();

        for (int i = 0; i < 4; i++)
        {
            trackProps.Add(new RaceMode());
        }

        trackProps[0].RaceModeName      = RaceModes.Race;
        // Race pays 600 and at worst 150.
        trackProps[0].Coins             = 600;
        trackProps[0].WorstCoins        = 150;
        trackProps[0].Gems              = 2;
        trackProps[0].BestTime          = 52f;
        trackProps[0].ChallengeUnlock   = true;

        trackProps[1].RaceModeName      = RaceModes.Obstacles;
        trackProps[1].Coins             = 700;
        trackProps[1].WorstCoins        = 180;
        trackProps[1].Gems              = 3;
        trackProps[1].BestTime          = 55f;
        // RaceTime 60 against BestTime 55, a gap of 5.
        trackProps[1].RaceTime          = 60f;
        trackProps[1].ChallengeUnlock   = false;

        trackProps[2].RaceModeName      = RaceModes.Coins;
        trackProps[2].Coins             = 700;
        trackProps[2].WorstCoins        = 180;
        trackProps[2].Gems              = 3;
        // The Coins BestTime of 55 equals the Obstacles BestTime. On every Brazil, Japan and
        // Canada track the Coins target is below the Obstacles one.
        trackProps[2].BestTime          = 55;
        trackProps[2].MinCoins          = 150;
        trackProps[2].ChallengeUnlock   = false;

        trackProps[3].RaceModeName      = RaceModes.OneVsOne;
        trackProps[3].Coins             = 800;
        trackProps[3].WorstCoins        = 200;
        trackProps[3].Gems              = 5;
        trackProps[3].BestTime          = 50;
        // Opponent car 12. OneVsOne pays 800 and at worst 200.
        trackProps[3].OpponentCarId     = 12;
        trackProps[3].ChallengeUnlock   = false;

        // Stored under Arabia_Track1.
        GameManager.Progress.Levels[12].TrackProps.Add("Arabia_Track1", trackProps);
    }

    /// <summary>
    /// Levels[13], second Arabia track, created locked.
    /// </summary>
    private void SetupLevel14()
    {
        GameManager.Progress.Levels[13].Id = "13";
        GameManager.Progress.Levels[13].Name = "Track2";
        GameManager.Progress.Levels[13].Country = "Arabia";
        GameManager.Progress.Levels[13].LevelUnlock = false;

        List<RaceMode> trackProps = new List<RaceMode>();

        for (int i = 0; i < 4; i++)
        {
            trackProps.Add(new RaceMode());
        }

        trackProps[0].RaceModeName      = RaceModes.Race;
        trackProps[0].Coins             = 650;
        trackProps[0].WorstCoins        = 160;
        trackProps[0].Gems              = 2;
        trackProps[0].BestTime          = 68f;
        trackProps[0].ChallengeUnlock   = true;

        trackProps[1].RaceModeName      = RaceModes.Obstacles;
        trackProps[1].Coins             = 750;
        trackProps[1].WorstCoins        = 200;
        trackProps[1].Gems              = 3;
        trackProps[1].BestTime          = 72f;
        // RaceTime 76 against BestTime 72, a gap of 4, the smallest of any level.
        trackProps[1].RaceTime          = 76f;
        trackProps[1].ChallengeUnlock   = false;

        trackProps[2].RaceModeName      = RaceModes.Coins;
        trackProps[2].Coins             = 750;
        trackProps[2].WorstCoins        = 200;
        trackProps[2].Gems              = 3;
        // Coins BestTime 72 again equals the Obstacles BestTime.
        trackProps[2].BestTime          = 72;
        // MinCoins 170.
        trackProps[2].MinCoins          = 170;
        trackProps[2].ChallengeUnlock   = false;

        trackProps[3].RaceModeName      = RaceModes.OneVsOne;
        trackProps[3].Coins             = 850;
        trackProps[3].WorstCoins        = 220;
        trackProps[3].Gems              = 5;
        trackProps[3].BestTime          = 65;
        // Opponent car 13, paying 850 coins.
        trackProps[3].OpponentCarId     = 13;
        trackProps[3].ChallengeUnlock   = false;

        // Stored under Arabia_Track2.
        GameManager.Progress.Levels[13].TrackProps.Add("Arabia_Track2", trackProps);
    }

    /// <summary>
    /// Levels[14], third Arabia track, created locked.
    /// </summary>
    private void SetupLevel15()
    {
        GameManager.Progress.Levels[14].Id = "14";
        GameManager.Progress.Levels[14].Name = "Track3";
        GameManager.Progress.Levels[14].Country = "Arabia";
        GameManager.Progress.Levels[14].LevelUnlock = false;

        List<RaceMode> trackProps = new List<RaceMode>();

        for (int i = 0; i < 4; i++)
        {
            trackProps.Add(new RaceMode());
        }

        trackProps[0].RaceModeName      = RaceModes.Race;
        trackProps[0].Coins             = 700;
        trackProps[0].WorstCoins        = 200;
        trackProps[0].Gems              = 2;
        trackProps[0].BestTime          = 90f;
        trackProps[0].ChallengeUnlock   = true;

        trackProps[1].RaceModeName      = RaceModes.Obstacles;
        trackProps[1].Coins             = 800;
        trackProps[1].WorstCoins        = 240;
        trackProps[1].Gems              = 3;
        trackProps[1].BestTime          = 95f;
        // RaceTime 100 against BestTime 95, a gap of 5.
        trackProps[1].RaceTime          = 100f;
        trackProps[1].ChallengeUnlock   = false;

        trackProps[2].RaceModeName      = RaceModes.Coins;
        trackProps[2].Coins             = 800;
        trackProps[2].WorstCoins        = 240;
        trackProps[2].Gems              = 3;
        // Coins BestTime 96 is above the Obstacles BestTime of 95. This is the only level where
        // the Coins target exceeds it.
        trackProps[2].BestTime          = 96;
        // MinCoins 200.
        trackProps[2].MinCoins          = 200;
        trackProps[2].ChallengeUnlock   = false;

        trackProps[3].RaceModeName      = RaceModes.OneVsOne;
        trackProps[3].Coins             = 900;
        trackProps[3].WorstCoins        = 250;
        trackProps[3].Gems              = 5;
        trackProps[3].BestTime          = 88;
        // Opponent car 14. OneVsOne pays 900 and at worst 250.
        trackProps[3].OpponentCarId     = 14;
        trackProps[3].ChallengeUnlock   = false;

        // Stored under Arabia_Track3.
        GameManager.Progress.Levels[14].TrackProps.Add("Arabia_Track3", trackProps);
    }

    /// <summary>
    /// Last level, Levels[15], fourth Arabia track, created locked. It closes the set of sixteen
    /// that CreateData allocated.
    /// </summary>
    private void SetupLevel16()
    {
        GameManager.Progress.Levels[15].Id = "15";
        GameManager.Progress.Levels[15].Name = "Track4";
        GameManager.Progress.Levels[15].Country = "Arabia";
        GameManager.Progress.Levels[15].LevelUnlock = false;

        List<RaceMode> trackProps = new List<RaceMode>();

        for (int i = 0; i < 4; i++)
        {
            trackProps.Add(new RaceMode());
        }

        trackProps[0].RaceModeName      = RaceModes.Race;
        trackProps[0].Coins             = 750;
        trackProps[0].WorstCoins        = 220;
        trackProps[0].Gems              = 2;
        trackProps[0].BestTime          = 85f;
        trackProps[0].ChallengeUnlock   = true;

        trackProps[1].RaceModeName      = RaceModes.Obstacles;
        trackProps[1].Coins             = 850;
        trackProps[1].WorstCoins        = 240;
        trackProps[1].Gems              = 3;
        trackProps[1].BestTime          = 88f;
        // RaceTime 95 against BestTime 88, a gap of 7.
        trackProps[1].RaceTime          = 95f;
        trackProps[1].ChallengeUnlock   = false;
                                        
        trackProps[2].RaceModeName      = RaceModes.Coins;
        trackProps[2].Coins             = 850;
        trackProps[2].WorstCoins        = 240;
        trackProps[2].Gems              = 3;
        trackProps[2].BestTime          = 88;
        // MinCoins 210, the highest coin target of any level.
        trackProps[2].MinCoins          = 210;
        trackProps[2].ChallengeUnlock   = false;
                                        
        trackProps[3].RaceModeName      = RaceModes.OneVsOne;
        // OneVsOne pays 1000 coins, the largest reward set in any level.
        trackProps[3].Coins             = 1000;
        trackProps[3].WorstCoins        = 260;
        trackProps[3].Gems              = 5;
        trackProps[3].BestTime          = 82;
        // Opponent car 15, equal to this level's index 15, the last such pairing.
        trackProps[3].OpponentCarId     = 15;
        trackProps[3].ChallengeUnlock   = false;

        // Stored under Arabia_Track4.
        GameManager.Progress.Levels[15].TrackProps.Add("Arabia_Track4", trackProps);
    }

    /// <summary>
    /// Builds car 0, the only car created Purchased, with Price and UnlockPrice both 0. Every car
    /// method follows the same layout. Four local stat keys come first, then the identity fields
    /// and NextUpgradeId per stat. Next comes a CarProps map of base values, then per-stat upgrade
    /// value lists and, in matching index order, price lists.
    /// </summary>
    private void SetupMustang()
    {
        // These four key strings must be identical across NextUpgradeId, CarProps, Upgrades and
        // UpgradesPrices. A spelling slip in one method would give that car's maps different keys
        // from the other cars.
        string TopSpeed = "TopSpeed";
        string Acceleration = "Acceleration";
        string Nitro = "Nitro";
        string Stability = "Stability";

        Car car = new Car();

        car.ID                                  = 0;
        car.CarName                             = "Mustang";
        car.Price                               = 0;
        car.UnlockPrice                         = 0;
        car.Description                         = string.Empty;
        car.CarState                            = CarState.Purchased;
        car.CarType                             = CarType.Sport;

        // NextUpgradeId is 0 for all four stats, so index 0 of each value and price list already
        // holds a nonzero entry. In every car, the entries below a stat's NextUpgradeId are 0 in
        // both lists, so the index always names the first nonzero tier.
        car.NextUpgradeId.Add(TopSpeed,         0);
        car.NextUpgradeId.Add(Acceleration,     0);
        car.NextUpgradeId.Add(Nitro,            0);
        car.NextUpgradeId.Add(Stability,        0);

        SerializableDictionary<string, float> carProps = new SerializableDictionary<string, float>();

        // Every car starts every stat at 1f. Cars differ only in their upgrade values, prices and
        // tier counts.
        carProps.Add(TopSpeed,                  1f);
        carProps.Add(Acceleration,              1f);
        carProps.Add(Nitro,                     1f);
        carProps.Add(Stability,                 1f);

        car.CarProps                            = carProps;

        SerializableDictionary<string, List<float>> upgradesDic = new SerializableDictionary<string, List<float>>();

        // Two TopSpeed tiers of 0.075 each, summing to 0.15. The other three stats have one entry
        // each.
        List<float> topSpeedList = new List<float>();
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.075f);

        List<float> accelerationList = new List<float>();
        accelerationList.Add(0.075f);

        List<float> nitroList = new List<float>();
        nitroList.Add(0.2f);

        List<float> stabilityList = new List<float>();
        stabilityList.Add(0.25f);

        upgradesDic.Add(TopSpeed,               topSpeedList);
        upgradesDic.Add(Acceleration,           accelerationList);
        upgradesDic.Add(Nitro,                  nitroList);
        upgradesDic.Add(Stability,              stabilityList);

        car.Upgrades                            = upgradesDic;

        SerializableDictionary<string, List<int>> upgradesPricesDic = new SerializableDictionary<string, List<int>>();

        // Prices line up index for index with the value lists: the two TopSpeed tiers cost 100
        // then 120, 220 in all. In every car, each price list has the same length as its value
        // list.
        List<int> topSpeedPriceList = new List<int>();
        topSpeedPriceList.Add(100);
        topSpeedPriceList.Add(120);

        List<int> accelerationPriceList = new List<int>();
        accelerationPriceList.Add(130);

        List<int> nitroPriceList = new List<int>();
        nitroPriceList.Add(120);

        List<int> stabilityPriceList = new List<int>();
        stabilityPriceList.Add(100);

        upgradesPricesDic.Add(TopSpeed,         topSpeedPriceList);
        upgradesPricesDic.Add(Acceleration,     accelerationPriceList);
        upgradesPricesDic.Add(Nitro,            nitroPriceList);
        upgradesPricesDic.Add(Stability,        stabilityPriceList);

        car.UpgradesPrices                      = upgradesPricesDic;

        // Appended at index 0 of the cars field.
        cars.Add(car);
    }

    /// <summary>
    /// Car 1, Sport, created Locked with Price 200 and UnlockPrice 10. It is the OneVsOne opponent
    /// ID on the first two Brazil tracks.
    /// </summary>
    private void SetupCamaro()
    {
        string TopSpeed = "TopSpeed";
        string Acceleration = "Acceleration";
        string Nitro = "Nitro";
        string Stability = "Stability";

        Car car = new Car();

        car.ID                                  = 1;
        car.CarName                             = "Camaro";
        car.Price                               = 200;
        car.UnlockPrice                         = 10;
        car.Description                         = string.Empty;
        car.CarState                            = CarState.Locked;
        car.CarType                             = CarType.Sport;

        // TopSpeed starts at 1, so TopSpeed index 0 holds 0 in both lists. The two tiers after it
        // are 0.075 at 130 and 0.1 at 140.
        car.NextUpgradeId.Add(TopSpeed,         1);
        car.NextUpgradeId.Add(Acceleration,     0);
        car.NextUpgradeId.Add(Nitro,            0);
        car.NextUpgradeId.Add(Stability,        0);

        SerializableDictionary<string, float> carProps = new SerializableDictionary<string, float>();

        carProps.Add(TopSpeed,                  1f);
        carProps.Add(Acceleration,              1f);
        carProps.Add(Nitro,                     1f);
        carProps.Add(Stability,                 1f);

        car.CarProps                            = carProps;

        SerializableDictionary<string, List<float>> upgradesDic = new SerializableDictionary<string, List<float>>();

        List<float> topSpeedList = new List<float>();
        topSpeedList.Add(0f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.1f);

        // Acceleration has two tiers, 0.075 and 0.1, priced 130 and 150. NextUpgradeId 0 points at
        // the first.
        List<float> accelerationList = new List<float>();
        accelerationList.Add(0.075f);
        accelerationList.Add(0.1f);

        List<float> nitroList = new List<float>();
        // Nitro 0.2 and Stability 0.25, one tier each, priced 120 and 100. Both values are the
        // same as car 0's.
        nitroList.Add(0.2f);

        List<float> stabilityList = new List<float>();
        stabilityList.Add(0.25f);

        upgradesDic.Add(TopSpeed, topSpeedList);
        upgradesDic.Add(Acceleration, accelerationList);
        upgradesDic.Add(Nitro, nitroList);
        upgradesDic.Add(Stability, stabilityList);

        car.Upgrades                            = upgradesDic;

        SerializableDictionary<string, List<int>> upgradesPricesDic = new SerializableDictionary<string, List<int>>();

        List<int> topSpeedPriceList = new List<int>();
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(130);
        topSpeedPriceList.Add(140);

        List<int> accelerationPriceList = new List<int>();
        accelerationPriceList.Add(130);
        accelerationPriceList.Add(150);

        List<int> nitroPriceList = new List<int>();
        nitroPriceList.Add(120);

        List<int> stabilityPriceList = new List<int>();
        stabilityPriceList.Add(100);

        upgradesPricesDic.Add(TopSpeed,         topSpeedPriceList);
        upgradesPricesDic.Add(Acceleration,     accelerationPriceList);
        upgradesPricesDic.Add(Nitro,            nitroPriceList);
        upgradesPricesDic.Add(Stability,        stabilityPriceList);

        car.UpgradesPrices                      = upgradesPricesDic;

        // Appended at index 1.
        cars.Add(car);
    }

    /// <summary>
    /// Car 2, Sport, Locked, Price 250 and UnlockPrice 11.
    /// </summary>
    private void SetupFordGT()
    {
        string TopSpeed = "TopSpeed";
        string Acceleration = "Acceleration";
        string Nitro = "Nitro";
        string Stability = "Stability";

        Car car = new Car();

        car.ID                                  = 2;
        car.CarName                             = "FordGT";
        car.Price                               = 250;
        car.UnlockPrice                         = 11;
        car.Description                         = string.Empty;
        car.CarState                            = CarState.Locked;
        car.CarType                             = CarType.Sport;

        // Acceleration and Stability start at 1, while TopSpeed and Nitro start at 0. The leading
        // zeros in the lists below follow that split.
        car.NextUpgradeId.Add(TopSpeed,         0);
        car.NextUpgradeId.Add(Acceleration,     1);
        car.NextUpgradeId.Add(Nitro,            0);
        car.NextUpgradeId.Add(Stability,        1);

        SerializableDictionary<string, float> carProps = new SerializableDictionary<string, float>();

        carProps.Add(TopSpeed,                  1f);
        carProps.Add(Acceleration,              1f);
        carProps.Add(Nitro,                     1f);
        carProps.Add(Stability,                 1f);

        car.CarProps                            = carProps;

        SerializableDictionary<string, List<float>> upgradesDic = new SerializableDictionary<string, List<float>>();

        List<float> topSpeedList = new List<float>();
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.1f);

        // After the leading zero, Acceleration holds 0.1 then 0.075, so the later tier holds the
        // smaller value. Tiers are not kept in increasing order.
        List<float> accelerationList = new List<float>();
        accelerationList.Add(0f);
        accelerationList.Add(0.1f);
        accelerationList.Add(0.075f);

        List<float> nitroList = new List<float>();
        nitroList.Add(0.2f);

        List<float> stabilityList = new List<float>();
        stabilityList.Add(0f);
        stabilityList.Add(0.25f);

        upgradesDic.Add(TopSpeed, topSpeedList);
        upgradesDic.Add(Acceleration, accelerationList);
        upgradesDic.Add(Nitro, nitroList);
        upgradesDic.Add(Stability, stabilityList);

        car.Upgrades = upgradesDic;

        SerializableDictionary<string, List<int>> upgradesPricesDic = new SerializableDictionary<string, List<int>>();

        List<int> topSpeedPriceList = new List<int>();
        topSpeedPriceList.Add(100);
        topSpeedPriceList.Add(130);

        // Acceleration prices 150 and 160 pair with the values 0.1 and 0.075.
        List<int> accelerationPriceList = new List<int>();
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(150);
        accelerationPriceList.Add(160);

        List<int> nitroPriceList = new List<int>();
        nitroPriceList.Add(130);

        // Stability has one tier, 0.25 at 120, after its leading zero.
        List<int> stabilityPriceList = new List<int>();
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(120);

        upgradesPricesDic.Add(TopSpeed,         topSpeedPriceList);
        upgradesPricesDic.Add(Acceleration,     accelerationPriceList);
        upgradesPricesDic.Add(Nitro,            nitroPriceList);
        upgradesPricesDic.Add(Stability,        stabilityPriceList);

        car.UpgradesPrices                      = upgradesPricesDic;

        // Appended at index 2.
        cars.Add(car);
    }

    /// <summary>
    /// Car 3, Sport, Locked, Price 300 and UnlockPrice 12.
    /// </summary>
    private void SetupViper()
    {
        string TopSpeed = "TopSpeed";
        string Acceleration = "Acceleration";
        string Nitro = "Nitro";
        string Stability = "Stability";

        Car car = new Car();

        car.ID                                  = 3;
        car.CarName                             = "Viper";
        car.Price                               = 300;
        car.UnlockPrice                         = 12;
        car.Description                         = string.Empty;
        car.CarState                            = CarState.Locked;
        car.CarType                             = CarType.Sport;

        // Three stats start at 1. Stability starts at 0, so all three of its entries are real
        // tiers.
        car.NextUpgradeId.Add(TopSpeed,         1);
        car.NextUpgradeId.Add(Acceleration,     1);
        car.NextUpgradeId.Add(Nitro,            1);
        car.NextUpgradeId.Add(Stability,        0);

        SerializableDictionary<string, float> carProps = new SerializableDictionary<string, float>();

        carProps.Add(TopSpeed,                  1f);
        carProps.Add(Acceleration,              1f);
        carProps.Add(Nitro,                     1f);
        carProps.Add(Stability,                 1f);

        car.CarProps                            = carProps;

        SerializableDictionary<string, List<float>> upgradesDic = new SerializableDictionary<string, List<float>>();

        List<float> topSpeedList = new List<float>();
        topSpeedList.Add(0f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.1f);

        List<float> accelerationList = new List<float>();
        accelerationList.Add(0f);
        accelerationList.Add(0.1f);
        accelerationList.Add(0.075f);

        // Nitro 0.2 then 0.15 after the leading zero, priced 140 and 150.
        List<float> nitroList = new List<float>();
        nitroList.Add(0f);
        nitroList.Add(0.2f);
        nitroList.Add(0.15f);

        // Stability 0.25, 0.25 and 0.2, priced 100, 120 and 130. Buying all three costs 350 for a
        // total of 0.7.
        List<float> stabilityList = new List<float>();
        stabilityList.Add(0.25f);
        stabilityList.Add(0.25f);
        stabilityList.Add(0.2f);

        upgradesDic.Add(TopSpeed, topSpeedList);
        upgradesDic.Add(Acceleration, accelerationList);
        upgradesDic.Add(Nitro, nitroList);
        upgradesDic.Add(Stability, stabilityList);

        car.Upgrades = upgradesDic;

        SerializableDictionary<string, List<int>> upgradesPricesDic = new SerializableDictionary<string, List<int>>();

        List<int> topSpeedPriceList = new List<int>();
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(130);
        topSpeedPriceList.Add(150);

        List<int> accelerationPriceList = new List<int>();
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(150);
        accelerationPriceList.Add(170);

        List<int> nitroPriceList = new List<int>();
        nitroPriceList.Add(0);
        nitroPriceList.Add(140);
        nitroPriceList.Add(150);

        List<int> stabilityPriceList = new List<int>();
        stabilityPriceList.Add(100);
        stabilityPriceList.Add(120);
        stabilityPriceList.Add(130);

        upgradesPricesDic.Add(TopSpeed,         topSpeedPriceList);
        upgradesPricesDic.Add(Acceleration,     accelerationPriceList);
        upgradesPricesDic.Add(Nitro,            nitroPriceList);
        upgradesPricesDic.Add(Stability,        stabilityPriceList);

        car.UpgradesPrices                      = upgradesPricesDic;

        // Appended at index 3.
        cars.Add(car);
    }

    /// <summary>
    /// Car 4, the last Sport car, Locked, Price 350 and UnlockPrice 13.
    /// </summary>
    private void SetupR8()
    {
        string TopSpeed = "TopSpeed";
        string Acceleration = "Acceleration";
        string Nitro = "Nitro";
        string Stability = "Stability";

        Car car = new Car();

        car.ID                                  = 4;
        car.CarName                             = "R8";
        car.Price                               = 350;
        car.UnlockPrice                         = 13;
        car.Description                         = string.Empty;
        car.CarState                            = CarState.Locked;
        car.CarType                             = CarType.Sport;

        // TopSpeed and Nitro start at 2, while Acceleration and Stability start at 1. Each list
        // has exactly that many leading zeros.
        car.NextUpgradeId.Add(TopSpeed,         2);
        car.NextUpgradeId.Add(Acceleration,     1);
        car.NextUpgradeId.Add(Nitro,            2);
        car.NextUpgradeId.Add(Stability,        1);

        SerializableDictionary<string, float> carProps = new SerializableDictionary<string, float>();

        carProps.Add(TopSpeed,                  1f);
        carProps.Add(Acceleration,              1f);
        carProps.Add(Nitro,                     1f);
        carProps.Add(Stability,                 1f);

        car.CarProps = carProps;

        SerializableDictionary<string, List<float>> upgradesDic = new SerializableDictionary<string, List<float>>();

        // Four TopSpeed entries, the last two nonzero: 0.075 at 150 and 0.1 at 170.
        List<float> topSpeedList = new List<float>();
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.1f);

        List<float> accelerationList = new List<float>();
        accelerationList.Add(0f);
        accelerationList.Add(0.1f);
        accelerationList.Add(0.075f);
        accelerationList.Add(0.075f);

        List<float> nitroList = new List<float>();
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0.15f);
        nitroList.Add(0.1f);

        // Stability has three entries while the other stats have four. Its tiers are 0.25 and 0.2,
        // priced 120 and 130.
        List<float> stabilityList = new List<float>();
        stabilityList.Add(0f);
        stabilityList.Add(0.25f);
        stabilityList.Add(0.2f);

        upgradesDic.Add(TopSpeed, topSpeedList);
        upgradesDic.Add(Acceleration, accelerationList);
        upgradesDic.Add(Nitro, nitroList);
        upgradesDic.Add(Stability, stabilityList);

        car.Upgrades                            = upgradesDic;

        SerializableDictionary<string, List<int>> upgradesPricesDic = new SerializableDictionary<string, List<int>>();

        List<int> topSpeedPriceList = new List<int>();
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(150);
        topSpeedPriceList.Add(170);

        List<int> accelerationPriceList = new List<int>();
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(150);
        accelerationPriceList.Add(170);
        // Acceleration's three tiers cost 150, 170 and 200, 520 in all.
        accelerationPriceList.Add(200);

        List<int> nitroPriceList = new List<int>();
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(160);
        nitroPriceList.Add(180);

        List<int> stabilityPriceList = new List<int>();
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(120);
        stabilityPriceList.Add(130);

        upgradesPricesDic.Add(TopSpeed,         topSpeedPriceList);
        upgradesPricesDic.Add(Acceleration,     accelerationPriceList);
        upgradesPricesDic.Add(Nitro,            nitroPriceList);
        upgradesPricesDic.Add(Stability,        stabilityPriceList);

        car.UpgradesPrices = upgradesPricesDic;

        // Appended at index 4, closing the Sport group.
        cars.Add(car);
    }

    /// <summary>
    /// Car 5, first of the SS group, Locked, Price 400 and UnlockPrice 14. All four stats start at
    /// 2.
    /// </summary>
    private void SetupSagaris()
    {
        string TopSpeed = "TopSpeed";
        string Acceleration = "Acceleration";
        string Nitro = "Nitro";
        string Stability = "Stability";

        Car car = new Car();

        car.ID                                  = 5;
        car.CarName                             = "Sagaris";
        car.Price                               = 400;
        car.UnlockPrice                         = 14;
        car.Description                         = string.Empty;
        car.CarState                            = CarState.Locked;
        car.CarType                             = CarType.SS;

        car.NextUpgradeId.Add(TopSpeed,         2);
        car.NextUpgradeId.Add(Acceleration,     2);
        car.NextUpgradeId.Add(Nitro,            2);
        car.NextUpgradeId.Add(Stability,        2);

        SerializableDictionary<string, float> carProps = new SerializableDictionary<string, float>();

        carProps.Add(TopSpeed,                  1f);
        carProps.Add(Acceleration,              1f);
        carProps.Add(Nitro,                     1f);
        carProps.Add(Stability,                 1f);

        car.CarProps                            = carProps;

        SerializableDictionary<string, List<float>> upgradesDic = new SerializableDictionary<string, List<float>>();

        // Each stat has four entries, the last two nonzero. For TopSpeed these are 0.075 and 0.1.
        List<float> topSpeedList = new List<float>();
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.1f);

        List<float> accelerationList = new List<float>();
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0.075f);
        accelerationList.Add(0.075f);

        List<float> nitroList = new List<float>();
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0.15f);
        nitroList.Add(0.1f);

        List<float> stabilityList = new List<float>();
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0.25f);
        stabilityList.Add(0.2f);

        upgradesDic.Add(TopSpeed, topSpeedList);
        upgradesDic.Add(Acceleration, accelerationList);
        upgradesDic.Add(Nitro, nitroList);
        upgradesDic.Add(Stability, stabilityList);

        car.Upgrades = upgradesDic;

        SerializableDictionary<string, List<int>> upgradesPricesDic = new SerializableDictionary<string, List<int>>();

        // Both TopSpeed tiers together cost 160 + 180 = 340. Acceleration costs 180 + 200 = 380.
        List<int> topSpeedPriceList = new List<int>();
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(160);
        topSpeedPriceList.Add(180);

        List<int> accelerationPriceList = new List<int>();
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(180);
        accelerationPriceList.Add(200);

        List<int> nitroPriceList = new List<int>();
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(160);
        nitroPriceList.Add(180);

        List<int> stabilityPriceList = new List<int>();
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(130);
        stabilityPriceList.Add(140);

        upgradesPricesDic.Add(TopSpeed, topSpeedPriceList);
        upgradesPricesDic.Add(Acceleration, accelerationPriceList);
        upgradesPricesDic.Add(Nitro, nitroPriceList);
        upgradesPricesDic.Add(Stability, stabilityPriceList);

        car.UpgradesPrices = upgradesPricesDic;

        // Appended at index 5.
        cars.Add(car);
    }

    /// <summary>
    /// Car 6, SS, Locked, Price 450 and UnlockPrice 15. All stats start at 2.
    /// </summary>
    private void SetupItalia()
    {
        string TopSpeed = "TopSpeed";
        string Acceleration = "Acceleration";
        string Nitro = "Nitro";
        string Stability = "Stability";

        Car car = new Car();

        car.ID                                  = 6;
        car.CarName                             = "Italia";
        car.Price                               = 450;
        car.UnlockPrice                         = 15;
        car.Description                         = string.Empty;
        car.CarState                            = CarState.Locked;
        car.CarType                             = CarType.SS;

        car.NextUpgradeId.Add(TopSpeed,         2);
        car.NextUpgradeId.Add(Acceleration,     2);
        car.NextUpgradeId.Add(Nitro,            2);
        car.NextUpgradeId.Add(Stability,        2);

        SerializableDictionary<string, float> carProps = new SerializableDictionary<string, float>();

        carProps.Add(TopSpeed,                  1f);
        carProps.Add(Acceleration,              1f);
        carProps.Add(Nitro,                     1f);
        carProps.Add(Stability,                 1f);

        car.CarProps                            = carProps;

        SerializableDictionary<string, List<float>> upgradesDic = new SerializableDictionary<string, List<float>>();

        // TopSpeed has three tiers of 0.075 after two zeros, 0.225 in total, costing 160, 180 and
        // 200.
        List<float> topSpeedList = new List<float>();
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.075f);

        List<float> accelerationList = new List<float>();
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0.075f);
        accelerationList.Add(0.075f);

        List<float> nitroList = new List<float>();
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0.15f);
        nitroList.Add(0.1f);

        // Stability also has three tiers, 0.25, 0.2 and 0.2, priced 140, 150 and 160.
        List<float> stabilityList = new List<float>();
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0.25f);
        stabilityList.Add(0.2f);
        stabilityList.Add(0.2f);

        upgradesDic.Add(TopSpeed, topSpeedList);
        upgradesDic.Add(Acceleration, accelerationList);
        upgradesDic.Add(Nitro, nitroList);
        upgradesDic.Add(Stability, stabilityList);

        car.Upgrades                            = upgradesDic;

        SerializableDictionary<string, List<int>> upgradesPricesDic = new SerializableDictionary<string, List<int>>();

        List<int> topSpeedPriceList = new List<int>();
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(160);
        topSpeedPriceList.Add(180);
        topSpeedPriceList.Add(200);

        List<int> accelerationPriceList = new List<int>();
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(180);
        accelerationPriceList.Add(200);

        List<int> nitroPriceList = new List<int>();
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(160);
        nitroPriceList.Add(180);

        List<int> stabilityPriceList = new List<int>();
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(140);
        stabilityPriceList.Add(150);
        stabilityPriceList.Add(160);

        upgradesPricesDic.Add(TopSpeed, topSpeedPriceList);
        upgradesPricesDic.Add(Acceleration, accelerationPriceList);
        upgradesPricesDic.Add(Nitro, nitroPriceList);
        upgradesPricesDic.Add(Stability, stabilityPriceList);

        car.UpgradesPrices                      = upgradesPricesDic;

        // Appended at index 6.
        cars.Add(car);
    }

    /// <summary>
    /// Car 7, SS, Locked, Price 550 and UnlockPrice 16. Stability starts at 3; the other stats
    /// start at 2.
    /// </summary>
    private void SetupMclaren()
    {
        string TopSpeed = "TopSpeed";
        string Acceleration = "Acceleration";
        string Nitro = "Nitro";
        string Stability = "Stability";

        Car car = new Car();

        car.ID                                  = 7;
        car.CarName                             = "Mclaren";
        car.Price                               = 550;
        car.UnlockPrice                         = 16;
        car.Description                         = string.Empty;
        car.CarState                            = CarState.Locked;
        car.CarType                             = CarType.SS;

        car.NextUpgradeId.Add(TopSpeed,         2);
        car.NextUpgradeId.Add(Acceleration,     2);
        car.NextUpgradeId.Add(Nitro,            2);
        car.NextUpgradeId.Add(Stability,        3);

        SerializableDictionary<string, float> carProps = new SerializableDictionary<string, float>();

        carProps.Add(TopSpeed,                  1f);
        carProps.Add(Acceleration,              1f);
        carProps.Add(Nitro,                     1f);
        carProps.Add(Stability,                 1f);

        car.CarProps                            = carProps;

        SerializableDictionary<string, List<float>> upgradesDic = new SerializableDictionary<string, List<float>>();

        List<float> topSpeedList = new List<float>();
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.075f);

        // Acceleration has three tiers of 0.075, priced 180, 200 and 220, 600 in all.
        List<float> accelerationList = new List<float>();
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0.075f);
        accelerationList.Add(0.075f);
        accelerationList.Add(0.075f);

        List<float> nitroList = new List<float>();
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0.15f);
        nitroList.Add(0.1f);

        // Stability's three leading zeros leave two tiers of 0.2, at 160 and 170.
        List<float> stabilityList = new List<float>();
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0.2f);
        stabilityList.Add(0.2f);

        upgradesDic.Add(TopSpeed, topSpeedList);
        upgradesDic.Add(Acceleration, accelerationList);
        upgradesDic.Add(Nitro, nitroList);
        upgradesDic.Add(Stability, stabilityList);

        car.Upgrades                            = upgradesDic;

        SerializableDictionary<string, List<int>> upgradesPricesDic = new SerializableDictionary<string, List<int>>();

        List<int> topSpeedPriceList = new List<int>();
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(170);
        topSpeedPriceList.Add(190);
        topSpeedPriceList.Add(200);

        List<int> accelerationPriceList = new List<int>();
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(180);
        accelerationPriceList.Add(200);
        accelerationPriceList.Add(220);

        List<int> nitroPriceList = new List<int>();
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(160);
        nitroPriceList.Add(180);

        List<int> stabilityPriceList = new List<int>();
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(160);
        stabilityPriceList.Add(170);

        upgradesPricesDic.Add(TopSpeed, topSpeedPriceList);
        upgradesPricesDic.Add(Acceleration, accelerationPriceList);
        upgradesPricesDic.Add(Nitro, nitroPriceList);
        upgradesPricesDic.Add(Stability, stabilityPriceList);

        car.UpgradesPrices                      = upgradesPricesDic;

        // Appended at index 7.
        cars.Add(car);
    }

    /// <summary>
    /// Car 8, SS, Locked, Price 650 and UnlockPrice 17. Acceleration starts at 2; the other stats
    /// start at 3.
    /// </summary>
    private void SetupAventador()
    {
        string TopSpeed = "TopSpeed";
        string Acceleration = "Acceleration";
        string Nitro = "Nitro";
        string Stability = "Stability";

        Car car = new Car();

        car.ID                                  = 8;
        car.CarName                             = "Aventador";
        car.Price                               = 650;
        car.UnlockPrice                         = 17;
        car.Description                         = string.Empty;
        car.CarState                            = CarState.Locked;
        car.CarType                             = CarType.SS;

        car.NextUpgradeId.Add(TopSpeed,         3);
        car.NextUpgradeId.Add(Acceleration,     2);
        car.NextUpgradeId.Add(Nitro,            3);
        car.NextUpgradeId.Add(Stability,        3);

        SerializableDictionary<string, float> carProps = new SerializableDictionary<string, float>();

        carProps.Add(TopSpeed,                  1f);
        carProps.Add(Acceleration,              1f);
        carProps.Add(Nitro,                     1f);
        carProps.Add(Stability,                 1f);

        car.CarProps                            = carProps;

        SerializableDictionary<string, List<float>> upgradesDic = new SerializableDictionary<string, List<float>>();

        // After three zeros, TopSpeed's tiers are 0.075, 0.075 and 0.05.
        List<float> topSpeedList = new List<float>();
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.05f);

        List<float> accelerationList = new List<float>();
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0.075f);
        accelerationList.Add(0.075f);
        accelerationList.Add(0.075f);

        List<float> nitroList = new List<float>();
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0.15f);
        nitroList.Add(0.1f);

        List<float> stabilityList = new List<float>();
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0.2f);
        stabilityList.Add(0.2f);

        upgradesDic.Add(TopSpeed, topSpeedList);
        upgradesDic.Add(Acceleration, accelerationList);
        upgradesDic.Add(Nitro, nitroList);
        upgradesDic.Add(Stability, stabilityList);

        car.Upgrades                            = upgradesDic;

        SerializableDictionary<string, List<int>> upgradesPricesDic = new SerializableDictionary<string, List<int>>();

        // TopSpeed prices are 200, 220 and 240, totalling 660 for a combined 0.2.
        List<int> topSpeedPriceList = new List<int>();
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(200);
        topSpeedPriceList.Add(220);
        topSpeedPriceList.Add(240);

        List<int> accelerationPriceList = new List<int>();
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(180);
        accelerationPriceList.Add(200);
        accelerationPriceList.Add(220);

        List<int> nitroPriceList = new List<int>();
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(170);
        nitroPriceList.Add(190);

        List<int> stabilityPriceList = new List<int>();
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(160);
        stabilityPriceList.Add(170);

        upgradesPricesDic.Add(TopSpeed, topSpeedPriceList);
        upgradesPricesDic.Add(Acceleration, accelerationPriceList);
        upgradesPricesDic.Add(Nitro, nitroPriceList);
        upgradesPricesDic.Add(Stability, stabilityPriceList);

        car.UpgradesPrices                      = upgradesPricesDic;

        // Appended at index 8.
        cars.Add(car);
    }

    /// <summary>
    /// Car 9, last SS car, Locked, Price 750 and UnlockPrice 18.
    /// </summary>
    private void SetupSpyder()
    {
        string TopSpeed = "TopSpeed";
        string Acceleration = "Acceleration";
        string Nitro = "Nitro";
        string Stability = "Stability";

        Car car = new Car();

        car.ID                                  = 9;
        car.CarName                             = "Spyder";
        car.Price                               = 750;
        car.UnlockPrice                         = 18;
        car.Description                         = string.Empty;
        car.CarState                            = CarState.Locked;
        car.CarType                             = CarType.SS;

        car.NextUpgradeId.Add(TopSpeed,         3);
        car.NextUpgradeId.Add(Acceleration,     3);
        // Nitro starts at 4, leaving a single Nitro tier.
        car.NextUpgradeId.Add(Nitro,            4);
        car.NextUpgradeId.Add(Stability,        3);

        SerializableDictionary<string, float> carProps = new SerializableDictionary<string, float>();

        carProps.Add(TopSpeed,                  1f);
        carProps.Add(Acceleration,              1f);
        carProps.Add(Nitro,                     1f);
        carProps.Add(Stability,                 1f);

        car.CarProps                            = carProps;

        SerializableDictionary<string, List<float>> upgradesDic = new SerializableDictionary<string, List<float>>();

        List<float> topSpeedList = new List<float>();
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.05f);

        List<float> accelerationList = new List<float>();
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0.075f);
        accelerationList.Add(0.075f);

        // Nitro has four zeros, then 0.1 priced 200.
        List<float> nitroList = new List<float>();
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0.1f);

        // Stability has six entries, three of them nonzero: 0.2, 0.2 and 0.1, priced 160, 170 and
        // 200.
        List<float> stabilityList = new List<float>();
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0.2f);
        stabilityList.Add(0.2f);
        stabilityList.Add(0.1f);

        upgradesDic.Add(TopSpeed, topSpeedList);
        upgradesDic.Add(Acceleration, accelerationList);
        upgradesDic.Add(Nitro, nitroList);
        upgradesDic.Add(Stability, stabilityList);

        car.Upgrades = upgradesDic;

        SerializableDictionary<string, List<int>> upgradesPricesDic = new SerializableDictionary<string, List<int>>();

        List<int> topSpeedPriceList = new List<int>();
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(200);
        topSpeedPriceList.Add(220);
        topSpeedPriceList.Add(240);

        List<int> accelerationPriceList = new List<int>();
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(220);
        accelerationPriceList.Add(240);

        List<int> nitroPriceList = new List<int>();
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(200);

        List<int> stabilityPriceList = new List<int>();
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(160);
        stabilityPriceList.Add(170);
        stabilityPriceList.Add(200);

        upgradesPricesDic.Add(TopSpeed,         topSpeedPriceList);
        upgradesPricesDic.Add(Acceleration,     accelerationPriceList);
        upgradesPricesDic.Add(Nitro,            nitroPriceList);
        upgradesPricesDic.Add(Stability,        stabilityPriceList);

        car.UpgradesPrices                      = upgradesPricesDic;

        // Appended at index 9, closing the SS group.
        cars.Add(car);
    }

    /// <summary>
    /// Car 10, first GT car, Locked, Price 800 and UnlockPrice 20.
    /// </summary>
    private void SetupAlfa()
    {
        string TopSpeed = "TopSpeed";
        string Acceleration = "Acceleration";
        string Nitro = "Nitro";
        string Stability = "Stability";

        Car car = new Car();

        car.ID                                  = 10;
        car.CarName                             = "Alfa";
        car.Price                               = 800;
        car.UnlockPrice                         = 20;
        car.Description                         = string.Empty;
        car.CarState                            = CarState.Locked;
        car.CarType                             = CarType.GT;

        car.NextUpgradeId.Add(TopSpeed,         3);
        car.NextUpgradeId.Add(Acceleration,     3);
        car.NextUpgradeId.Add(Nitro,            4);
        car.NextUpgradeId.Add(Stability,        4);

        SerializableDictionary<string, float> carProps = new SerializableDictionary<string, float>();

        carProps.Add(TopSpeed,                  1f);
        carProps.Add(Acceleration,              1f);
        carProps.Add(Nitro,                     1f);
        carProps.Add(Stability,                 1f);

        car.CarProps                            = carProps;

        SerializableDictionary<string, List<float>> upgradesDic = new SerializableDictionary<string, List<float>>();

        // TopSpeed tiers are 0.075, 0.075 and 0.04. The 0.04 is the smallest nonzero value in any
        // car's lists, shared only with car 11.
        List<float> topSpeedList = new List<float>();
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.04f);

        List<float> accelerationList = new List<float>();
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0.075f);
        accelerationList.Add(0.075f);

        // Nitro and Stability start at 4, and each has two tiers after its zeros.
        List<float> nitroList = new List<float>();
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0.15f);
        nitroList.Add(0.1f);

        List<float> stabilityList = new List<float>();
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0.2f);
        stabilityList.Add(0.1f);

        upgradesDic.Add(TopSpeed,               topSpeedList);
        upgradesDic.Add(Acceleration,           accelerationList);
        upgradesDic.Add(Nitro,                  nitroList);
        upgradesDic.Add(Stability,              stabilityList);

        car.Upgrades                            = upgradesDic;

        SerializableDictionary<string, List<int>> upgradesPricesDic = new SerializableDictionary<string, List<int>>();

        // TopSpeed costs 220, 240 and 280.
        List<int> topSpeedPriceList = new List<int>();
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(220);
        topSpeedPriceList.Add(240);
        topSpeedPriceList.Add(280);

        List<int> accelerationPriceList = new List<int>();
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(260);
        accelerationPriceList.Add(280);

        List<int> nitroPriceList = new List<int>();
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(220);
        nitroPriceList.Add(240);

        List<int> stabilityPriceList = new List<int>();
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(180);
        stabilityPriceList.Add(200);

        upgradesPricesDic.Add(TopSpeed, topSpeedPriceList);
        upgradesPricesDic.Add(Acceleration, accelerationPriceList);
        upgradesPricesDic.Add(Nitro, nitroPriceList);
        upgradesPricesDic.Add(Stability, stabilityPriceList);

        car.UpgradesPrices                      = upgradesPricesDic;

        // Appended at index 10.
        cars.Add(car);
    }

    /// <summary>
    /// Car 11, GT, Locked, Price 900 and UnlockPrice 22. TopSpeed and Stability start at 4;
    /// Acceleration and Nitro start at 3.
    /// </summary>
    private void SetupMaserati()
    {
        string TopSpeed = "TopSpeed";
        string Acceleration = "Acceleration";
        string Nitro = "Nitro";
        string Stability = "Stability";

        Car car = new Car();

        car.ID                                  = 11;
        car.CarName                             = "Maserati";
        car.Price                               = 900;
        car.UnlockPrice                         = 22;
        car.Description                         = string.Empty;
        car.CarState                            = CarState.Locked;
        car.CarType                             = CarType.GT;

        car.NextUpgradeId.Add(TopSpeed,         4);
        car.NextUpgradeId.Add(Acceleration,     3);
        car.NextUpgradeId.Add(Nitro,            3);
        car.NextUpgradeId.Add(Stability,        4);

        SerializableDictionary<string, float> carProps = new SerializableDictionary<string, float>();

        carProps.Add(TopSpeed,                  1f);
        carProps.Add(Acceleration,              1f);
        carProps.Add(Nitro,                     1f);
        carProps.Add(Stability,                 1f);

        car.CarProps                            = carProps;

        SerializableDictionary<string, List<float>> upgradesDic = new SerializableDictionary<string, List<float>>();

        // Seven TopSpeed entries: four zeros, then 0.075, 0.075 and 0.04.
        List<float> topSpeedList = new List<float>();
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.04f);

        List<float> accelerationList = new List<float>();
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0.075f);
        accelerationList.Add(0.075f);
        accelerationList.Add(0.05f);

        List<float> nitroList = new List<float>();
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0.15f);
        nitroList.Add(0.1f);

        List<float> stabilityList = new List<float>();
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0.2f);
        stabilityList.Add(0.1f);

        upgradesDic.Add(TopSpeed, topSpeedList);
        upgradesDic.Add(Acceleration, accelerationList);
        upgradesDic.Add(Nitro, nitroList);
        upgradesDic.Add(Stability, stabilityList);

        car.Upgrades = upgradesDic;

        SerializableDictionary<string, List<int>> upgradesPricesDic = new SerializableDictionary<string, List<int>>();

        List<int> topSpeedPriceList = new List<int>();
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(260);
        topSpeedPriceList.Add(280);
        topSpeedPriceList.Add(320);

        // Acceleration prices 260, 280 and 330 go with the values 0.075, 0.075 and 0.05.
        List<int> accelerationPriceList = new List<int>();
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(260);
        accelerationPriceList.Add(280);
        accelerationPriceList.Add(330);

        List<int> nitroPriceList = new List<int>();
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(200);
        nitroPriceList.Add(220);

        List<int> stabilityPriceList = new List<int>();
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(180);
        stabilityPriceList.Add(220);

        upgradesPricesDic.Add(TopSpeed, topSpeedPriceList);
        upgradesPricesDic.Add(Acceleration, accelerationPriceList);
        upgradesPricesDic.Add(Nitro, nitroPriceList);
        upgradesPricesDic.Add(Stability, stabilityPriceList);

        car.UpgradesPrices                      = upgradesPricesDic;

        // Appended at index 11.
        cars.Add(car);
    }

    /// <summary>
    /// Car 12, GT, Locked, Price 1050 and UnlockPrice 24.
    /// </summary>
    private void SetupBentley()
    {
        string TopSpeed = "TopSpeed";
        string Acceleration = "Acceleration";
        string Nitro = "Nitro";
        string Stability = "Stability";

        Car car = new Car();

        car.ID                                  = 12;
        car.CarName                             = "Bentley";
        car.Price                               = 1050;
        car.UnlockPrice                         = 24;
        car.Description                         = string.Empty;
        car.CarState                            = CarState.Locked;
        car.CarType                             = CarType.GT;

        car.NextUpgradeId.Add(TopSpeed,         4);
        car.NextUpgradeId.Add(Acceleration,     4);
        car.NextUpgradeId.Add(Nitro,            4);
        car.NextUpgradeId.Add(Stability,        3);

        SerializableDictionary<string, float> carProps = new SerializableDictionary<string, float>();

        carProps.Add(TopSpeed,                  1f);
        carProps.Add(Acceleration,              1f);
        carProps.Add(Nitro,                     1f);
        carProps.Add(Stability,                 1f);

        car.CarProps                            = carProps;

        SerializableDictionary<string, List<float>> upgradesDic = new SerializableDictionary<string, List<float>>();

        List<float> topSpeedList = new List<float>();
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.05f);

        List<float> accelerationList = new List<float>();
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0.075f);
        accelerationList.Add(0.075f);

        // Nitro has seven entries: four zeros, then three tiers of 0.15, 0.1 and 0.1, priced 240,
        // 260 and 300.
        List<float> nitroList = new List<float>();
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0.15f);
        nitroList.Add(0.1f);
        nitroList.Add(0.1f);

        // Stability starts at 3 and has two tiers of 0.2, priced 160 and 180.
        List<float> stabilityList = new List<float>();
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0.2f);
        stabilityList.Add(0.2f);

        upgradesDic.Add(TopSpeed, topSpeedList);
        upgradesDic.Add(Acceleration, accelerationList);
        upgradesDic.Add(Nitro, nitroList);
        upgradesDic.Add(Stability, stabilityList);

        car.Upgrades = upgradesDic;

        SerializableDictionary<string, List<int>> upgradesPricesDic = new SerializableDictionary<string, List<int>>();

        List<int> topSpeedPriceList = new List<int>();
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(260);
        topSpeedPriceList.Add(280);
        topSpeedPriceList.Add(320);

        List<int> accelerationPriceList = new List<int>();
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(300);
        accelerationPriceList.Add(320);

        List<int> nitroPriceList = new List<int>();
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(240);
        nitroPriceList.Add(260);
        nitroPriceList.Add(300);

        List<int> stabilityPriceList = new List<int>();
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(160);
        stabilityPriceList.Add(180);

        upgradesPricesDic.Add(TopSpeed, topSpeedPriceList);
        upgradesPricesDic.Add(Acceleration, accelerationPriceList);
        upgradesPricesDic.Add(Nitro, nitroPriceList);
        upgradesPricesDic.Add(Stability, stabilityPriceList);

        car.UpgradesPrices                      = upgradesPricesDic;

        // Appended at index 12.
        cars.Add(car);
    }

    /// <summary>
    /// Car 13, GT, Locked, Price 1200 and UnlockPrice 26. All stats start at 4.
    /// </summary>
    private void SetupOne77()
    {
        string TopSpeed = "TopSpeed";
        string Acceleration = "Acceleration";
        string Nitro = "Nitro";
        string Stability = "Stability";

        Car car = new Car();

        car.ID                                  = 13;
        car.CarName                             = "One77";
        car.Price                               = 1200;
        car.UnlockPrice                         = 26;
        car.Description                         = string.Empty;
        car.CarState                            = CarState.Locked;
        car.CarType                             = CarType.GT;

        car.NextUpgradeId.Add(TopSpeed,         4);
        car.NextUpgradeId.Add(Acceleration,     4);
        car.NextUpgradeId.Add(Nitro,            4);
        car.NextUpgradeId.Add(Stability,        4);

        SerializableDictionary<string, float> carProps = new SerializableDictionary<string, float>();

        carProps.Add(TopSpeed,                  1f);
        carProps.Add(Acceleration,              1f);
        carProps.Add(Nitro,                     1f);
        carProps.Add(Stability,                 1f);

        car.CarProps                            = carProps;

        SerializableDictionary<string, List<float>> upgradesDic = new SerializableDictionary<string, List<float>>();

        List<float> topSpeedList = new List<float>();
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.05f);

        // Acceleration tiers are 0.075, 0.075 and 0.05, priced 300, 320 and 360, 980 in total.
        List<float> accelerationList = new List<float>();
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0.075f);
        accelerationList.Add(0.075f);
        accelerationList.Add(0.05f);

        List<float> nitroList = new List<float>();
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0.15f);
        nitroList.Add(0.1f);

        List<float> stabilityList = new List<float>();
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0.2f);
        stabilityList.Add(0.2f);

        upgradesDic.Add(TopSpeed, topSpeedList);
        upgradesDic.Add(Acceleration, accelerationList);
        upgradesDic.Add(Nitro, nitroList);
        upgradesDic.Add(Stability, stabilityList);

        car.Upgrades = upgradesDic;

        SerializableDictionary<string, List<int>> upgradesPricesDic = new SerializableDictionary<string, List<int>>();

        List<int> topSpeedPriceList = new List<int>();
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(260);
        topSpeedPriceList.Add(280);
        topSpeedPriceList.Add(320);

        List<int> accelerationPriceList = new List<int>();
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(300);
        accelerationPriceList.Add(320);
        accelerationPriceList.Add(360);

        List<int> nitroPriceList = new List<int>();
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(240);
        nitroPriceList.Add(260);

        List<int> stabilityPriceList = new List<int>();
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(180);
        stabilityPriceList.Add(200);

        upgradesPricesDic.Add(TopSpeed, topSpeedPriceList);
        upgradesPricesDic.Add(Acceleration, accelerationPriceList);
        upgradesPricesDic.Add(Nitro, nitroPriceList);
        upgradesPricesDic.Add(Stability, stabilityPriceList);

        car.UpgradesPrices                      = upgradesPricesDic;

        // Appended at index 13.
        cars.Add(car);
    }

    /// <summary>
    /// Car 14, last GT car, Locked, Price 1350 and UnlockPrice 28.
    /// </summary>
    private void SetupSLR()
    {
        string TopSpeed = "TopSpeed";
        string Acceleration = "Acceleration";
        string Nitro = "Nitro";
        string Stability = "Stability";

        Car car = new Car();

        car.ID                                  = 14;
        car.CarName                             = "SLR";
        car.Price                               = 1350;
        car.UnlockPrice                         = 28;
        car.Description                         = string.Empty;
        car.CarState                            = CarState.Locked;
        car.CarType                             = CarType.GT;

        // TopSpeed and Acceleration start at 5. Both have five zeros and two tiers in a
        // seven-entry list.
        car.NextUpgradeId.Add(TopSpeed,         5);
        car.NextUpgradeId.Add(Acceleration,     5);
        car.NextUpgradeId.Add(Nitro,            4);
        car.NextUpgradeId.Add(Stability,        4);

        SerializableDictionary<string, float> carProps = new SerializableDictionary<string, float>();

        carProps.Add(TopSpeed,                  1f);
        carProps.Add(Acceleration,              1f);
        carProps.Add(Nitro,                     1f);
        carProps.Add(Stability,                 1f);

        car.CarProps                            = carProps;

        SerializableDictionary<string, List<float>> upgradesDic = new SerializableDictionary<string, List<float>>();

        List<float> topSpeedList = new List<float>();
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.05f);

        List<float> accelerationList = new List<float>();
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0.075f);
        accelerationList.Add(0.05f);

        List<float> nitroList = new List<float>();
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0.15f);
        nitroList.Add(0.1f);
        nitroList.Add(0.1f);

        List<float> stabilityList = new List<float>();
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0.2f);
        stabilityList.Add(0.2f);
        stabilityList.Add(0.1f);

        upgradesDic.Add(TopSpeed, topSpeedList);
        upgradesDic.Add(Acceleration, accelerationList);
        upgradesDic.Add(Nitro, nitroList);
        upgradesDic.Add(Stability, stabilityList);

        car.Upgrades = upgradesDic;

        SerializableDictionary<string, List<int>> upgradesPricesDic = new SerializableDictionary<string, List<int>>();

        List<int> topSpeedPriceList = new List<int>();
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        // TopSpeed costs 300 then 350.
        topSpeedPriceList.Add(300);
        topSpeedPriceList.Add(350);

        List<int> accelerationPriceList = new List<int>();
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(340);
        accelerationPriceList.Add(400);

        List<int> nitroPriceList = new List<int>();
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(240);
        nitroPriceList.Add(260);
        nitroPriceList.Add(290);

        List<int> stabilityPriceList = new List<int>();
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(180);
        stabilityPriceList.Add(200);
        stabilityPriceList.Add(230);

        upgradesPricesDic.Add(TopSpeed, topSpeedPriceList);
        upgradesPricesDic.Add(Acceleration, accelerationPriceList);
        upgradesPricesDic.Add(Nitro, nitroPriceList);
        upgradesPricesDic.Add(Stability, stabilityPriceList);

        car.UpgradesPrices                      = upgradesPricesDic;

        // Appended at index 14, closing the GT group.
        cars.Add(car);
    }

    /// <summary>
    /// Car 15, first Formula car, Locked, Price 1500 and UnlockPrice 30. All stats start at 3, with
    /// three tiers each.
    /// </summary>
    private void SetupEvora()
    {
        string TopSpeed = "TopSpeed";
        string Acceleration = "Acceleration";
        string Nitro = "Nitro";
        string Stability = "Stability";

        Car car = new Car();

        car.ID                                  = 15;
        car.CarName                             = "Evora";
        car.Price                               = 1500;
        car.UnlockPrice                         = 30;
        car.Description                         = string.Empty;
        car.CarState                            = CarState.Locked;
        car.CarType                             = CarType.Formula;

        car.NextUpgradeId.Add(TopSpeed,         3);
        car.NextUpgradeId.Add(Acceleration,     3);
        car.NextUpgradeId.Add(Nitro,            3);
        car.NextUpgradeId.Add(Stability,        3);

        SerializableDictionary<string, float> carProps = new SerializableDictionary<string, float>();

        carProps.Add(TopSpeed,                  1f);
        carProps.Add(Acceleration,              1f);
        carProps.Add(Nitro,                     1f);
        carProps.Add(Stability,                 1f);

        car.CarProps                            = carProps;

        SerializableDictionary<string, List<float>> upgradesDic = new SerializableDictionary<string, List<float>>();

        // TopSpeed has three tiers of 0.075, 0.225 in total.
        List<float> topSpeedList = new List<float>();
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.075f);

        List<float> accelerationList = new List<float>();
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0.075f);
        accelerationList.Add(0.075f);
        accelerationList.Add(0.075f);

        List<float> nitroList = new List<float>();
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0.15f);
        nitroList.Add(0.15f);
        nitroList.Add(0.1f);

        List<float> stabilityList = new List<float>();
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0.2f);
        stabilityList.Add(0.2f);
        stabilityList.Add(0.2f);

        upgradesDic.Add(TopSpeed, topSpeedList);
        upgradesDic.Add(Acceleration, accelerationList);
        upgradesDic.Add(Nitro, nitroList);
        upgradesDic.Add(Stability, stabilityList);

        car.Upgrades = upgradesDic;

        SerializableDictionary<string, List<int>> upgradesPricesDic = new SerializableDictionary<string, List<int>>();

        List<int> topSpeedPriceList = new List<int>();
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(320);
        topSpeedPriceList.Add(360);
        topSpeedPriceList.Add(400);

        // Acceleration costs 380, 420 and 460, rising by 40 each tier.
        List<int> accelerationPriceList = new List<int>();
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(380);
        accelerationPriceList.Add(420);
        accelerationPriceList.Add(460);

        List<int> nitroPriceList = new List<int>();
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(240);
        nitroPriceList.Add(260);
        nitroPriceList.Add(280);

        List<int> stabilityPriceList = new List<int>();
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(180);
        stabilityPriceList.Add(200);
        stabilityPriceList.Add(220);

        upgradesPricesDic.Add(TopSpeed, topSpeedPriceList);
        upgradesPricesDic.Add(Acceleration, accelerationPriceList);
        upgradesPricesDic.Add(Nitro, nitroPriceList);
        upgradesPricesDic.Add(Stability, stabilityPriceList);

        car.UpgradesPrices                      = upgradesPricesDic;

        // Appended at index 15.
        cars.Add(car);
    }

    /// <summary>
    /// Car 16, Formula, Locked, Price 1700 and UnlockPrice 32.
    /// </summary>
    private void SetupHuayra()
    {
        string TopSpeed = "TopSpeed";
        string Acceleration = "Acceleration";
        string Nitro = "Nitro";
        string Stability = "Stability";

        Car car = new Car();

        car.ID                                  = 16;
        car.CarName                             = "Huayra";
        car.Price                               = 1700;
        car.UnlockPrice                         = 32;
        car.Description                         = string.Empty;
        car.CarState                            = CarState.Locked;
        car.CarType                             = CarType.Formula;

        car.NextUpgradeId.Add(TopSpeed,         4);
        car.NextUpgradeId.Add(Acceleration,     3);
        car.NextUpgradeId.Add(Nitro,            3);
        car.NextUpgradeId.Add(Stability,        4);

        SerializableDictionary<string, float> carProps = new SerializableDictionary<string, float>();

        carProps.Add(TopSpeed,                  1f);
        carProps.Add(Acceleration,              1f);
        carProps.Add(Nitro,                     1f);
        carProps.Add(Stability,                 1f);

        car.CarProps                            = carProps;

        SerializableDictionary<string, List<float>> upgradesDic = new SerializableDictionary<string, List<float>>();

        // TopSpeed starts at 4, leaving two tiers of 0.075, priced 400 and 440.
        List<float> topSpeedList = new List<float>();
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.075f);

        List<float> accelerationList = new List<float>();
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0.075f);
        accelerationList.Add(0.075f);
        accelerationList.Add(0.075f);

        List<float> nitroList = new List<float>();
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0.15f);
        nitroList.Add(0.15f);
        nitroList.Add(0.1f);

        List<float> stabilityList = new List<float>();
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0.2f);
        stabilityList.Add(0.2f);

        upgradesDic.Add(TopSpeed, topSpeedList);
        upgradesDic.Add(Acceleration, accelerationList);
        upgradesDic.Add(Nitro, nitroList);
        upgradesDic.Add(Stability, stabilityList);

        car.Upgrades = upgradesDic;

        SerializableDictionary<string, List<int>> upgradesPricesDic = new SerializableDictionary<string, List<int>>();

        List<int> topSpeedPriceList = new List<int>();
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(400);
        topSpeedPriceList.Add(440);

        List<int> accelerationPriceList = new List<int>();
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(380);
        accelerationPriceList.Add(420);
        accelerationPriceList.Add(460);

        List<int> nitroPriceList = new List<int>();
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(240);
        nitroPriceList.Add(260);
        nitroPriceList.Add(280);

        List<int> stabilityPriceList = new List<int>();
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(220);
        stabilityPriceList.Add(240);

        upgradesPricesDic.Add(TopSpeed, topSpeedPriceList);
        upgradesPricesDic.Add(Acceleration, accelerationPriceList);
        upgradesPricesDic.Add(Nitro, nitroPriceList);
        upgradesPricesDic.Add(Stability, stabilityPriceList);

        car.UpgradesPrices                      = upgradesPricesDic;

        // Appended at index 16.
        cars.Add(car);
    }

    /// <summary>
    /// Car 17, Formula, Locked, Price 1900 and UnlockPrice 34. Every stat starts at 4.
    /// </summary>
    private void SetupAgera()
    {
        string TopSpeed = "TopSpeed";
        string Acceleration = "Acceleration";
        string Nitro = "Nitro";
        string Stability = "Stability";

        Car car = new Car();

        car.ID                                  = 17;
        car.CarName                             = "Agera";
        car.Price                               = 1900;
        car.UnlockPrice                         = 34;
        car.Description                         = string.Empty;
        car.CarState                            = CarState.Locked;
        car.CarType                             = CarType.Formula;

        car.NextUpgradeId.Add(TopSpeed,         4);
        car.NextUpgradeId.Add(Acceleration,     4);
        car.NextUpgradeId.Add(Nitro,            4);
        car.NextUpgradeId.Add(Stability,        4);

        SerializableDictionary<string, float> carProps = new SerializableDictionary<string, float>();

        carProps.Add(TopSpeed,                  1f);
        carProps.Add(Acceleration,              1f);
        carProps.Add(Nitro,                     1f);
        carProps.Add(Stability,                 1f);

        car.CarProps                            = carProps;

        SerializableDictionary<string, List<float>> upgradesDic = new SerializableDictionary<string, List<float>>();

        List<float> topSpeedList = new List<float>();
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.075f);

        // Acceleration is this car's only seven-entry list. Its three tiers are 0.075, 0.075 and
        // 0.05, priced 440, 480 and 540.
        List<float> accelerationList = new List<float>();
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0.075f);
        accelerationList.Add(0.075f);
        accelerationList.Add(0.05f);

        List<float> nitroList = new List<float>();
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0.15f);
        nitroList.Add(0.1f);

        List<float> stabilityList = new List<float>();
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0.2f);
        stabilityList.Add(0.2f);

        upgradesDic.Add(TopSpeed, topSpeedList);
        upgradesDic.Add(Acceleration, accelerationList);
        upgradesDic.Add(Nitro, nitroList);
        upgradesDic.Add(Stability, stabilityList);

        car.Upgrades = upgradesDic;

        SerializableDictionary<string, List<int>> upgradesPricesDic = new SerializableDictionary<string, List<int>>();

        List<int> topSpeedPriceList = new List<int>();
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(400);
        topSpeedPriceList.Add(440);

        List<int> accelerationPriceList = new List<int>();
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(440);
        accelerationPriceList.Add(480);
        accelerationPriceList.Add(540);

        List<int> nitroPriceList = new List<int>();
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(280);
        nitroPriceList.Add(300);

        List<int> stabilityPriceList = new List<int>();
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(220);
        stabilityPriceList.Add(240);

        upgradesPricesDic.Add(TopSpeed, topSpeedPriceList);
        upgradesPricesDic.Add(Acceleration, accelerationPriceList);
        upgradesPricesDic.Add(Nitro, nitroPriceList);
        upgradesPricesDic.Add(Stability, stabilityPriceList);

        car.UpgradesPrices                      = upgradesPricesDic;

        // Appended at index 17.
        cars.Add(car);
    }

    /// <summary>
    /// Car 18, Formula, Locked, Price 2200 and UnlockPrice 37. All stats start at 4.
    /// </summary>
    private void SetupVeyron()
    {
        string TopSpeed = "TopSpeed";
        string Acceleration = "Acceleration";
        string Nitro = "Nitro";
        string Stability = "Stability";

        Car car = new Car();

        car.ID                                  = 18;
        car.CarName                             = "Veyron";
        car.Price                               = 2200;
        car.UnlockPrice                         = 37;
        car.Description                         = string.Empty;
        car.CarState                            = CarState.Locked;
        car.CarType                             = CarType.Formula;

        car.NextUpgradeId.Add(TopSpeed,         4);
        car.NextUpgradeId.Add(Acceleration,     4);
        car.NextUpgradeId.Add(Nitro,            4);
        car.NextUpgradeId.Add(Stability,        4);

        SerializableDictionary<string, float> carProps = new SerializableDictionary<string, float>();

        carProps.Add(TopSpeed,                  1f);
        carProps.Add(Acceleration,              1f);
        carProps.Add(Nitro,                     1f);
        carProps.Add(Stability,                 1f);

        car.CarProps                            = carProps;

        SerializableDictionary<string, List<float>> upgradesDic = new SerializableDictionary<string, List<float>>();

        // TopSpeed has three tiers of 0.075, priced 400, 440 and 480.
        List<float> topSpeedList = new List<float>();
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.075f);

        List<float> accelerationList = new List<float>();
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0.075f);
        accelerationList.Add(0.075f);

        // Nitro tiers are 0.15, 0.1 and 0.1, priced 280, 300 and 320.
        List<float> nitroList = new List<float>();
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0.15f);
        nitroList.Add(0.1f);
        nitroList.Add(0.1f);

        List<float> stabilityList = new List<float>();
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0.2f);
        stabilityList.Add(0.2f);

        upgradesDic.Add(TopSpeed, topSpeedList);
        upgradesDic.Add(Acceleration, accelerationList);
        upgradesDic.Add(Nitro, nitroList);
        upgradesDic.Add(Stability, stabilityList);

        car.Upgrades = upgradesDic;

        SerializableDictionary<string, List<int>> upgradesPricesDic = new SerializableDictionary<string, List<int>>();

        List<int> topSpeedPriceList = new List<int>();
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(400);
        topSpeedPriceList.Add(440);
        topSpeedPriceList.Add(480);

        List<int> accelerationPriceList = new List<int>();
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(440);
        accelerationPriceList.Add(480);

        List<int> nitroPriceList = new List<int>();
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(280);
        nitroPriceList.Add(300);
        nitroPriceList.Add(320);

        List<int> stabilityPriceList = new List<int>();
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(220);
        stabilityPriceList.Add(240);

        upgradesPricesDic.Add(TopSpeed, topSpeedPriceList);
        upgradesPricesDic.Add(Acceleration, accelerationPriceList);
        upgradesPricesDic.Add(Nitro, nitroPriceList);
        upgradesPricesDic.Add(Stability, stabilityPriceList);

        car.UpgradesPrices                      = upgradesPricesDic;

        // Appended at index 18.
        cars.Add(car);
    }

    /// <summary>
    /// Car 19, last Formula car, with the highest Price of all at 2500 and UnlockPrice 40.
    /// </summary>
    private void SetupZonda()
    {
        string TopSpeed = "TopSpeed";
        string Acceleration = "Acceleration";
        string Nitro = "Nitro";
        string Stability = "Stability";

        Car car = new Car();

        car.ID                                  = 19;
        car.CarName                             = "Zonda";
        car.Price                               = 2500;
        car.UnlockPrice                         = 40;
        car.Description                         = string.Empty;
        car.CarState                            = CarState.Locked;
        car.CarType                             = CarType.Formula;

        // Acceleration and Nitro start at 5, so each is left with two tiers.
        car.NextUpgradeId.Add(TopSpeed,         4);
        car.NextUpgradeId.Add(Acceleration,     5);
        car.NextUpgradeId.Add(Nitro,            5);
        car.NextUpgradeId.Add(Stability,        4);

        SerializableDictionary<string, float> carProps = new SerializableDictionary<string, float>();

        carProps.Add(TopSpeed,                  1f);
        carProps.Add(Acceleration,              1f);
        carProps.Add(Nitro,                     1f);
        carProps.Add(Stability,                 1f);

        car.CarProps                            = carProps;

        SerializableDictionary<string, List<float>> upgradesDic = new SerializableDictionary<string, List<float>>();

        List<float> topSpeedList = new List<float>();
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.075f);

        List<float> accelerationList = new List<float>();
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0.075f);
        accelerationList.Add(0.075f);

        List<float> nitroList = new List<float>();
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0.1f);
        nitroList.Add(0.1f);

        List<float> stabilityList = new List<float>();
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0.2f);
        stabilityList.Add(0.2f);

        upgradesDic.Add(TopSpeed, topSpeedList);
        upgradesDic.Add(Acceleration, accelerationList);
        upgradesDic.Add(Nitro, nitroList);
        upgradesDic.Add(Stability, stabilityList);

        car.Upgrades = upgradesDic;

        SerializableDictionary<string, List<int>> upgradesPricesDic = new SerializableDictionary<string, List<int>>();

        List<int> topSpeedPriceList = new List<int>();
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(400);
        topSpeedPriceList.Add(440);
        topSpeedPriceList.Add(480);

        // Acceleration tiers cost 500 and 550. The 550 is the dearest single tier among the
        // Formula cars.
        List<int> accelerationPriceList = new List<int>();
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(500);
        accelerationPriceList.Add(550);

        List<int> nitroPriceList = new List<int>();
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(320);
        nitroPriceList.Add(350);

        List<int> stabilityPriceList = new List<int>();
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(220);
        stabilityPriceList.Add(240);

        upgradesPricesDic.Add(TopSpeed, topSpeedPriceList);
        upgradesPricesDic.Add(Acceleration, accelerationPriceList);
        upgradesPricesDic.Add(Nitro, nitroPriceList);
        upgradesPricesDic.Add(Stability, stabilityPriceList);

        car.UpgradesPrices                      = upgradesPricesDic;

        // Appended at index 19, closing the Formula group.
        cars.Add(car);
    }

    /// <summary>
    /// Car 20, first Classic car. Price drops to 1 while UnlockPrice is 80, the reverse of the
    /// earlier groups, where Price is the larger number.
    /// </summary>
    private void SetupJaguar()
    {
        string TopSpeed = "TopSpeed";
        string Acceleration = "Acceleration";
        string Nitro = "Nitro";
        string Stability = "Stability";

        Car car = new Car();

        car.ID                                  = 20;
        car.CarName                             = "Jaguar";
        car.Price                               = 1;
        car.UnlockPrice                         = 80;
        car.Description                         = string.Empty;
        car.CarState                            = CarState.Locked;
        car.CarType                             = CarType.Classic;

        // All stats start at 2, with two tiers each.
        car.NextUpgradeId.Add(TopSpeed,         2);
        car.NextUpgradeId.Add(Acceleration,     2);
        car.NextUpgradeId.Add(Nitro,            2);
        car.NextUpgradeId.Add(Stability,        2);

        SerializableDictionary<string, float> carProps = new SerializableDictionary<string, float>();

        carProps.Add(TopSpeed,                  1f);
        carProps.Add(Acceleration,              1f);
        carProps.Add(Nitro,                     1f);
        carProps.Add(Stability,                 1f);

        car.CarProps                            = carProps;

        SerializableDictionary<string, List<float>> upgradesDic = new SerializableDictionary<string, List<float>>();

        List<float> topSpeedList = new List<float>();
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.1f);

        List<float> accelerationList = new List<float>();
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0.075f);
        accelerationList.Add(0.075f);

        List<float> nitroList = new List<float>();
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0.15f);
        nitroList.Add(0.1f);

        List<float> stabilityList = new List<float>();
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0.25f);
        stabilityList.Add(0.2f);

        upgradesDic.Add(TopSpeed, topSpeedList);
        upgradesDic.Add(Acceleration, accelerationList);
        upgradesDic.Add(Nitro, nitroList);
        upgradesDic.Add(Stability, stabilityList);

        car.Upgrades = upgradesDic;

        SerializableDictionary<string, List<int>> upgradesPricesDic = new SerializableDictionary<string, List<int>>();

        // TopSpeed costs 400 and 440, and Acceleration costs 500 and 550. These equal the prices
        // of some Formula tiers despite this car's Price of 1.
        List<int> topSpeedPriceList = new List<int>();
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(400);
        topSpeedPriceList.Add(440);

        List<int> accelerationPriceList = new List<int>();
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(500);
        accelerationPriceList.Add(550);

        List<int> nitroPriceList = new List<int>();
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(320);
        nitroPriceList.Add(360);

        List<int> stabilityPriceList = new List<int>();
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(220);
        stabilityPriceList.Add(250);

        upgradesPricesDic.Add(TopSpeed, topSpeedPriceList);
        upgradesPricesDic.Add(Acceleration, accelerationPriceList);
        upgradesPricesDic.Add(Nitro, nitroPriceList);
        upgradesPricesDic.Add(Stability, stabilityPriceList);

        car.UpgradesPrices                      = upgradesPricesDic;

        // Appended at index 20.
        cars.Add(car);
    }

    /// <summary>
    /// Car 21, Classic, Locked, Price 1 and UnlockPrice 100.
    /// </summary>
    private void SetupCobra()
    {
        string TopSpeed = "TopSpeed";
        string Acceleration = "Acceleration";
        string Nitro = "Nitro";
        string Stability = "Stability";

        Car car = new Car();

        car.ID                                  = 21;
        car.CarName                             = "Cobra";
        car.Price                               = 1;
        car.UnlockPrice                         = 100;
        car.Description                         = string.Empty;
        car.CarState                            = CarState.Locked;
        car.CarType                             = CarType.Classic;

        car.NextUpgradeId.Add(TopSpeed,         2);
        car.NextUpgradeId.Add(Acceleration,     2);
        car.NextUpgradeId.Add(Nitro,            2);
        car.NextUpgradeId.Add(Stability,        2);

        SerializableDictionary<string, float> carProps = new SerializableDictionary<string, float>();

        carProps.Add(TopSpeed,                  1f);
        carProps.Add(Acceleration,              1f);
        carProps.Add(Nitro,                     1f);
        carProps.Add(Stability,                 1f);

        car.CarProps                            = carProps;

        SerializableDictionary<string, List<float>> upgradesDic = new SerializableDictionary<string, List<float>>();

        // TopSpeed has a third 0.075 tier, priced 480, beyond car 20's two.
        List<float> topSpeedList = new List<float>();
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.075f);

        List<float> accelerationList = new List<float>();
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0.075f);
        accelerationList.Add(0.075f);

        List<float> nitroList = new List<float>();
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0.15f);
        nitroList.Add(0.1f);

        List<float> stabilityList = new List<float>();
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0.25f);
        stabilityList.Add(0.2f);
        stabilityList.Add(0.2f);

        upgradesDic.Add(TopSpeed, topSpeedList);
        upgradesDic.Add(Acceleration, accelerationList);
        upgradesDic.Add(Nitro, nitroList);
        upgradesDic.Add(Stability, stabilityList);

        car.Upgrades = upgradesDic;

        SerializableDictionary<string, List<int>> upgradesPricesDic = new SerializableDictionary<string, List<int>>();

        List<int> topSpeedPriceList = new List<int>();
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(400);
        topSpeedPriceList.Add(440);
        topSpeedPriceList.Add(480);

        List<int> accelerationPriceList = new List<int>();
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(500);
        accelerationPriceList.Add(550);

        List<int> nitroPriceList = new List<int>();
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(320);
        nitroPriceList.Add(360);

        // Stability tiers cost 220, 260 and 300, for values 0.25, 0.2 and 0.2.
        List<int> stabilityPriceList = new List<int>();
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(220);
        stabilityPriceList.Add(260);
        stabilityPriceList.Add(300);

        upgradesPricesDic.Add(TopSpeed, topSpeedPriceList);
        upgradesPricesDic.Add(Acceleration, accelerationPriceList);
        upgradesPricesDic.Add(Nitro, nitroPriceList);
        upgradesPricesDic.Add(Stability, stabilityPriceList);

        car.UpgradesPrices                      = upgradesPricesDic;

        // Appended at index 21.
        cars.Add(car);
    }

    /// <summary>
    /// Car 22, Classic, Locked, Price 1 and UnlockPrice 120. Stability starts at 3; the other stats
    /// start at 2.
    /// </summary>
    private void Setup250GTO()
    {
        string TopSpeed = "TopSpeed";
        string Acceleration = "Acceleration";
        string Nitro = "Nitro";
        string Stability = "Stability";

        Car car = new Car();

        car.ID                                  = 22;
        car.CarName                             = "250GTO";
        car.Price                               = 1;
        car.UnlockPrice                         = 120;
        car.Description                         = string.Empty;
        car.CarState                            = CarState.Locked;
        car.CarType                             = CarType.Classic;

        car.NextUpgradeId.Add(TopSpeed,         2);
        car.NextUpgradeId.Add(Acceleration,     2);
        car.NextUpgradeId.Add(Nitro,            2);
        car.NextUpgradeId.Add(Stability,        3);

        SerializableDictionary<string, float> carProps = new SerializableDictionary<string, float>();

        carProps.Add(TopSpeed,                  1f);
        carProps.Add(Acceleration,              1f);
        carProps.Add(Nitro,                     1f);
        carProps.Add(Stability,                 1f);

        car.CarProps                            = carProps;

        SerializableDictionary<string, List<float>> upgradesDic = new SerializableDictionary<string, List<float>>();

        List<float> topSpeedList = new List<float>();
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.075f);

        List<float> accelerationList = new List<float>();
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0.075f);
        accelerationList.Add(0.075f);
        accelerationList.Add(0.075f);

        List<float> nitroList = new List<float>();
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0.15f);
        nitroList.Add(0.1f);

        List<float> stabilityList = new List<float>();
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0.2f);
        stabilityList.Add(0.2f);

        upgradesDic.Add(TopSpeed, topSpeedList);
        upgradesDic.Add(Acceleration, accelerationList);
        upgradesDic.Add(Nitro, nitroList);
        upgradesDic.Add(Stability, stabilityList);

        car.Upgrades = upgradesDic;

        SerializableDictionary<string, List<int>> upgradesPricesDic = new SerializableDictionary<string, List<int>>();

        List<int> topSpeedPriceList = new List<int>();
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(400);
        topSpeedPriceList.Add(440);
        topSpeedPriceList.Add(480);

        // Acceleration has three tiers priced 500, 550 and 600, 1650 in all.
        List<int> accelerationPriceList = new List<int>();
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(500);
        accelerationPriceList.Add(550);
        accelerationPriceList.Add(600);

        List<int> nitroPriceList = new List<int>();
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(330);
        nitroPriceList.Add(380);

        List<int> stabilityPriceList = new List<int>();
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(260);
        stabilityPriceList.Add(300);

        upgradesPricesDic.Add(TopSpeed, topSpeedPriceList);
        upgradesPricesDic.Add(Acceleration, accelerationPriceList);
        upgradesPricesDic.Add(Nitro, nitroPriceList);
        upgradesPricesDic.Add(Stability, stabilityPriceList);

        car.UpgradesPrices                      = upgradesPricesDic;

        // Appended at index 22.
        cars.Add(car);
    }

    /// <summary>
    /// Car 23, Classic, Locked, Price 1 and UnlockPrice 150.
    /// </summary>
    private void SetupCorvette()
    {
        string TopSpeed = "TopSpeed";
        string Acceleration = "Acceleration";
        string Nitro = "Nitro";
        string Stability = "Stability";

        Car car = new Car();

        car.ID                                  = 23;
        car.CarName                             = "Corvette";
        car.Price                               = 1;
        car.UnlockPrice                         = 150;
        car.Description                         = string.Empty;
        car.CarState                            = CarState.Locked;
        car.CarType                             = CarType.Classic;

        car.NextUpgradeId.Add(TopSpeed,         3);
        car.NextUpgradeId.Add(Acceleration,     2);
        car.NextUpgradeId.Add(Nitro,            3);
        car.NextUpgradeId.Add(Stability,        3);

        SerializableDictionary<string, float> carProps = new SerializableDictionary<string, float>();

        carProps.Add(TopSpeed,                  1f);
        carProps.Add(Acceleration,              1f);
        carProps.Add(Nitro,                     1f);
        carProps.Add(Stability,                 1f);

        car.CarProps                            = carProps;

        SerializableDictionary<string, List<float>> upgradesDic = new SerializableDictionary<string, List<float>>();

        List<float> topSpeedList = new List<float>();
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.05f);

        List<float> accelerationList = new List<float>();
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0.075f);
        accelerationList.Add(0.075f);
        accelerationList.Add(0.075f);

        List<float> nitroList = new List<float>();
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0.15f);
        nitroList.Add(0.1f);

        List<float> stabilityList = new List<float>();
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0.2f);
        stabilityList.Add(0.2f);

        upgradesDic.Add(TopSpeed, topSpeedList);
        upgradesDic.Add(Acceleration, accelerationList);
        upgradesDic.Add(Nitro, nitroList);
        upgradesDic.Add(Stability, stabilityList);

        car.Upgrades = upgradesDic;

        SerializableDictionary<string, List<int>> upgradesPricesDic = new SerializableDictionary<string, List<int>>();

        List<int> topSpeedPriceList = new List<int>();
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(440);
        topSpeedPriceList.Add(480);
        topSpeedPriceList.Add(520);

        // Acceleration costs 520, 560 and 620. The 620 equals car 24's dearest Acceleration tier.
        List<int> accelerationPriceList = new List<int>();
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(520);
        accelerationPriceList.Add(560);
        accelerationPriceList.Add(620);

        List<int> nitroPriceList = new List<int>();
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(350);
        nitroPriceList.Add(400);

        List<int> stabilityPriceList = new List<int>();
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(260);
        stabilityPriceList.Add(300);

        upgradesPricesDic.Add(TopSpeed, topSpeedPriceList);
        upgradesPricesDic.Add(Acceleration, accelerationPriceList);
        upgradesPricesDic.Add(Nitro, nitroPriceList);
        upgradesPricesDic.Add(Stability, stabilityPriceList);

        car.UpgradesPrices                      = upgradesPricesDic;

        // Appended at index 23.
        cars.Add(car);
    }

    /// <summary>
    /// Car 24, the last car, with the highest UnlockPrice of 200. Nitro starts at 4 and has a
    /// single tier.
    /// </summary>
    private void Setup300SL()
    {
        string TopSpeed = "TopSpeed";
        string Acceleration = "Acceleration";
        string Nitro = "Nitro";
        string Stability = "Stability";

        Car car = new Car();

        car.ID                                  = 24;
        car.CarName                             = "300SL";
        car.Price                               = 1;
        car.UnlockPrice                         = 200;
        car.Description                         = string.Empty;
        car.CarState                            = CarState.Locked;
        car.CarType                             = CarType.Classic;

        car.NextUpgradeId.Add(TopSpeed,         3);
        car.NextUpgradeId.Add(Acceleration,     3);
        car.NextUpgradeId.Add(Nitro,            4);
        car.NextUpgradeId.Add(Stability,        3);

        SerializableDictionary<string, float> carProps = new SerializableDictionary<string, float>();

        carProps.Add(TopSpeed,                  1f);
        carProps.Add(Acceleration,              1f);
        carProps.Add(Nitro,                     1f);
        carProps.Add(Stability,                 1f);

        car.CarProps                            = carProps;

        SerializableDictionary<string, List<float>> upgradesDic = new SerializableDictionary<string, List<float>>();

        List<float> topSpeedList = new List<float>();
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.075f);
        topSpeedList.Add(0.05f);

        List<float> accelerationList = new List<float>();
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0f);
        accelerationList.Add(0.075f);
        accelerationList.Add(0.075f);

        List<float> nitroList = new List<float>();
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0f);
        nitroList.Add(0.1f);

        List<float> stabilityList = new List<float>();
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0f);
        stabilityList.Add(0.2f);
        stabilityList.Add(0.2f);
        stabilityList.Add(0.1f);

        upgradesDic.Add(TopSpeed, topSpeedList);
        upgradesDic.Add(Acceleration, accelerationList);
        upgradesDic.Add(Nitro, nitroList);
        upgradesDic.Add(Stability, stabilityList);

        car.Upgrades = upgradesDic;

        SerializableDictionary<string, List<int>> upgradesPricesDic = new SerializableDictionary<string, List<int>>();

        List<int> topSpeedPriceList = new List<int>();
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(0);
        topSpeedPriceList.Add(460);
        topSpeedPriceList.Add(500);
        topSpeedPriceList.Add(550);

        List<int> accelerationPriceList = new List<int>();
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(0);
        accelerationPriceList.Add(550);
        accelerationPriceList.Add(620);

        // Nitro has four zeros, then 0.1 priced 400.
        List<int> nitroPriceList = new List<int>();
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(0);
        nitroPriceList.Add(400);

        // Stability tiers are 0.2, 0.2 and 0.1, priced 260, 300 and 350.
        List<int> stabilityPriceList = new List<int>();
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(0);
        stabilityPriceList.Add(260);
        stabilityPriceList.Add(300);
        stabilityPriceList.Add(350);

        upgradesPricesDic.Add(TopSpeed, topSpeedPriceList);
        upgradesPricesDic.Add(Acceleration, accelerationPriceList);
        upgradesPricesDic.Add(Nitro, nitroPriceList);
        upgradesPricesDic.Add(Stability, stabilityPriceList);

        car.UpgradesPrices                      = upgradesPricesDic;

        // Appended at index 24, the final entry. CreateData then moves on to DataManager.Save.
        cars.Add(car);
    }
}
