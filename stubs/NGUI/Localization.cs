// Stand-in for NGUI's Localization: texts by key in the current language, read from
// Resources/Localization.csv beside the program (KEY, then one column per language).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public static class Localization {
	public static string language = "English";

	static List<string> languages;
	static Dictionary<string, List<string>> texts;

	public static string Get(string key) {
		if (texts == null) {
			Load();
		}
		List<string> row;
		int column = languages.IndexOf(language);
		if (column < 0 || !texts.TryGetValue(key, out row) || column >= row.Count) {
			return key;
		}
		return row[column];
	}

	static void Load() {
		texts = new Dictionary<string, List<string>>();
		string[] lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Localization.csv"));
		List<string> header = Split(lines[0]);
		languages = header.GetRange(1, header.Count - 1);
		for (int i = 1; i < lines.Length; i++) {
			if (lines[i].Trim().Length == 0) {
				continue;
			}
			List<string> fields = Split(lines[i]);
			texts[fields[0]] = fields.GetRange(1, fields.Count - 1);
		}
	}

	// One CSV line into fields; a quoted field may hold commas and doubled quotes.
	static List<string> Split(string line) {
		List<string> fields = new List<string>();
		StringBuilder field = new StringBuilder();
		bool quoted = false;
		for (int i = 0; i < line.Length; i++) {
			char c = line[i];
			if (quoted) {
				if (c == '"' && i + 1 < line.Length && line[i + 1] == '"') {
					field.Append('"');
					i++;
				} else if (c == '"') {
					quoted = false;
				} else {
					field.Append(c);
				}
			} else if (c == '"') {
				quoted = true;
			} else if (c == ',') {
				fields.Add(field.ToString());
				field.Clear();
			} else {
				field.Append(c);
			}
		}
		fields.Add(field.ToString());
		return fields;
	}
}
