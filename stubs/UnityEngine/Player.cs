/*
 * Stand-in for the engine's player. Main loads the scene named by the first argument (default
 * [0]Intro), then runs one typed command a line until quit, end of input or Application.Quit.
 * Each command runs at least one frame; a frame is 1/30 s of real time. Tests call the same
 * public methods.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Game.Tests")]

namespace UnityEngine
{
	public static class Player
	{
		public static readonly List<string> Errors = new List<string>();

		public static void Main(string[] args) {
			Start(args.Length > 0 ? args[0] : "[0]Intro");
			string line;
			while (!Engine.quit && (line = Console.ReadLine()) != null) {
				try {
					if (!Run(line)) break;
				} catch (Exception e) {
					Console.WriteLine("Error: " + e.Message);
				}
			}
		}

		// Wipes the world, kept objects too, loads the scene and runs its first frame.
		public static void Start(string scene) {
			Engine.Reset();
			Errors.Clear();
			Engine.LoadScene(scene, true);
			Engine.Frame();
		}

		public static bool Run(string line) {
			string[] w = line.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) return true;
			switch (w[0]) {
				case "quit": return false;
				case "wait": Wait(Number(w[1])); break;
				case "click": Click(w[1]); break;
				case "press": Press(w[1]); break;
				case "release": Release(w[1]); break;
				case "tap": Tap(w[1]); break;
				case "drag": Drag(w[1], Number(w[2]), Number(w[3])); break;
				case "key": Key(w[1]); break;
				case "tilt": Tilt(Number(w[1])); break;
				case "show": Show(); break;
				default: Console.WriteLine("Unknown command: " + w[0]); break;
			}
			return !Engine.quit;
		}

		static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

		public static void Frame() { Engine.Frame(); }

		public static void Wait(float seconds) {
			int frames = Math.Max(1, (int)Math.Round(seconds * 30));
			for (int i = 0; i < frames && !Engine.quit; i++) Engine.Frame();
		}

		// The first object on screen whose name, or whose path's end, is name.
		public static GameObject Find(string name) { return Engine.Find(name, Shown()); }

		// Active objects, less those under a panel played out of view.
		static List<GameObject> Shown() {
			return Engine.Ordered().FindAll(go => {
				for (Transform t = go.transform; t != null; t = t.parent) {
					Animation a = t.GetComponent<Animation>();
					if (a != null && a.outOfView) return false;
				}
				return true;
			});
		}

		static GameObject Target(string name) {
			GameObject go = Find(name);
			if (go == null) Console.WriteLine("Nothing named " + name + " is on screen");
			return go;
		}

		static void Send(string name, string message, object arg) {
			GameObject go = Target(name);
			if (go != null) {
				Collider c = go.GetComponent<Collider>();
				if (c != null && !c.enabled) Console.WriteLine(name + " takes no click: its collider is disabled");
				else go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			}
			Engine.Frame();
		}

		public static void Click(string name) { Send(name, "OnClick", null); }
		public static void Press(string name) { Send(name, "OnPress", true); }
		public static void Release(string name) { Send(name, "OnPress", false); }

		public static void Tap(string name) {
			GameObject go = Target(name);
			if (go != null) {
				Input.mousePosition = Camera.main.WorldToScreenPoint(go.transform.position);
				Input.mouseDown = true;
			}
			Engine.Frame();
		}

		public static void Drag(string name, float dx, float dy) {
			GameObject go = Target(name);
			if (go != null) {
				DragGesture gesture = new DragGesture();
				gesture.Selection = go;
				gesture.DeltaMove = new Vector2(dx, dy);
				foreach (GameObject o in Engine.Ordered()) o.SendMessage("OnDrag", gesture, SendMessageOptions.DontRequireReceiver);
			}
			Engine.Frame();
		}

		public static void Key(string keyName) {
			KeyCode k;
			if (Enum.TryParse(keyName, true, out k)) Input.keysDown.Add(k);
			else Console.WriteLine("Unknown key: " + keyName);
			Engine.Frame();
		}

		public static void Tilt(float x) {
			Vector3 a = Input.acceleration;
			a.x = x;
			Input.acceleration = a;
			Engine.Frame();
		}

		// The scene's name, then each active object that shows a label, sprite, texture or text.
		public static string Show() {
			StringBuilder b = new StringBuilder();
			b.Append("Scene: ").Append(Application.loadedLevelName).Append('\n');
			foreach (GameObject go in Shown()) {
				StringBuilder parts = new StringBuilder();
				foreach (Component c in go.components) {
					Behaviour shown = c as Behaviour;
					if (shown != null && !shown.enabled) continue;
					if (c is UILabel) parts.Append(" label \"").Append(((UILabel)c).text).Append('"');
					else if (c is UISprite) parts.Append(" sprite ").Append(((UISprite)c).spriteName).Append(" fill ").Append(((UISprite)c).fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
					else if (c is UITexture) parts.Append(" texture ").Append(((UITexture)c).mainTexture == null ? "none" : ((UITexture)c).mainTexture.name);
					else if (c is GUIText) parts.Append(" text \"").Append(((GUIText)c).text).Append('"');
				}
				if (parts.Length == 0) continue;
				Collider col = go.GetComponent<Collider>();
				if (col != null && !col.enabled) parts.Append(" [no click]");
				b.Append(go.transform.Path()).Append(':').Append(parts).Append('\n');
			}
			Console.Write(b.ToString());
			return b.ToString();
		}
	}
}
