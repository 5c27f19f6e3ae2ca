/*
 * The engine stand-in's world: every live object, the frame loop (Start, fixed steps with
 * physics, Update, invokes, coroutines, LateUpdate, then destruction and scene loads at the end of
 * the frame), message delivery by reflection, and scene loading from stubs/Scenes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float time;
			public float rate;
		}

		static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		static List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static bool loading;
		internal static int frame;
		internal static string pendingScene;
		internal static AsyncOperation pendingOperation;
		internal static bool quit;
		static float fixedTime;

		internal static void Register(GameObject go) { objects.Add(go); }

		// Roots in creation order, each followed by its children depth first.
		internal static List<GameObject> Ordered() {
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in objects) {
				if (!go.destroyed && go.transform.parent == null && go.activeInHierarchy) AddTree(go, list);
			}
			return list;
		}

		// The first active object, in hierarchy order (or of those given), whose name or whose path's end is name.
		internal static GameObject Find(string name, List<GameObject> among = null) {
			foreach (GameObject go in among ?? Ordered()) {
				if (go.name == name || go.transform.Path().EndsWith("/" + name)) return go;
			}
			return null;
		}

		static void AddTree(GameObject go, List<GameObject> list) {
			if (!go.activeInHierarchy) return;
			list.Add(go);
			foreach (Transform c in go.transform.children.ToArray()) AddTree(c.gameObject, list);
		}

		internal static void RefreshTree(GameObject go) {
			if (loading) return;
			foreach (Component c in go.components.ToArray()) {
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null) mb.Refresh();
			}
			foreach (Transform child in go.transform.children.ToArray()) RefreshTree(child.gameObject);
		}

		internal static MethodInfo Method(Type type, string name) {
			string key = type.FullName + ":" + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) {
				for (Type t = type; t != null && m == null; t = t.BaseType) {
					foreach (MethodInfo c in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (c.Name == name && c.GetParameters().Length <= 1) { m = c; break; }
					}
				}
				methods[key] = m;
			}
			return m;
		}

		// Calls a life-cycle or message method; an exception is logged, as the engine does, and the
		// frame goes on.
		internal static object Call(MonoBehaviour target, string name, object arg = null, bool hasArg = false) {
			MethodInfo m = Method(target.GetType(), name);
			if (m == null) return null;
			try {
				object result;
				if (m.GetParameters().Length == 0) {
					result = m.Invoke(target, null);
				} else {
					ParameterInfo p = m.GetParameters()[0];
					object value = hasArg ? arg : (p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null);
					result = m.Invoke(target, new object[] { value });
				}
				IEnumerator routine = result as IEnumerator;
				if (routine != null) target.StartCoroutine(routine);
				return result;
			} catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + target.GetType().Name + "." + name + "\n" + e.InnerException.StackTrace);
				return null;
			}
		}

		internal static bool Deliver(GameObject go, string name, object value) {
			bool received = false;
			foreach (Component c in go.components.ToArray()) {
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed || Method(mb.GetType(), name) == null) continue;
				received = true;
				Call(mb, name, value, value != null);
			}
			return received;
		}

		internal static void StopCoroutines(MonoBehaviour owner) {
			foreach (Coroutine co in coroutines) {
				if (ReferenceEquals(co.owner, owner)) co.done = true;
			}
		}

		// Runs the coroutine up to its next yield and records what it waits for.
		internal static void Step(Coroutine co) {
			if (co.done) return;
			bool more;
			try {
				more = co.routine.MoveNext();
			} catch (Exception e) {
				Debug.LogError(e.GetType().Name + ": " + e.Message + " in coroutine of " + co.owner.GetType().Name + "\n" + e.StackTrace);
				more = false;
			}
			if (!more) { co.done = true; return; }
			object w = co.routine.Current;
			co.waitFor = w;
			co.resumeFrame = frame + 1;
			WaitForSeconds s = w as WaitForSeconds;
			if (s != null) co.resumeTime = Time.time + s.seconds;
			IEnumerator nested = w as IEnumerator;
			if (nested != null) co.waitFor = co.owner.StartCoroutine(nested);
		}

		static bool Ready(Coroutine co) {
			object w = co.waitFor;
			if (w is WaitForSeconds) return Time.time >= co.resumeTime - 1e-4f;
			if (w is Coroutine) return ((Coroutine)w).done;
			if (w is AsyncOperation) return ((AsyncOperation)w).done;
			return frame >= co.resumeFrame;
		}

		static List<MonoBehaviour> Behaviours() {
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in Ordered()) {
				foreach (Component c in go.components) {
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.enabled && !mb.destroyed) list.Add(mb);
				}
			}
			return list;
		}

		static void Run(string name, bool onlyStarted) {
			foreach (MonoBehaviour mb in Behaviours()) {
				if (mb.destroyed || !mb.enabled || !mb.gameObject.activeInHierarchy) continue;
				if (onlyStarted && !mb.started) continue;
				Call(mb, name);
			}
		}

		internal static void Frame() {
			frame++;
			// Each frame advances a fixed 1/30 s, scaled by timeScale, rather than the measured
			// frame time as in Unity, so at timeScale 1 exactly one FixedUpdate and physics step
			// runs per frame, and at timeScale 0.5 one runs every second frame.
			float step = 1f / 30f;
			Time.realtime += step;
			Time.delta = step * Time.timeScale;
			Time.now += Time.delta;

			for (bool more = true; more; ) {
				more = false;
				foreach (MonoBehaviour mb in Behaviours()) {
					if (!mb.started && !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy) {
						mb.started = more = true;
						Call(mb, "Start");
					}
				}
			}

			fixedTime += Time.delta;
			while (fixedTime >= step - 1e-6f) {
				fixedTime -= step;
				Time.inFixedStep = true;
				Run("FixedUpdate", true);
				Time.inFixedStep = false;
				Physics.Step();
			}

			Run("Update", true);

			foreach (Invocation inv in invokes.ToArray()) {
				if (!invokes.Contains(inv) || Time.now < inv.time - 1e-4f) continue;
				if (inv.owner.destroyed) { invokes.Remove(inv); continue; }
				if (inv.rate < 0) invokes.Remove(inv);
				else inv.time += inv.rate > 0 ? inv.rate : step;
				Call(inv.owner, inv.method);
			}

			foreach (Coroutine co in coroutines.ToArray()) {
				if (co.done) continue;
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
				if (Ready(co)) Step(co);
			}
			coroutines.RemoveAll(c => c.done);

			Run("LateUpdate", true);
			EndOfFrame();
		}

		internal static void QueueDestroy(Object obj, float t) {
			doomed.Add(new KeyValuePair<Object, float>(obj, Time.now + t));
		}

		static void EndOfFrame() {
			foreach (KeyValuePair<Object, float> d in doomed.ToArray()) {
				if (Time.now < d.Value - 1e-4f) continue;
				doomed.Remove(d);
				DestroyNow(d.Key);
			}
			Input.EndFrame();
			if (pendingScene != null) {
				string name = pendingScene;
				AsyncOperation op = pendingOperation;
				pendingScene = null;
				pendingOperation = null;
				LoadScene(name, false);
				if (op != null) op.done = true;
			}
		}

		/// <summary>
		/// Destruction here sends OnDisable but never OnDestroy, which Unity calls on each
		/// destroyed MonoBehaviour.
		/// </summary>
		internal static void DestroyNow(Object obj) {
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null) {
				Disable(go);
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray()) DestroyNow(c);
				go.destroyed = true;
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				objects.Remove(go);
				return;
			}
			Component comp = (Component)obj;
			MonoBehaviour mb = comp as MonoBehaviour;
			if (mb != null) {
				if (mb.onEnabled) { mb.onEnabled = false; Call(mb, "OnDisable"); }
				StopCoroutines(mb);
				invokes.RemoveAll(i => ReferenceEquals(i.owner, mb));
			}
			comp.destroyed = true;
			comp.gameObject.components.Remove(comp);
		}

		// Every behaviour of the tree gets OnDisable before any of them is destroyed.
		static void Disable(GameObject go) {
			foreach (Component c in go.components.ToArray()) {
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.onEnabled) { mb.onEnabled = false; Call(mb, "OnDisable"); }
			}
			foreach (Transform child in go.transform.children.ToArray()) Disable(child.gameObject);
		}

		// Replaces the scene: objects kept with DontDestroyOnLoad stay unless everything goes.
		internal static void LoadScene(string name, bool everything) {
			if (!Scenes.Exists(name)) {
				Debug.LogError("No scene named " + name);
				return;
			}
			foreach (GameObject go in objects.ToArray()) {
				if (!go.destroyed && go.transform.parent == null && (everything || !go.keepOnLoad)) DestroyNow(go);
			}
			coroutines.RemoveAll(c => c.owner.destroyed);
			invokes.RemoveAll(i => i.owner.destroyed);
			doomed.RemoveAll(d => d.Key.destroyed);
			Resources.Clear();
			Physics.Clear();
			Application.level = name;
			int first = objects.Count;
			loading = true;
			try {
				Scenes.Build(name);
			} finally {
				loading = false;
			}
			List<GameObject> made = objects.GetRange(first, objects.Count - first);
			foreach (GameObject go in made) {
				foreach (Component c in go.components.ToArray()) {
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null) mb.Refresh();
				}
			}
		}

		internal static void Reset() {
			foreach (GameObject go in objects.ToArray()) {
				if (!go.destroyed && go.transform.parent == null) DestroyNow(go);
			}
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			doomed.Clear();
			pendingScene = null;
			pendingOperation = null;
			quit = false;
			fixedTime = 0;
			Time.Reset();
			Input.Reset();
		}
	}
}
