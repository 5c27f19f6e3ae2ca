// Stand-in for the racing package's IRDSDrivetrain: the engine torque that speeds the car up.
using UnityEngine;

public class IRDSDrivetrain : MonoBehaviour
{
	float maxTorque = 4000f;

	public float GetMaxTorque()
	{
		return maxTorque;
	}

	public void SetMaxTorque(float torque)
	{
		maxTorque = torque;
	}

	public int GetGear()
	{
		return 1;
	}
}
