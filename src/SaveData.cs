/*
 * Keeps the player's progress in static fields shared by every script and moves it to and from
 * PlayerPrefs. Awake loads the current car and the list of owned cars. car must be assigned before
 * GetCarProps or SetCarProps runs, because both use car.name as the PlayerPrefs key for the
 * upgrade levels.
 */
using UnityEngine;
using System.Collections.Generic;

public class SaveData : MonoBehaviour 
{
	// PLAYER PROG
	public static int money;
	public static int currentCar;
	public static List<string> ownedCars;
	public static int carPrice;
	public static GameObject car;

	public static int speedFactor;
	public static int accelFactor;
	public static int nitroFactor;
	public static int stabiFactor;

	public static int maxSpeedFactor;
	public static int maxAccelFactor;
	public static int maxNitroFactor;
	public static int maxStabiFactor;

	public static int[] speedPrice;
	public static int[] accelPrice;
	public static int[] nitroPrice;
	public static int[] stabiPrice;

	void Awake()
	{
		GetCurrentCar ();
		GetOwnedCars ();
	}

	void GetOwnedCars()
	{
		string ownedCarsString = PlayerPrefs.GetString ("OwnedCars", "5|3|1|6|4|0");
		// Entries stay strings and sort as text, so "5|3|1" becomes "1", "3", "5", and "10" would
		// sort before "2".
		ownedCars = new List<string> (ownedCarsString.Split ('|'));
		ownedCars.Sort ();
	}

	void GetCurrentCar()
	{
		currentCar = PlayerPrefs.GetInt ("CurrentCar", 1);
	}

	public static void SetCurrentCar(int car)
	{
		currentCar = car;
		PlayerPrefs.SetInt ("CurrentCar", currentCar);
	}

	public static void SetCarProps()
	{
		// Stored as four pipe-separated levels in speed, accel, nitro, stabi order, for example
		// "2|1|0|3", which GetCarProps splits back by position.
		string values = speedFactor + "|" + accelFactor + "|" + nitroFactor + "|" + stabiFactor;
		PlayerPrefs.SetString (car.name, values);
		PlayerPrefs.SetInt ("money", money);
	}

	public static void GetCarProps()
	{
		string carProps = PlayerPrefs.GetString (car.name);
		string[] carPropsArray=null;
		// A car that was never saved returns an empty string, so the array stays null and the
		// factors below take the CarProps defaults.
		if (carProps != null && carProps != string.Empty) {
			carPropsArray = carProps.Split ('|');
			speedFactor = int.Parse(carPropsArray [0]);
		}


		// Price, upgrade caps and the per-level price arrays always come from the car's CarProps
		// component and never from PlayerPrefs.
		CarProps cp = car.GetComponent<CarProps> ();
		carPrice = cp.price;
		maxSpeedFactor = cp.maxSpeedFactor;
		maxAccelFactor = cp.maxAccelFactor;
		maxNitroFactor = cp.maxNitroFactor;
		maxStabiFactor = cp.maxStabiFactor;

		speedPrice = cp.speedPrice;
		accelPrice = cp.accelPrice;
		nitroPrice = cp.nitroPrice;
		stabiPrice = cp.stabiPrice;

		if (carPropsArray != null && carPropsArray.Length > 0) {
			speedFactor = int.Parse(carPropsArray [0]);
			accelFactor = int.Parse(carPropsArray [1]);
			nitroFactor = int.Parse(carPropsArray [2]);
			stabiFactor = int.Parse(carPropsArray [3]);
		}
		else
		{
			speedFactor = cp.speedFactor;
			accelFactor = cp.accelFactor;
			nitroFactor = cp.nitroFactor;
			stabiFactor = cp.stabiFactor;
		}
	}

	void Start () {
	}

	void Update () {
	}
}
