// Stand-in for PoolManager's SpawnPool: a named pool of prefab instances that are reused once
// despawned. It registers itself under poolName when it wakes; prefabs lists the ones spawned by name.
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Spawn gives back the first inactive instance made from the prefab, or a new one placed under the
/// pool, as a GameObject; PoolManager's own SpawnPool takes and returns Transforms in Spawn and
/// Despawn.
/// </summary>
public class SpawnPool : MonoBehaviour {
	public string poolName;
	public List<GameObject> prefabs = new List<GameObject>();

	Dictionary<GameObject, List<GameObject>> instances = new Dictionary<GameObject, List<GameObject>>();

	void Awake() {
		PoolManager.Pools[poolName] = this;
	}

	public GameObject Spawn(string prefabName, Vector3 position, Quaternion rotation) {
		foreach (GameObject prefab in prefabs) {
			if (prefab.name == prefabName) {
				return Spawn(prefab, position, rotation);
			}
		}
		Debug.LogError("SpawnPool " + poolName + " has no prefab " + prefabName);
		return null;
	}

	public GameObject Spawn(GameObject prefab, Vector3 position, Quaternion rotation) {
		List<GameObject> list;
		if (!instances.TryGetValue(prefab, out list)) {
			list = new List<GameObject>();
			instances[prefab] = list;
		}
		GameObject inst = null;
		foreach (GameObject candidate in list) {
			if (candidate != null && !candidate.activeSelf) {
				inst = candidate;
				break;
			}
		}
		if (inst == null) {
			inst = (GameObject)Instantiate(prefab);
			inst.name = prefab.name;
			inst.transform.parent = transform;
			list.Add(inst);
		}
		inst.transform.position = position;
		inst.transform.rotation = rotation;
		inst.SetActive(true);
		return inst;
	}

	public void Despawn(GameObject instance) {
		instance.SetActive(false);
	}

	public void Despawn(GameObject instance, float seconds) {
		StartCoroutine(DespawnLater(instance, seconds));
	}

	IEnumerator DespawnLater(GameObject instance, float seconds) {
		yield return new WaitForSeconds(seconds);
		instance.SetActive(false);
	}
}
