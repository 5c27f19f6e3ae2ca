/*
 * Builds the race's coins or obstacles once, in Awake, under a new "Obstacles" parent, and
 * GameManager.Progress.RaceMode decides which. Obstacles mode puts obstacles, shifted sideways at
 * random, on the track waypoints. Coins mode fills every other CoinsBlockManager with a collider
 * and a row of coins. The coins are kept in _temps so LapCompleted can switch them back on each
 * lap, until RaceEnd sets isRaceEnded and hides the whole parent.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObstaclesManager : MonoBehaviour {
	GameObject obstaclesParent;
	GameObject trackCenter;
	CoinsBlockManager [] coinsBlocks;
	Transform [] wayPoints;
	bool isRaceEnded;
	bool coinsFlag = false;
	public int margin = 2;
	List<GameObject> _temps = new List<GameObject>();

	void Awake () {
		obstaclesParent = new GameObject ("Obstacles");
		AddObstacles ();
	}

	void AddObstacles()
	{
		if (GameManager.Progress.RaceMode == RaceModes.Obstacles) {
			trackCenter = GameObject.FindWithTag ("Waypoints");
			wayPoints = trackCenter ? trackCenter.GetComponentsInChildren<Transform> () : null;

			if (trackCenter) {
				// GetComponentsInChildren includes the Waypoints object itself at index 0.
				// Starting at 2 and stopping two short skips that object, the first child and the
				// last two, and each remaining point gets an obstacle with an 80% chance.
				for (int i = 2; i < wayPoints.Length-2; i++) {
					if (Random.value >= 0.2f) {
						GameObject go = Instantiate (Resources.Load ("Obstacle"), wayPoints [i].position, Quaternion.identity) as GameObject;
						go.transform.position += new Vector3 (0, 0.5f, 0);
						go.transform.parent = obstaclesParent.transform;
						go.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
						go.name = wayPoints [i].name;
						// Integer Random.Range excludes its maximum, so with margin 2 the offset
						// along the obstacle's right axis is -2, -1, 0 or 1.
						go.transform.position += go.transform.right * Random.Range (-margin, margin);
					}
				}
			} else {
				Debug.LogError ("Waypoints tag not setted");
			}
		} else if (GameManager.Progress.RaceMode == RaceModes.Coins) {
			trackCenter = GameObject.FindWithTag ("TrackCenter");
			coinsBlocks = trackCenter.GetComponentsInChildren<CoinsBlockManager> ();

			if (Random.value >= 0.5) {
				coinsFlag = true;
			} else {
				coinsFlag = false;
			}

			// coinsFlag flips on each block, so filled and empty blocks alternate: a starting flag
			// of true over blocks A, B and C fills A and C. A block with no children leaves the
			// flag true, so the block after it is filled too.
			foreach (CoinsBlockManager cbm in coinsBlocks) 
			{
				if (coinsFlag) {
				wayPoints = cbm.GetComponentsInChildren<Transform> ();

					if (trackCenter) {
						for (int i = 1; i < wayPoints.Length; i++) {
							coinsFlag = false;

							string prefabPath = string.Empty;
							// The first child of each block gets the CoinCollider prefab, and the
							// rest get plain Coin prefabs.
							if(i == 1)
							{
								prefabPath = "CoinCollider";
							}
							else
							{
								prefabPath = "Coin";
							}
							GameObject go = Instantiate (Resources.Load (prefabPath), wayPoints [i].position, Quaternion.identity) as GameObject;
							go.transform.position += new Vector3 (0, 0.5f, 0);
							go.transform.parent = obstaclesParent.transform;
							go.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
							go.name = wayPoints [i].name;
							_temps.Add(go);
						}
					} else {
						Debug.LogError ("TrackCenter tag not setted");
					}
				} else {
					coinsFlag = true;
				}
			}
		}
	}

	void LapCompleted()
	{
		if (isRaceEnded)
			return;
		foreach (GameObject _temp in _temps) {
			_temp.SetActive (true);
		} 
	}

	void RaceEnd()
	{
		isRaceEnded = true;
		obstaclesParent.SetActive (false);
	}
}
