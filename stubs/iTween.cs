// Stand-in for iTween: moves, turns, scales and punches an object over a time in game time.
// Each tween is an iTween component on its target that removes itself when done; a new tween of
// the same kind on the same object replaces the running one (an added move or turn, or a punch,
// is first brought to its end). The camera fades are plain.
using UnityEngine;
using System.Collections;

public class iTween : MonoBehaviour {
	enum Kind { Move, Rotate, Scale, PunchScale, PunchPosition }

	Kind kind;
	bool stopped;
	float time;
	float elapsed;
	float done;
	Vector3 amount;
	Vector3 start;
	Vector3 target;
	bool worldSpace;
	bool to;

	public static void MoveAdd(GameObject target, Vector3 amount, float time) {
		Launch(target, Kind.Move, amount, time, false, false);
	}

	public static void MoveAdd(GameObject target, Hashtable args) {
		Launch(target, Kind.Move, HashVector(args), HashFloat(args, "time"), HashWorld(args), false);
	}

	public static void RotateAdd(GameObject target, Vector3 amount, float time) {
		Launch(target, Kind.Rotate, amount, time, false, false);
	}

	public static void RotateAdd(GameObject target, Hashtable args) {
		Launch(target, Kind.Rotate, HashVector(args), HashFloat(args, "time"), HashWorld(args), false);
	}

	public static void RotateTo(GameObject target, Vector3 rotation, float time) {
		Launch(target, Kind.Rotate, rotation, time, true, true);
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time) {
		Launch(target, Kind.Scale, scale, time, false, true);
	}

	public static void PunchScale(GameObject target, Vector3 amount, float time) {
		Launch(target, Kind.PunchScale, amount, time, false, false);
	}

	public static void PunchPosition(GameObject target, Vector3 amount, float time) {
		Launch(target, Kind.PunchPosition, amount, time, false, false);
	}

	public static void CameraFadeAdd() {
	}

	public static void CameraFadeFrom(float amount, float time) {
	}

	public static void CameraFadeTo(float amount, float time) {
	}

	public static void CameraFadeDestroy() {
	}

	static Vector3 HashVector(Hashtable args) {
		return new Vector3(HashFloat(args, "x"), HashFloat(args, "y"), 0f);
	}

	static float HashFloat(Hashtable args, string key) {
		return args.Contains(key) ? System.Convert.ToSingle(args[key]) : 0f;
	}

	static bool HashWorld(Hashtable args) {
		return args.Contains("space") && (Space)args["space"] == Space.World;
	}

	static void Launch(GameObject target, Kind kind, Vector3 amount, float time, bool worldSpace, bool to) {
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.amount = amount;
		tween.time = time;
		tween.worldSpace = worldSpace;
		tween.to = to;
		tween.start = kind == Kind.PunchScale ? target.transform.localScale : target.transform.localPosition;
		foreach (iTween other in target.GetComponentsInChildren<iTween>(true)) {
			if (other != tween && other.gameObject == target && other.kind == kind && !other.stopped) {
				// An added move or turn is finished at once, so paired moves end where they began;
				// a punch is cut short at its resting value, so the new one swings around the same place.
				if (!other.to) {
					tween.start = other.start;
					other.Apply(1f);
				}
				other.stopped = true;
				Destroy(other);
			}
		}
		if (kind == Kind.Rotate && to) {
			tween.start = target.transform.eulerAngles;
		} else if (kind == Kind.Scale) {
			tween.start = target.transform.localScale;
		}
	}

	void Update() {
		if (stopped) {
			return;
		}
		elapsed += Time.deltaTime;
		float f = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
		Apply(f);
		if (f >= 1f) {
			stopped = true;
			Destroy(this);
		}
	}

	void Apply(float f) {
		switch (kind) {
			case Kind.Move:
				Vector3 step = amount * (f - done);
				transform.position += worldSpace ? step : transform.rotation * step;
				break;
			case Kind.Rotate:
				if (to) {
					transform.eulerAngles = new Vector3(LerpAngle(start.x, amount.x, f), LerpAngle(start.y, amount.y, f), LerpAngle(start.z, amount.z, f));
				} else {
					Quaternion turn = Quaternion.Euler(amount * (f - done));
					transform.rotation = worldSpace ? turn * transform.rotation : transform.rotation * turn;
				}
				break;
			case Kind.Scale:
				transform.localScale = start + (amount - start) * f;
				break;
			case Kind.PunchScale:
				transform.localScale = start + amount * Swing(f);
				break;
			case Kind.PunchPosition:
				transform.localPosition = start + amount * Swing(f);
				break;
		}
		done = f;
	}

	// A decaying wobble: 0 at the start, back to 0 at the end.
	static float Swing(float f) {
		return f >= 1f ? 0f : Mathf.Sin(f * Mathf.PI * 6f) * (1f - f);
	}

	static float LerpAngle(float from, float to, float f) {
		float delta = (to - from) % 360f;
		if (delta > 180f) {
			delta -= 360f;
		} else if (delta < -180f) {
			delta += 360f;
		}
		return from + delta * f;
	}
}
