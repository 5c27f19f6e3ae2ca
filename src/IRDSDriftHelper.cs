/*
 * Per-car behaviour that raises angular drag while a drift angle grows, and tunes the car once in
 * Start: upgrade multipliers for the player, a speed and torque bonus for opponents in
 * one-versus-one races. GetCarPilot decides the role, and that role gates the muted sounds, the
 * repeating invokes and the steering smoother run from Update. For the player, timed checks catch
 * a stalled or wrong-way car and respawn it through the AI's FlipCar. The nitro effect object is
 * shared by the opponent timer, the player's boost, respawn and race end, and each of them toggles
 * it. Race-start and lap events from the AI controller are forwarded to the object tagged EPM, but
 * only for the player car.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// The serializable groups below only bundle inspector references, and nothing in this class reads
/// them.
/// </summary>
[System.Serializable]
public class ButtonObjects
{
    public GameObject nitro, left, right, skipBoost, boost1, boost2, boost3, boost4, boost5, boost6, pause, resume, restart, home, next, controls, sfx, realod, x2coins, share;
}

[System.Serializable]
public class LabelWidgets
{
	public UILabel lapTime, totalTime, bestTime, position, speed, curtotLap, timeLimit, loseWin, coins, gems, boostGems, challengeUnlocked;
}

[System.Serializable]
public class PanelObjects
{
	public GameObject gui, finish, boosts, posicion, pause, countdown, coins, gems, timer, coinsLoader, buttons, newRecord, challenge, newCar, newTrack, newCountry, minimap;
}

[System.Serializable]
public class TextureSet
{
	public Texture boost1Gris, boost1Verde, boost2Gris, boost2Verde, boost3Gris, boost3Verde, boost4Gris, boost4Verde, boost5Gris, boost5Verde, boost6Gris, boost6Verde, on, off, buttonGris;
}

[System.Serializable]
public class MinimapWidgets
{
	public UISprite minimap, player;
	public UISprite[] opponents;
}

public class IRDSDriftHelper : MonoBehaviour 
{ 
    // Drift Helper adds extra drift smoothness to the car when drifting occurs.
    // This is done by changing the angle drag of the car depending on the drift angle at a certain point.
    public float minAngularDrag;
    /// <summary>
    /// Drift angle in degrees at which drag reaches maxAngularDrag; larger angles push the Lerp
    /// factor above 1, which Lerp clamps.
    /// </summary>
    public float maxDriftAngle = 45f;
    public float maxAngularDrag = 10f;
    /// <summary>
    /// Seconds of boost force; the visual effect stays on for twice this long, and for the player
    /// it is scaled by the Nitro upgrade in Start.
    /// </summary>
    public float nitroTime = 1f;
	/// <summary>
	/// CheckSpeed also adds this value to timerS on each slow tick, so it must equal the real
	/// repeat interval for the one-second stall rule to hold.
	/// </summary>
	public float speedCheckRate = 0.2f;
	public float reverseCheckRate = 0.5f;
	public float wrongWayCheckRate = 1f;
	public float nitroSpeed = 100f;

	private float driftAngle;
	/// <summary>
	/// Counts down once after the race ends and is never reset.
	/// </summary>
	private float stopTime = 2f;
    private float timerS = 0;
	private Transform myTransform;
	private IRDSCarControllInput carInput;
	private IRDSCarControllerAI ai;
	public GameObject nitroEffect;
	private bool isCarEngineSoundSet;
	private IRDSSoundController soundController;
    public LayerMask valod;
	private float steerValue;
	/// <summary>
	/// Non-null while a hit effect is alive, which blocks new effects until DespawnObject clears
	/// it.
	/// </summary>
	private GameObject hitObj;
	/// <summary>
	/// Smoothed steering value that CarController moves toward steerValue and hands to carInput
	/// each frame.
	/// </summary>
	private float steering;
	public float steerTime = 1.2f;
	public float veloSteerTime = 0.1f;
	public float steerReleaseTime = 0.6f;
	public float veloSteerReleaseTime = 0f;
	public float steerCorrectionFactor = 4f;

	
	// Events
	// Start to listen for the invoked messages
	void OnEnable() {
		// The matching removal in OnDisable keeps the handlers from stacking when the object is
		// re-enabled.
		GetComponent<IRDSCarControllerAI>().onRaceStart += RaceStart;
		GetComponent<IRDSCarControllerAI>().onLapCompleted += LapCompleted;
	}
	
	// Stop to listen for the invoked messages
	void OnDisable() {
		GetComponent<IRDSCarControllerAI>().onRaceStart -= RaceStart;
		GetComponent<IRDSCarControllerAI>().onLapCompleted -= LapCompleted;
	}
	
	private void LapCompleted()
	{
		if (carInput.GetCarPilot())
		{
			GameObject.FindWithTag("EPM").BroadcastMessage("LapCompleted", SendMessageOptions.DontRequireReceiver);
		}
	}

	private void RaceStart()
	{
		if (carInput.GetCarPilot())
		{
			// Passes topSpeedLimit, which already includes the upgrade multiplier applied in
			// Start.
			GameObject.FindWithTag("EPM").SendMessage("RaceStart", carInput.topSpeedLimit, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void Start ()
    {
    	SetCameraView();
		myTransform = transform;
		ai = GetComponent<IRDSCarControllerAI>();
		carInput = GetComponent<IRDSCarControllInput>();
		soundController = carInput.GetSoundController();
		// The engine stays muted until Update sees the player move faster than 1.
		soundController.engineVolumeMultiplier = 0f;

		if (carInput.GetCarPilot() == false)
		{
			soundController.masterVolume = 0f;
			soundController.skidVolumeMultiplier = 0f;
			soundController.scratchVolumeMultiplier = 0f;
			// Opponents try to show nitro three seconds in and then every 2*nitroTime, but
			// ShowNitro only fires near top speed.
			InvokeRepeating("ShowNitro", 3f, nitroTime*2f);
			
			if (GameManager.Progress.RaceMode == RaceModes.OneVsOne)
			{
				SetOpponentExtra();
			}
		}
		else
		{
			// An empty LayerMask, so the player's car damage ignores no layer.
			carInput.GetCarDamage().ignoreLayer = new LayerMask();
			SetCarUpgrades();
			InvokeRepeating("CheckSpeed", 3f, speedCheckRate);
			InvokeRepeating("CheckWrongWay", 3f, wrongWayCheckRate);
		}

		if (nitroEffect) nitroEffect.SetActive(false);

        // In coins mode the child CoG gets a unit-size trigger box plus a CoinsTriggerManager,
        // marked as the player's when this car is piloted.
        if (GameManager.Progress.RaceMode == RaceModes.Coins)
        {
            Transform body = transform.FindChild("CoG");
            if (body == null) Debug.LogError("No car body founded");
            else
            {
                BoxCollider bc = body.gameObject.AddComponent<BoxCollider>();
                bc.size = Vector3.one;
                bc.isTrigger = true;
                CoinsTriggerManager ctm = body.gameObject.AddComponent<CoinsTriggerManager>();
                if (carInput.GetCarPilot())
                    ctm.isPlayer = true;
                ctm = null;
                body = null;
            }
        }
	}
	
	void SetCameraView()
	{
		IRDSCameraPosition[] cameraPositions = gameObject.GetComponentsInChildren<IRDSCameraPosition>();
		
		foreach (IRDSCameraPosition c in cameraPositions)
		{
			if (c.name == "ExteriorViewF")
			{
				c.distanceSides = new Vector3(5f, 5f, -10f);
			}	
			else
			{
			}
		}

		cameraPositions = null;
	}

	void SetNitroActive(bool flag)
	{
		foreach (ParticleSystem p in nitroEffect.GetComponentsInChildren<ParticleSystem>())
		{
			if (flag)
				p.Play();
			Debug.Log(p.name + " " + flag);
			p.enableEmission = flag;
		}
	}

	void SetOpponentExtra()
	{
		// For example, a topSpeedLimit of 200 becomes 240 and a torque of 300 becomes 330.
		carInput.topSpeedLimit *= 1.2f;
		carInput.GetDrivetrain().SetMaxTorque(carInput.GetDrivetrain().GetMaxTorque()*1.1f);
	}

	void SetCarUpgrades()
	{
		// Each stat is multiplied by the selected car's CarProps entry, so a value of 1 leaves it
		// unchanged; this runs once from Start, so it never compounds.
		carInput.topSpeedLimit *= GameManager.Progress.Cars[GameManager.Progress.SelectedCarId].CarProps["TopSpeed"];
		carInput.GetDrivetrain().SetMaxTorque(carInput.GetDrivetrain().GetMaxTorque() * GameManager.Progress.Cars[GameManager.Progress.SelectedCarId].CarProps["Acceleration"]);
		for (int i = 0; i < carInput.GetIRDSWheels().Length; i++)
		{
			carInput.GetIRDSWheels()[i].SetSpringForceRatio(carInput.GetIRDSWheels()[i].GetSpringForceRatio()*GameManager.Progress.Cars[GameManager.Progress.SelectedCarId].CarProps["Stability"]);
		}
		nitroTime *= GameManager.Progress.Cars[GameManager.Progress.SelectedCarId].CarProps["Nitro"];
	}
	
	void FixedUpdate ()
	{
		if (IRDSStatistics.GetCanRace())
		{
			// Local space puts sideways motion in x and forward motion in z.
			Vector3 localVelocity = myTransform.InverseTransformDirection(myTransform.rigidbody.velocity);
            float lastValue = Mathf.Abs(driftAngle);
			// The Atan2 result in radians is scaled to degrees; for example, local x 5 and z 5
			// give 45.
			driftAngle = Mathf.Atan2(localVelocity.x, localVelocity.z) * Mathf.Rad2Deg;
            
            // Drag rises only while moving forward faster than 1 and while the angle is growing.
            // With min 0, max 10 and maxDriftAngle 45, an angle of 22.5 gives drag 5, and a
            // shrinking angle drops it back to the minimum.
            if (carInput.GetCarSpeed() > 1f && carInput.GetDrivetrain().GetGear() > 0 && lastValue < Mathf.Abs(driftAngle))
            {
                myTransform.rigidbody.angularDrag = Mathf.Lerp(minAngularDrag, maxAngularDrag, Mathf.Abs(driftAngle) / maxDriftAngle);
            }
            else
            {
                myTransform.rigidbody.angularDrag = minAngularDrag;
            }
		}
	}

	void Update ()
	{
		if (carInput.GetCarSpeed() > 1f && carInput.GetCarPilot() == true && isCarEngineSoundSet == false)
		{
			soundController.engineVolumeMultiplier = 1f;
			isCarEngineSoundSet = true;
		}
		
		// After the race ends, inputs are zeroed every frame and the car brakes at 0.2 for
		// stopTime seconds, then uses full brake and handbrake with the drivetrain and AI
		// disabled.
		if (ai.GetEndRace())
		{
			soundController.engineVolumeMultiplier = 0f;
			nitroEffect.SetActive(false);
			steerValue = 0f;
			carInput.setSteerInput(0f);
			carInput.setThrottleInput(0f);
			
				if (stopTime > 0f)
				{
					stopTime -= Time.deltaTime;
					carInput.setBrakeInput(0.2f);
				}
				else
				{
					GetComponent<IRDSDrivetrain>().enabled = false;
					ai.enabled = false;
					carInput.setBrakeInput(1f);
			    	carInput.setHandBrakeInput(1f);
				}
			
			    // This stops every pending invoke, including the checks and opponent nitro.
			    CancelInvoke();
		}
		else if (GameManager.Progress.ControlType == ControlTypes.Accelerometer)
		{
			steerValue = Input.acceleration.x;
		}
		else
		{
			steerValue = SteerController.steer;
		}
		
		// Only the player's steering is smoothed here.
		if (carInput.GetCarPilot() == true)
		{
			CarController();
		}

		if (Input.GetKeyDown(KeyCode.F) && carInput.GetCarPilot() == true)
        {
            ai.FlipCar();
        }

        if (Input.GetKeyDown(KeyCode.E) && carInput.GetCarPilot() == true)
        {
			GameObject.FindWithTag("EPM").SendMessage("RaceEnd");
        }
	}
	
	void RestartInvoking(float t)
	{
		// CancelInvoke also drops a pending DisableNitro, and only the two player checks are
		// re-added after t seconds, so they pause during a respawn.
		CancelInvoke();
		InvokeRepeating("CheckSpeed", t, speedCheckRate);
		InvokeRepeating("CheckWrongWay", t, wrongWayCheckRate);
	}
	
	void CheckWrongWay()
	{
        // A nearly stopped car is left to CheckSpeed instead.
        if (!IRDSStatistics.GetCanRace() || carInput.GetCarSpeed() < 1f)
		{
			return;
		}
		
		if (ai.GetWrongWay())
		{
			StartCoroutine(RespawnCar());
		}
	}
	
	void CheckReverse()
	{
        if (!IRDSStatistics.GetCanRace())
		{
			return;
		}
		
		// Gear 0 is treated as reversing, which triggers a respawn.
		if (carInput.GetDrivetrain().GetGear() == 0)
		{
			StartCoroutine(RespawnCar());
		}
	}
	
	void CheckSpeed()
	{
        if (!IRDSStatistics.GetCanRace())
		{
			return;
		}
		
		// With a rate of 0.2, five slow ticks in a row reach 1 and trigger a respawn, while any
		// faster tick resets the count.
		if (carInput.GetCarSpeed() < 1f)
		{
			timerS += speedCheckRate;
		}
		else
		{
		   	timerS = 0;
		}
		
		if (timerS >= 1f)
        {
			timerS = 0;
			StartCoroutine(RespawnCar());
        }
	}

	IEnumerator RespawnCar()
	{
		// Proceeds only when FlipCar reports success, then zeroes velocity every frame for half a
		// second so the car settles.
		if (ai.FlipCar())
		{
			nitroEffect.SetActive(false);
			float timer = 0.5f;
			RestartInvoking(timer);
			GameObject prefab = PoolManager.Pools["Particles"].Spawn("CycloneLight", myTransform.position, Quaternion.identity);
			PoolManager.Pools["Particles"].Despawn(prefab, 0.7f);
			AudioManager.Play2D("Respawn");

			while (timer > 0f)
			{
				timer -= Time.deltaTime;
				myTransform.rigidbody.velocity = Vector3.zero;
				yield return null;
			}
		}
	}

	void ShowCar()
	{
		gameObject.SetActive(true);
	}
	
	public void ShowNitro()
	{
		// Fires only at 90% of top speed or more, and cancels the pending DisableNitro so the
		// effect's timer restarts rather than being cut short.
		if (carInput.GetCarSpeed() >= (carInput.topSpeedLimit*0.9f))
		{
			CancelInvoke("DisableNitro");
			nitroEffect.SetActive(true);
			Invoke("DisableNitro", nitroTime*2f);
		}
	}
	
	public void ActiveNitro()
	{
		StartCoroutine(Nitro(nitroTime));
	}

	IEnumerator Nitro(float timer)
	{
		if (timer < nitroTime)
		{
			yield return null;
		}

		if (nitroEffect)
		{
			nitroEffect.SetActive(true);
			Invoke("DisableNitro", nitroTime*2f);
		}

		AudioManager.Play2D("Nitro");
		while (timer >= 0f)
        {
			// The impulse is scaled by mass, so each frame gives the same velocity change whatever
			// the car weighs. While dt*2 stays at or below 1 this equals 0.6*dt per frame, for
			// example 0.012 at dt 0.02, which adds up to about 0.6*nitroTime over the boost.
			myTransform.rigidbody.AddForce(myTransform.forward * myTransform.rigidbody.mass * Mathf.Lerp(0f, 0.3f, Time.deltaTime*2f), ForceMode.Impulse);
			timer -= Time.deltaTime;
			yield return null;
        }
	}

	void DisableNitro()
	{
		nitroEffect.SetActive(false);
	}
	
	void OnCollisionEnter(Collision collision)
	{
		// Only one hit effect plays at a time.
		if (hitObj != null) return;
		Vector3 collisionSpeed = Vector3.zero;
		foreach (ContactPoint contact in collision.contacts)
		{
			Collider other = contact.otherCollider;
			Collider me = contact.thisCollider;
			// Wheel contacts are skipped so rolling on the ground makes no effects.
			if(other.GetType() == typeof(WheelCollider) || me.GetType() == typeof(WheelCollider)) continue;
			// Relative velocity at the contact point accumulates over the contacts examined so
			// far.
			collisionSpeed += me.attachedRigidbody.GetPointVelocity(contact.point);
			if(contact.otherCollider && contact.otherCollider.attachedRigidbody)
			{
				collisionSpeed -= contact.otherCollider.attachedRigidbody.GetPointVelocity(contact.point);
			}
			
			// The factor is near 0 when the relative motion runs along the normal (head-on) and
			// near 1 when sliding along the surface. Head-on hits show CartoonHit only against
			// colliders tagged PAT, while glancing hits show sparks at the contact point.
			float impactNormalFactor = 1f - Mathf.Abs(Vector3.Dot(collisionSpeed.normalized, contact.normal));
			
			if (impactNormalFactor < 0.5f)
			{
				if (collision.collider.tag == "PAT")
				{
					hitObj = PoolManager.Pools["Particles"].Spawn("CartoonHit", myTransform.position + new Vector3(0f, 0.5f, 0f), Quaternion.identity);
					StartCoroutine(DespawnObject(hitObj, 1f));
					break;
				}
			}
			else
			{
				hitObj = PoolManager.Pools["Particles"].Spawn("SparksHit", contact.point, Quaternion.identity);
				StartCoroutine(DespawnObject(hitObj, 0.5f));
				break;
			}
		}
	}
	
	IEnumerator DespawnObject(GameObject obj, float t)
	{
		if (hitObj == null)
		{
			yield return null;
		}
		
		// Returns the effect to the pool after t seconds and clears hitObj so the next collision
		// can show one.
		yield return new WaitForSeconds(t);
		PoolManager.Pools["Particles"].Despawn(obj);
		hitObj = null;
	}
	
	public float Steering
	{
		get
		{
			return steering;
		}
		set
		{
			steering = value;
		}
	}
	
	void CarController()
	{
		Vector3 forward = myTransform.forward;
        float veloFac = rigidbody.velocity.magnitude;
        // Divides by the speed to get a unit direction.
        Vector3 velocity = rigidbody.velocity * (1f / veloFac);
        // The cross product's y value is the sine of the signed angle between velocity and
        // heading, and Asin turns it back into radians.
        float angle = -Mathf.Asin(Mathf.Clamp(Vector3.Cross(velocity, forward).y, -1f, 1f));
        // Expresses that slip angle as a fraction of carInput.ah, which is treated as degrees.
        float optimalSteering = angle / (carInput.ah * Mathf.Deg2Rad);
        if (veloFac < 1f)
            optimalSteering = 0f;

        // When moving back toward the center the rate is 1/(steerReleaseTime +
        // veloSteerReleaseTime*speed), otherwise 1/(steerTime + veloSteerTime*speed); for example
        // 1.2, 0.1 and speed 10 give about 0.45 per second. Being 0.2 past optimalSteering with a
        // factor of 4 multiplies the rate by 1.8.
        if (steerValue < Steering)
        {
            float change = Steering > 0f ? 1f / (steerReleaseTime + veloSteerReleaseTime * veloFac) : 1f / (steerTime + veloSteerTime * veloFac);
            if (Steering > optimalSteering)
                change *= 1f + (Steering - optimalSteering) * steerCorrectionFactor;
            Steering -= change * Time.deltaTime;
            // Clamps so Steering never overshoots the target.
            if (steerValue > Steering)
                Steering = steerValue;
        }
        else if (steerValue > Steering)
        {
            float change = Steering < 0f ? 1f / (steerReleaseTime + veloSteerReleaseTime * veloFac) : 1f / (steerTime + veloSteerTime * veloFac);
            if (Steering < optimalSteering)
                change *= 1f + (optimalSteering - Steering) * steerCorrectionFactor;
            Steering += change * Time.deltaTime;
            if (steerValue < Steering)
                Steering = steerValue;
        }

        carInput.setSteerInput(Steering);
	}
}
