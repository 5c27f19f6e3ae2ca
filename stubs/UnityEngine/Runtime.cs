/*
 * Stand-ins for the engine's runtime services: Time, Input, Application, Screen, SystemInfo,
 * QualitySettings, PlayerPrefs (kept in a file), Debug (printed with its level), Resources (the
 * prefabs the scene set-ups register) and the inspector attributes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static partial class Time
	{
		internal static float now, delta, realtime;
		internal static bool inFixedStep;
		static float scale = 1f;

		public static float time { get { return now; } }
		/// <summary>
		/// Inside a fixed step this is 1/30 s, unlike Unity, whose fixed step defaults to 0.02 s.
		/// </summary>
		public static float deltaTime { get { return inFixedStep ? 1f / 30f : delta; } }
		public static float realtimeSinceStartup { get { return realtime; } }
		public static float timeScale { get { return scale; } set { scale = value; } }

		internal static void Reset() { now = 0; delta = 0; realtime = 0; scale = 1f; inFixedStep = false; }
	}

	// The keys the game reads; the player's key command names them.
	public enum KeyCode { Escape, A, E, F }

	public static partial class Input
	{
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static bool mouseDown;
		static Vector3 mouse;
		static Vector3 accel;

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static Vector3 mousePosition { get { return mouse; } internal set { mouse = value; } }
		public static Vector3 acceleration { get { return accel; } internal set { accel = value; } }

		internal static void EndFrame() { keysDown.Clear(); mouseDown = false; }
		internal static void Reset() { EndFrame(); mouse = Vector3.zero; accel = Vector3.zero; }
	}

	// The four languages the game has texts for; any other is Unknown.
	public enum SystemLanguage { English, Spanish, Portuguese, Russian, Unknown }

	public static partial class Application
	{
		internal static string level = string.Empty;

		public static string loadedLevelName { get { return level; } }

		public static void LoadLevel(string name) { Engine.pendingScene = name; }

		public static AsyncOperation LoadLevelAsync(string name) {
			Engine.pendingScene = name;
			Engine.pendingOperation = new AsyncOperation();
			return Engine.pendingOperation;
		}

		/// <summary>
		/// Prints the address instead of opening it as Unity does.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

		public static void Quit() { Engine.quit = true; }

		public static SystemLanguage systemLanguage {
			get {
				switch (CultureInfo.CurrentCulture.Name.Split('-')[0]) {
					case "en": return SystemLanguage.English;
					case "es": return SystemLanguage.Spanish;
					case "pt": return SystemLanguage.Portuguese;
					case "ru": return SystemLanguage.Russian;
				}
				return SystemLanguage.Unknown;
			}
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static partial class Screen
	{
		/// <summary>
		/// The size is fixed at 1280 by 720, while Unity reports the real screen or window size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static int sleepTimeout { get; set; }
	}

	public static partial class SystemInfo
	{
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
	}

	public static partial class QualitySettings
	{
		static int level;
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
		public static int GetQualityLevel() { return level; }
	}

	public static partial class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string file;

		static Dictionary<string, string> Values {
			get {
				if (values == null) {
					file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
					if (string.IsNullOrEmpty(file)) file = "PlayerPrefs.txt";
					values = new Dictionary<string, string>();
					if (File.Exists(file)) {
						foreach (string line in File.ReadAllLines(file)) {
							int tab = line.IndexOf('\t');
							if (tab > 0) values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
						}
					}
				}
				return values;
			}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n"); }
		static string Unescape(string s) {
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++) {
				if (s[i] == '\\' && i + 1 < s.Length) {
					char n = s[++i];
					b.Append(n == 't' ? '\t' : n == 'r' ? '\r' : n == 'n' ? '\n' : n);
				} else {
					b.Append(s[i]);
				}
			}
			return b.ToString();
		}

		static void Save() {
			StringBuilder b = new StringBuilder();
			foreach (KeyValuePair<string, string> p in Values) b.Append(Escape(p.Key)).Append('\t').Append(Escape(p.Value)).Append('\n');
			File.WriteAllText(file, b.ToString());
		}

		/// <summary>
		/// Each set rewrites the whole file at once, whereas Unity holds changes in memory until
		/// PlayerPrefs.Save or quitting.
		/// </summary>
		static void Set(string key, string value) { Values[key] = value; Save(); }

		public static void SetString(string key, string value) { Set(key, value); }
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }

		// A missing key reads as the default given, else empty, 0 or 0f.
		public static string GetString(string key, string defaultValue = "") {
			string v;
			return Values.TryGetValue(key, out v) ? v : defaultValue;
		}
		public static int GetInt(string key, int defaultValue = 0) {
			int i;
			return int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : defaultValue;
		}
		public static float GetFloat(string key) {
			float f;
			float.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out f);
			return f;
		}

		// Also re-reads where the file is, so a new PLAYERPREFS_FILE takes effect.
		public static void DeleteAll() {
			values = null;
			Values.Clear();
			Save();
		}
	}

	public static partial class Debug
	{
		public static void Log(object message) { Console.WriteLine("Log: " + message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) {
			Console.WriteLine("Error: " + message);
			Player.Errors.Add(message + string.Empty);
		}
	}

	public static partial class Resources
	{
		static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		internal static void Register(string path, Object asset) { assets[path] = asset; }
		internal static void Clear() { assets.Clear(); }
		public static Object Load(string path) {
			Object o;
			return assets.TryGetValue(path, out o) ? o : null;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}

	public sealed class ExecuteInEditMode : Attribute { }
}
