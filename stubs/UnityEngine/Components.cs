/*
 * Stand-ins for the engine's plain components and assets: Camera (a real perspective projection
 * of its transform), AudioSource, AudioClip, AudioListener, Animation, ParticleSystem, GUIText,
 * MeshRenderer and Texture.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float orthographicSize = 5f;
		public Rect rect = new Rect(0, 0, 1, 1);

		public static Camera main {
			get {
				foreach (GameObject go in Engine.Ordered()) {
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled && go.tag == "MainCamera") return c;
				}
				return null;
			}
		}

		float Tan { get { return Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2) / Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2); } }
		float Aspect { get { return Screen.width * rect.width / (Screen.height * rect.height); } }

		/// <summary>
		/// Always a perspective projection from fieldOfView and the screen aspect; orthographicSize
		/// plays no part, unlike Unity, which projects orthographic cameras with it.
		/// </summary>
		public Vector3 WorldToViewportPoint(Vector3 p) {
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float z = Math.Abs(l.z) < 1e-6f ? 1e-6f : l.z;
			return new Vector3(l.x / (z * Tan * Aspect) * 0.5f + 0.5f, l.y / (z * Tan) * 0.5f + 0.5f, l.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 v = WorldToViewportPoint(p);
			return new Vector3((rect.x + v.x * rect.width) * Screen.width, (rect.y + v.y * rect.height) * Screen.height, v.z);
		}

		public Ray ScreenPointToRay(Vector3 p) {
			float vx = (p.x / Screen.width - rect.x) / rect.width, vy = (p.y / Screen.height - rect.y) / rect.height;
			Vector3 dir = new Vector3((vx * 2 - 1) * Tan * Aspect, (vy * 2 - 1) * Tan, 1f);
			return new Ray(transform.position, transform.rotation * dir);
		}
	}

	public partial class AudioClip : Object
	{
		public float length;
	}

	public partial class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		internal bool playing;
		internal List<AudioClip> oneShots = new List<AudioClip>();

		public bool isPlaying { get { return playing; } }
		/// <summary>
		/// Nothing here resets playing as time passes, so isPlaying stays true after the clip would
		/// end, unlike Unity, where it turns false once a non-looping clip finishes.
		/// </summary>
		public void Play() { playing = clip != null; }
		public void PlayOneShot(AudioClip clip) { oneShots.Add(clip); }
	}

	public static partial class AudioListener
	{
		public static float volume = 1f;
	}

	public partial class AnimationState
	{
		public float time;
	}

	public partial class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		// Played in Reverse by ActiveAnimation: its object is out of view, though still active.
		internal bool outOfView;

		/// <summary>
		/// An unknown name makes and keeps a new state here, whereas Unity gives null for a clip
		/// the Animation lacks.
		/// </summary>
		public AnimationState this[string name] {
			get {
				AnimationState s;
				if (!states.TryGetValue(name, out s)) {
					s = new AnimationState();
					states[name] = s;
				}
				return s;
			}
		}
		public void Play() { }
	}

	public partial class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public void Play() { }
	}

	public partial class GUIText : Behaviour
	{
		public string text = string.Empty;
		public Color color = Color.white;
	}

	public partial class MeshRenderer : Component
	{
		public bool enabled = true;
	}

	public partial class Texture : Object { }
}
