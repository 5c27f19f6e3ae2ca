/*
 * Data only, with no logic: a price plus, for each of four stats, a maximum, a current value and a
 * price array.
 */
using UnityEngine;

public class CarProps : MonoBehaviour {

	public int price;

	public int maxSpeedFactor;
	public int maxAccelFactor;
	public int maxNitroFactor;
	public int maxStabiFactor;

	public int speedFactor;
	public int accelFactor;
	public int nitroFactor;
	public int stabiFactor;

	public int[] speedPrice;
	public int[] accelPrice;
	public int[] nitroPrice;
	public int[] stabiPrice;
}
