// Stand-in for the racing package's IRDSLevelLoadVariables: the race settings the garage fills in
// and the race scene reads; it survives scene loads, one at a time (a second one destroys itself).
using UnityEngine;

public class IRDSLevelLoadVariables : MonoBehaviour
{
	[System.Serializable]
	public class CarsDrivers
	{
		public string car = "";
	}

	static IRDSLevelLoadVariables instance;

	public int numberOfAiCars = 3;
	public int gridPosNumber = 3;
	public string selectedCar = "Mustang";
	public string[] carsFolders = new string[] { "Cars/Sport" };
	public bool assignCarsToAIDrivers = false;
	public CarsDrivers[] carsDrivers = new CarsDrivers[] { new CarsDrivers(), new CarsDrivers(), new CarsDrivers() };

	void Awake()
	{
		if (instance != null && instance != this)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
	}
}
