/*
 * Serializable record for one level: name, country, coin and gem values, id, unlock and completion
 * state, a completion time, and per-key lists of race modes in TrackProps.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Level {
	[SerializeField]
	private string name = string.Empty;
	[SerializeField]
	private string country = string.Empty;
	[SerializeField]
	private int coins = 0;
	[SerializeField]
	private int gems = 0;
	[SerializeField]
	private string id = null;
	/// <summary>
	/// These four fields are private without SerializeField, so Unity's own serialization skips
	/// them and they start from these defaults.
	/// </summary>
	private bool levelUnlock = false;
	private bool levelComplete = false;
	private int completeTime = 0;
	private SerializableDictionary<string, List<RaceMode>> trackProps = new SerializableDictionary<string, List<RaceMode>>();
	
	public SerializableDictionary<string, List<RaceMode>> TrackProps {
		get { return trackProps; }
		set { trackProps = value; }
	}
	
	public string Name {
		get { return name; }
		set { name = value; }
	}
	
	public string Country {
		get { return country; }
		set { country = value; }
	}
	
	public int Coins {
		get { return coins; }
		set { coins = value; }
	}
	
	public int Gems {
		get { return gems; }
		set { gems = value; }
	}
	
	public string Id {
		get { return id; }
		set { id = value; }
	}
	
	public bool LevelUnlock {
		get { return levelUnlock; }
		set { levelUnlock = value; }
	}
	
	public bool LevelComplete {
		get { return levelComplete; }
		set { levelComplete = value; }
	}
	
	public int CompleteTime {
		get { return completeTime; }
		set { completeTime = value; }
	}
}
