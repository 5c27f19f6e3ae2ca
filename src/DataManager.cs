/*
 * Moves GameManager.Progress to and from the PlayerPrefs key TW as XML. Load leaves the progress
 * as it is while nothing is stored under the key.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

public static class DataManager
{
	public static void Save() {
		XmlSerializer serializer = new XmlSerializer(typeof(GameProgress));
		StringWriter writer = new StringWriter();
		serializer.Serialize(writer, GameManager.Progress);
		PlayerPrefs.SetString("TW", writer.ToString());
	}

	public static void Load() {
		string data = PlayerPrefs.GetString("TW");
		if (data == null || data == string.Empty) {
			return;
		}
		XmlSerializer serializer = new XmlSerializer(typeof(GameProgress));
		GameManager.Progress = serializer.Deserialize(new StringReader(data)) as GameProgress;
	}
}
