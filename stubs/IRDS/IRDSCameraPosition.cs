// Stand-in for the racing package's IRDSCameraPosition: a named camera view of a car.
using UnityEngine;

public class IRDSCameraPosition : MonoBehaviour
{
	public Vector3 distanceSides;
}
