/*
 * Serializable settings and results for one race mode of a track: which mode, coin and gem values,
 * an opponent car id, two coin thresholds, four times, and challenge unlock and completion flags.
 * Every field carries SerializeField, so Unity stores all of them, and each property reads and
 * writes its field with no checks.
 */
using System;
using UnityEngine;

[Serializable]
public class RaceMode {
	/// <summary>
	/// Holds a RaceModes value, the same enum FacebookShare switches on to build its message.
	/// </summary>
	[SerializeField]
	private RaceModes raceMode;
	
	[SerializeField]
	private int coins = 0;
	
	[SerializeField]
	private int gems = 0;
	
	[SerializeField]
	private int opponentCarId = 0;
	
	[SerializeField]
	private int worstCoins = 0;
	
	[SerializeField]
	private int minCoins = 0;
	
	[SerializeField]
	private float raceTime = 0;
	
	[SerializeField]
	private float completeTime = 0;
	
	[SerializeField]
	private float recordTime = 0;
	
	[SerializeField]
	private float bestTime = 0;
	
	[SerializeField]
	private bool challengeComplete = false;
	
	[SerializeField]
	private bool challengeUnlock = false;
	
	
	public RaceModes RaceModeName {
		get { return raceMode; }
		set { raceMode = value; }
	}
	
	public int Coins {
		get { return coins; }
		set { coins = value; }
	}
	
	public int Gems {
		get { return gems; }
		set { gems = value; }
	}
	
	public int OpponentCarId {
		get { return opponentCarId; }
		set { opponentCarId = value; }
	}
	
	public int WorstCoins {
		get { return worstCoins; }
		set { worstCoins = value; }
	}
	
	public int MinCoins {
		get { return minCoins; }
		set { minCoins = value; }
	}
	
	public float RaceTime {
		get { return raceTime; }
		set { raceTime = value; }
	}
	
	public float CompleteTime {
		get { return completeTime; }
		set { completeTime = value; }
	}
	
	public float RecordTime {
		get { return recordTime; }
		set { recordTime = value; }
	}
	
	public float BestTime {
		get { return bestTime; }
		set { bestTime = value; }
	}
	
	public bool ChallengeComplete {
		get { return challengeComplete; }
		set { challengeComplete = value; }
	}
	
	public bool ChallengeUnlock {
		get { return challengeUnlock; }
		set { challengeUnlock = value; }
	}
}
