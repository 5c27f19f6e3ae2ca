/*
 * Stand-in for the racing package's IRDSCarControllerAI: drives the car (full throttle while the
 * race runs), counts its laps and times from the distance its IRDSCarControllInput has run round the
 * loop, raises onRaceStart and onLapCompleted, and ends its race after the last lap.
 */
using UnityEngine;

public class IRDSCarControllerAI : MonoBehaviour
{
	public delegate void RaceEvent();
	public event RaceEvent onRaceStart;
	public event RaceEvent onLapCompleted;

	public int myGridPosition;

	static int finished;
	bool racing;
	bool endRace;
	int finishOrder;
	int lapsDone;
	float lapTime;
	float lastLapTime;
	float totalTime;
	IRDSCarControllInput input;

	void Awake()
	{
		input = GetComponent<IRDSCarControllInput>();
	}

	internal void RaceStart()
	{
		racing = true;
		if (onRaceStart != null)
		{
			onRaceStart();
		}
	}

	void FixedUpdate()
	{
		if (!racing || endRace || !IRDSStatistics.GetCanRace())
		{
			return;
		}
		input.setThrottleInput(1f);
		lapTime += Time.deltaTime;
		totalTime += Time.deltaTime;
		int done = Mathf.Max(0, Mathf.FloorToInt(input.distance / IRDSStatistics.LoopLength()));
		if (done > lapsDone)
		{
			lapsDone = done;
			lastLapTime = lapTime;
			lapTime = 0f;
			if (lapsDone >= IRDSStatistics.GetTotalLaps())
			{
				SetEndRace(true);
			}
			if (onLapCompleted != null)
			{
				onLapCompleted();
			}
		}
	}

	internal float Distance()
	{
		return input.distance;
	}

	internal int FinishOrder()
	{
		return finishOrder;
	}

	public int GetLap()
	{
		return Mathf.Min(lapsDone + 1, IRDSStatistics.GetTotalLaps());
	}

	public float GetLapCompletionPercentage()
	{
		if (input.distance < 0f)
		{
			return 0f;
		}
		return Mathf.Repeat(input.distance, IRDSStatistics.LoopLength()) / IRDSStatistics.LoopLength();
	}

	public float GetCurrentLapTime()
	{
		return lapTime;
	}

	public float GetEllapsedTime()
	{
		return lastLapTime;
	}

	public float GetTotalTime()
	{
		return totalTime;
	}

	public string GetTotalTimeString()
	{
		return string.Format("{0:00}:{1:00}:{2:000}", Mathf.Floor(totalTime / 60), Mathf.Floor(totalTime) % 60, Mathf.Floor((totalTime * 1000) % 1000));
	}

	public bool GetEndRace()
	{
		return endRace;
	}

	public void SetEndRace(bool flag)
	{
		if (flag && !endRace)
		{
			finishOrder = ++finished;
		}
		endRace = flag;
	}

	public bool GetWrongWay()
	{
		return input.WrongWay();
	}

	public bool FlipCar()
	{
		input.PlaceOnLoop(input.distance, input.lane);
		return true;
	}
}
