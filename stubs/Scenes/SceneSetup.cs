/*
 * Helpers the scene set-ups share: prefabs kept outside the scene, children, blank art
 * placeholders, and Resources registration.
 */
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

	public static GameObject Child(GameObject parent, string name) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		return go;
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
