/*
 * Stand-in for the engine's MonoBehaviour: the life cycle (Awake, OnEnable, Start, Update,
 * LateUpdate, FixedUpdate, OnDisable, private too), coroutines and invokes. The engine's frame
 * loop lives in Engine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// This has no base class here; in Unity, WaitForSeconds derives from YieldInstruction.
	/// </summary>
	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal object waitFor;
		internal int resumeFrame;
		internal float resumeTime;
		internal bool done;
	}

	public partial class AsyncOperation
	{
		internal bool done;
	}

	public partial class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		internal bool onEnabled;

		// Awake once the object is active; OnEnable/OnDisable as active-and-enabled changes.
		internal void Refresh() {
			if (destroyed) return;
			bool active = gameObject.activeInHierarchy;
			if (active && !awoken) {
				awoken = true;
				Engine.Call(this, "Awake");
				if (destroyed) return;
				active = gameObject.activeInHierarchy;
			}
			bool on = active && enabled;
			if (on && !onEnabled) {
				onEnabled = true;
				Engine.Call(this, "OnEnable");
			} else if (!on && onEnabled) {
				onEnabled = false;
				Engine.Call(this, "OnDisable");
			}
			if (!active) Engine.StopCoroutines(this);
		}

		public Coroutine StartCoroutine(IEnumerator routine) {
			Coroutine co = new Coroutine();
			co.routine = routine;
			co.owner = this;
			Engine.coroutines.Add(co);
			Engine.Step(co);
			return co;
		}

		public Coroutine StartCoroutine(string methodName) {
			MethodInfo m = Engine.Method(GetType(), methodName);
			return StartCoroutine((IEnumerator)m.Invoke(this, null));
		}

		public void StopAllCoroutines() { Engine.StopCoroutines(this); }

		public void Invoke(string methodName, float time) {
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, time = Time.time + time, rate = -1 });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, time = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke() { Engine.invokes.RemoveAll(i => ReferenceEquals(i.owner, this)); }
		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => ReferenceEquals(i.owner, this) && i.method == methodName); }
	}
}
