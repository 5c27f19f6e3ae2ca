/*
 * Stand-in for the engine's GameObject: name, tag, layer, active state, components, the Get...
 * lookups, messages, and the static Find and FindWithTag over active objects.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed partial class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool isPrefab;
		internal bool keepOnLoad;
		Transform transformRef;

		/// <summary>
		/// A new object's tag is the empty string in this stub, while in Unity it starts as
		/// "Untagged", so code that compares against that tag gets a different answer.
		/// </summary>
		public string tag = string.Empty;
		public int layer;

		public GameObject(string name) {
			this.name = name;
			transformRef = new Transform();
			transformRef.gameObjectRef = this;
			components.Add(transformRef);
			Engine.Register(this);
		}

		public Transform transform { get { return transformRef; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }
		internal bool activeInHierarchy {
			get {
				if (!activeSelfValue || destroyed) return false;
				Transform p = transformRef.parent;
				return p == null ? !isPrefab : p.gameObject.activeInHierarchy;
			}
		}

		public Collider collider { get { return GetComponent<Collider>(); } }

		public void SetActive(bool value) {
			if (activeSelfValue == value) return;
			activeSelfValue = value;
			Engine.RefreshTree(this);
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObjectRef = this;
			components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && !Engine.loading) mb.Refresh();
			return c;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) {
				if (c is T && !c.destroyed) return (T)c;
			}
			return null;
		}

		public T GetComponentInChildren<T>() where T : Component {
			T[] all = GetComponentsInChildren<T>(false);
			return all.Length > 0 ? all[0] : null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component {
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component {
			List<T> list = new List<T>();
			Collect(this, list, includeInactive);
			return list.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> list, bool includeInactive) where T : Component {
			if (!includeInactive && !go.activeInHierarchy) return;
			foreach (Component c in go.components) {
				if (c is T && !c.destroyed) list.Add((T)c);
			}
			foreach (Transform child in go.transform.children) {
				Collect(child.gameObject, list, includeInactive);
			}
		}

		public T GetComponentInParent<T>() where T : Component {
			// This walks the object and each parent without checking active state, so it finds
			// components on inactive objects; Unity's GetComponentInParent without includeInactive
			// returns only components on active objects.
			for (Transform t = transformRef; t != null; t = t.parent) {
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return null;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			bool received = Engine.Deliver(this, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError("Nothing receives SendMessage " + methodName);
			}
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options) {
			bool received = false;
			foreach (Transform t in GetComponentsInChildren<Transform>(false)) {
				received |= Engine.Deliver(t.gameObject, methodName, null);
			}
			if (!received && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError("Nothing receives BroadcastMessage " + methodName);
			}
		}

		public static GameObject Find(string name) { return Engine.Find(name); }

		/// <summary>
		/// A tag that no object carries gives null in this stub, even if the tag is not defined;
		/// Unity throws for a tag missing from the tag manager.
		/// </summary>
		public static GameObject FindWithTag(string tag) {
			foreach (GameObject go in Engine.Ordered()) {
				if (go.tag == tag) return go;
			}
			return null;
		}
	}

	public partial class Component : Object
	{
		internal GameObject gameObjectRef;

		public GameObject gameObject { get { return gameObjectRef; } }
		public Transform transform { get { return gameObjectRef.transform; } }
		public override string name { get { return gameObjectRef.name; } set { gameObjectRef.name = value; } }
		public string tag { get { return gameObjectRef.tag; } set { gameObjectRef.tag = value; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() where T : Component { return gameObjectRef.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObjectRef.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObjectRef.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component { return gameObjectRef.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() where T : Component { return gameObjectRef.GetComponentInParent<T>(); }
		public void SendMessage(string methodName, SendMessageOptions options) { gameObjectRef.SendMessage(methodName, options); }
	}

	public partial class Behaviour : Component
	{
		[SerializeField]
		bool enabledValue = true;

		public bool enabled {
			get { return enabledValue; }
			set {
				if (enabledValue == value) return;
				enabledValue = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null && !Engine.loading) mb.Refresh();
			}
		}
	}
}
