/*
 * Stand-in for the racing package's IRDSStatistics, the race manager. On scene load it reads the
 * loop of the object tagged "Waypoints" (its children in order), spawns the player's car from
 * Resources.Load(carsFolders[0] + "/" + selectedCar) and the AI cars on the grid behind the first
 * waypoint (the player at gridPosNumber), and keeps the driver list in race order: finished cars by
 * finish, then the others by distance run.
 */
using UnityEngine;
using System.Collections.Generic;

public class IRDSStatistics : MonoBehaviour
{
	public int laps = 3;
	float gridGap = 6f;
	float laneOffset = 0.6f;
	/// <summary>Top speed factor of an AI car on each grid slot.</summary>
	float[] aiSpeedFactors = new float[] { 0.9f, 0.88f, 1.04f, 0.95f };
	/// <summary>Car names to pick AI cars from, when the drivers are not assigned.</summary>
	public string[] carNames = new string[0];

	static bool canRace;
	static int totalLaps = 3;
	static List<IRDSCarControllerAI> drivers = new List<IRDSCarControllerAI>();
	static Vector3[] loop = new Vector3[0];
	static float[] along = new float[0];
	static float loopLength = 1f;

	public static int GetTotalLaps()
	{
		return totalLaps;
	}

	public static void SetCanRace(bool flag)
	{
		canRace = flag;
	}

	public static bool GetCanRace()
	{
		return canRace;
	}

	/// <summary>The package's own minimaps are not drawn here.</summary>
	public void SetMiniMapsActive(bool flag)
	{
	}

	public List<IRDSCarControllerAI> GetAllDriversList()
	{
		return drivers;
	}

	internal static List<IRDSCarControllerAI> Drivers()
	{
		return drivers;
	}

	internal static IRDSCarControllInput Player()
	{
		foreach (IRDSCarControllerAI car in drivers)
		{
			if (car != null && car.GetComponent<IRDSCarControllInput>().GetCarPilot())
			{
				return car.GetComponent<IRDSCarControllInput>();
			}
		}
		return null;
	}

	internal static float LoopLength()
	{
		return loopLength;
	}

	/// <summary>The point of the loop at distance d from the first waypoint, and its heading.</summary>
	internal static Vector3 PointAt(float d, out Vector3 heading)
	{
		d = Mathf.Repeat(d, loopLength);
		int i = 0;
		while (i < loop.Length - 1 && along[i + 1] <= d)
		{
			i++;
		}
		Vector3 a = loop[i];
		Vector3 b = loop[(i + 1) % loop.Length];
		float length = Vector3.Distance(a, b);
		heading = (b - a).normalized;
		return a + heading * (length > 0f ? d - along[i] : 0f);
	}

	/// <summary>The distance along the loop of the point nearest p, and its side offset.</summary>
	internal static float Project(Vector3 p, out float side)
	{
		float best = float.MaxValue;
		float bestD = 0f;
		side = 0f;
		for (int i = 0; i < loop.Length; i++)
		{
			Vector3 a = loop[i];
			Vector3 b = loop[(i + 1) % loop.Length];
			Vector3 ab = b - a;
			float t = Mathf.Clamp01(Vector3.Dot(p - a, ab) / Mathf.Max(ab.sqrMagnitude, 0.0001f));
			Vector3 q = a + ab * t;
			Vector3 off = p - q;
			off.y = 0f;
			if (off.magnitude < best)
			{
				best = off.magnitude;
				bestD = along[i] + ab.magnitude * t;
				side = Vector3.Dot(off, Vector3.Cross(Vector3.up, ab.normalized));
			}
		}
		return bestD;
	}

	void Awake()
	{
		canRace = false;
		totalLaps = laps;
		drivers = new List<IRDSCarControllerAI>();
		ReadLoop();
		IRDSLevelLoadVariables settings = FindObjectOfType(typeof(IRDSLevelLoadVariables)) as IRDSLevelLoadVariables;
		string folder = settings.carsFolders[0];
		int count = settings.numberOfAiCars + 1;
		int playerSlot = Mathf.Clamp(settings.gridPosNumber, 0, count - 1);
		int ai = 0;
		int pick = 0;
		for (int slot = 0; slot < count; slot++)
		{
			string carName;
			if (slot == playerSlot)
			{
				carName = settings.selectedCar;
			}
			else if (settings.assignCarsToAIDrivers)
			{
				carName = settings.carsDrivers[ai].car;
			}
			else
			{
				carName = settings.selectedCar;
				for (; pick < carNames.Length; pick++)
				{
					if (carNames[pick] != settings.selectedCar && Resources.Load(folder + "/" + carNames[pick]) != null)
					{
						carName = carNames[pick++];
						break;
					}
				}
			}
			GameObject prefab = Resources.Load(folder + "/" + carName) as GameObject;
			if (prefab == null)
			{
				Debug.LogError("No car " + folder + "/" + carName);
				continue;
			}
			GameObject car = Instantiate(prefab) as GameObject;
			car.name = carName;
			IRDSCarControllInput input = car.GetComponent<IRDSCarControllInput>();
			IRDSCarControllerAI controller = car.GetComponent<IRDSCarControllerAI>();
			controller.myGridPosition = slot;
			input.carPilot = slot == playerSlot;
			if (slot != playerSlot)
			{
				input.topSpeedLimit *= aiSpeedFactors[slot % aiSpeedFactors.Length];
				ai++;
			}
			input.PlaceOnLoop(-slot * gridGap, (slot % 2 == 0 ? -1f : 1f) * laneOffset);
			drivers.Add(controller);
		}
	}

	void ReadLoop()
	{
		GameObject waypoints = GameObject.FindWithTag("Waypoints");
		int n = waypoints.transform.childCount;
		loop = new Vector3[n];
		along = new float[n];
		loopLength = 0f;
		for (int i = 0; i < n; i++)
		{
			loop[i] = waypoints.transform.GetChild(i).position;
		}
		for (int i = 0; i < n; i++)
		{
			along[i] = loopLength;
			loopLength += Vector3.Distance(loop[i], loop[(i + 1) % n]);
		}
	}

	void FixedUpdate()
	{
		drivers.Sort(Compare);
	}

	static int Compare(IRDSCarControllerAI a, IRDSCarControllerAI b)
	{
		if (a.GetEndRace() && b.GetEndRace())
		{
			return a.FinishOrder().CompareTo(b.FinishOrder());
		}
		if (a.GetEndRace() != b.GetEndRace())
		{
			return a.GetEndRace() ? -1 : 1;
		}
		return b.Distance().CompareTo(a.Distance());
	}
}
