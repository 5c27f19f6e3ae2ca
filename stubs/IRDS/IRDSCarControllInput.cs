/*
 * Stand-in for the racing package's IRDSCarControllInput. Each fixed step it speeds the car up by
 * the drivetrain's torque toward topSpeedLimit while the race runs and the throttle is on, lets a
 * speed above the limit (a nitro impulse) fade slowly, slows it by the brake inputs, and moves it
 * along the loop at that speed, shifted sideways by the steering input, facing the way it goes;
 * the velocity carries that sideways shift too. The speed is read back from the rigidbody's
 * velocity, so impulses and stops made there are kept; a position moved from outside is taken
 * back onto the loop.
 */
using UnityEngine;

public class IRDSCarControllInput : MonoBehaviour
{
	public float topSpeedLimit = 15f;
	public float ah = 30f;
	float brakeDeceleration = 12f;
	float steerSpeed = 3f;
	float roadHalfWidth = 2.5f;
	/// <summary>How fast a speed above the limit fades back to it, per second.</summary>
	float nitroFade = 0.1f;

	internal bool carPilot;
	internal float distance;
	internal float lane;
	float side;
	float steerInput;
	float throttleInput;
	float brakeInput;
	float handBrakeInput;
	Vector3 placed;

	public bool GetCarPilot()
	{
		return carPilot;
	}

	public float GetCarSpeed()
	{
		return rigidbody.velocity.magnitude;
	}

	public void setSteerInput(float value)
	{
		steerInput = value;
	}

	public void setThrottleInput(float value)
	{
		throttleInput = value;
	}

	public void setBrakeInput(float value)
	{
		brakeInput = value;
	}

	public void setHandBrakeInput(float value)
	{
		handBrakeInput = value;
	}

	public IRDSSoundController GetSoundController()
	{
		return GetComponent<IRDSSoundController>();
	}

	public IRDSCarDamage GetCarDamage()
	{
		return GetComponent<IRDSCarDamage>();
	}

	public IRDSDrivetrain GetDrivetrain()
	{
		return GetComponent<IRDSDrivetrain>();
	}

	public IRDSWheel[] GetIRDSWheels()
	{
		return GetComponentsInChildren<IRDSWheel>();
	}

	/// <summary>Puts the car at rest at distance d of the loop, offset sideways.</summary>
	internal void PlaceOnLoop(float d, float offset)
	{
		distance = d;
		lane = offset;
		side = offset;
		rigidbody.velocity = Vector3.zero;
		Move();
	}

	internal bool WrongWay()
	{
		Vector3 heading;
		IRDSStatistics.PointAt(distance, out heading);
		return Vector3.Dot(transform.forward, heading) < 0f;
	}

	void FixedUpdate()
	{
		float dt = Time.deltaTime;
		if (transform.position != placed)
		{
			float length = IRDSStatistics.LoopLength();
			float d = IRDSStatistics.Project(transform.position, out side);
			distance = d + Mathf.Round((distance - d) / length) * length;
		}
		float speed = Mathf.Max(0f, Vector3.Dot(rigidbody.velocity, transform.forward));
		IRDSDrivetrain drivetrain = GetDrivetrain();
		if (IRDSStatistics.GetCanRace() && drivetrain.enabled && throttleInput > 0f)
		{
			if (speed < topSpeedLimit)
			{
				speed = Mathf.Min(topSpeedLimit, speed + drivetrain.GetMaxTorque() / rigidbody.mass * throttleInput * dt);
			}
			else
			{
				speed = Mathf.Max(topSpeedLimit, speed - nitroFade * dt);
			}
		}
		speed = Mathf.Max(0f, speed - (brakeInput + handBrakeInput) * brakeDeceleration * dt);
		distance += speed * dt;
		float lastSide = side;
		side = Mathf.Clamp(side + steerInput * steerSpeed * dt, -roadHalfWidth, roadHalfWidth);
		Move();
		rigidbody.velocity = transform.forward * speed + transform.right * (side - lastSide) / dt;
	}

	void Move()
	{
		Vector3 heading;
		Vector3 point = IRDSStatistics.PointAt(distance, out heading);
		transform.rotation = Quaternion.LookRotation(heading);
		transform.position = point + Vector3.Cross(Vector3.up, heading) * side;
		placed = transform.position;
	}
}
