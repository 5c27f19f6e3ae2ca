// Stand-in for the racing package's IRDSWheel: a wheel's spring force ratio.
using UnityEngine;

public class IRDSWheel : MonoBehaviour
{
	float springForceRatio = 1f;

	public float GetSpringForceRatio()
	{
		return springForceRatio;
	}

	public void SetSpringForceRatio(float ratio)
	{
		springForceRatio = ratio;
	}
}
