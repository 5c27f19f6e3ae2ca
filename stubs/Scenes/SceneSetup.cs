/*
 * Helpers the scene set-ups share: prefabs kept outside the scene, children, widgets, the main
 * camera, sound and pools, blank art placeholders, and Resources registration.
 */
using System.Reflection;
using UnityEngine;

public static class SceneSetup
{
	// The car prefabs' names, as GameSetup names the cars, five of each CarType in order.
	public static readonly string[] Cars = {
		"Mustang", "Camaro", "FordGT", "Viper", "R8",
		"Sagaris", "Italia", "Mclaren", "Aventador", "Spyder",
		"Alfa", "Maserati", "Bentley", "One77", "SLR",
		"Evora", "Huayra", "Agera", "Veyron", "Zonda",
		"Jaguar", "Cobra", "250GTO", "Corvette", "300SL"
	};

	public static GameObject Prefab(string name) {
		GameObject go = new GameObject(name);
		go.isPrefab = true;
		return go;
	}

	// A new object under parent (local position zero), or a root when parent is null.
	public static GameObject Child(GameObject parent, string name) {
		GameObject go = new GameObject(name);
		if (parent != null) {
			go.transform.parent = parent.transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
			go.transform.localScale = Vector3.one;
		}
		return go;
	}

	public static Camera MainCamera(Vector3 position) {
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.transform.position = position;
		return cam.AddComponent<Camera>();
	}

	// A clickable widget: a UITexture and a BoxCollider.
	public static GameObject Button(GameObject parent, string name, Texture texture) {
		GameObject go = Child(parent, name);
		go.AddComponent<UITexture>().mainTexture = texture;
		go.AddComponent<BoxCollider>();
		return go;
	}

	public static UILabel Label(GameObject parent, string name, string text) {
		UILabel label = Child(parent, name).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	// AudioManager with a blank clip in each field and its one-shot prefab.
	public static void Audio() {
		AudioManager audio = new GameObject("AudioManager").AddComponent<AudioManager>();
		foreach (FieldInfo f in typeof(AudioManager.AudioClips).GetFields()) {
			f.SetValue(audio.audios, Clip(f.Name));
		}
		audio.oneShotPrefab = Prefab("OneShot");
		audio.oneShotPrefab.AddComponent<AudioSource>();
	}

	// The pools "Audio" and "Particles", the latter with a particle prefab for each effect name.
	public static void Pools(params string[] effects) {
		Pool("Audio");
		SpawnPool particles = Pool("Particles");
		foreach (string effect in effects) {
			GameObject prefab = Prefab(effect);
			prefab.AddComponent<ParticleSystem>();
			particles.prefabs.Add(prefab);
		}
	}

	static SpawnPool Pool(string name) {
		SpawnPool pool = new GameObject(name + "Pool").AddComponent<SpawnPool>();
		pool.poolName = name;
		return pool;
	}

	public static Texture Tex(string name) {
		Texture t = new Texture();
		t.name = name;
		return t;
	}

	public static AudioClip Clip(string name) {
		AudioClip c = new AudioClip();
		c.name = name;
		c.length = 1f;
		return c;
	}

	public static void Register(string path, GameObject prefab) {
		Resources.Register(path, prefab);
	}
}
