// Stand-in for the racing package's IRDSCarCamera: while not free it follows the player's car,
// distanceSides.y above it and distanceSides.z along its heading, looking at it.
using UnityEngine;

public class IRDSCarCamera : MonoBehaviour
{
	public bool forceFreeCamera;
	public float sidesDamping = 3f;
	public Vector3 distanceSides = new Vector3(5f, 5f, -10f);

	public void DeactivateRoadCamera()
	{
		forceFreeCamera = true;
	}

	void LateUpdate()
	{
		if (forceFreeCamera)
		{
			return;
		}
		IRDSCarControllInput car = IRDSStatistics.Player();
		if (car == null)
		{
			return;
		}
		Transform target = car.transform;
		transform.position = target.position + Vector3.up * distanceSides.y + target.forward * distanceSides.z;
		transform.LookAt(target.position);
	}
}
