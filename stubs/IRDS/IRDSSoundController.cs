// Stand-in for the racing package's IRDSSoundController: the car's sound volumes, kept as values.
using UnityEngine;

public class IRDSSoundController : MonoBehaviour
{
	public float masterVolume = 1f;
	public float engineVolumeMultiplier = 1f;
	public float skidVolumeMultiplier = 1f;
	public float scratchVolumeMultiplier = 1f;
}
