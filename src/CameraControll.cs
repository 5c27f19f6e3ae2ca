/*
 * Runs a fly-around before the race. Start turns off the road camera and fades in on the first
 * entry of points as the orbit target. While carCamera.forceFreeCamera stays true, Update orbits
 * that target. StartRace runs when Init or _StartRace is called or the points run out; it fades in
 * again and clears forceFreeCamera, after which Update only clears target.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CameraControll : MonoBehaviour {
	IRDSCarCamera carCamera;
	int pointIndex;
	Transform[] waypoints;
	public List<Transform> points;	// just assign empty game objects inline
	Transform target;
	int panningDir = 1;

	public float distance = 10f;
	public float height = 5f;
	public float heightDamping = 2f;
	public float rotationDamping = 3f;

	void Start () {
		carCamera = GetComponent<IRDSCarCamera> ();
		carCamera.DeactivateRoadCamera ();
		SetTarget ();
	}

	void Init()
	{
		StartCoroutine ("StartRace");
	}

	void SetTarget()
	{
		// pointIndex moves forward on each call, so a later call picks the next point, and once
		// every point is used the race starts.
		if (points.Count > pointIndex) {
			iTween.CameraFadeAdd ();
			iTween.CameraFadeFrom (1f, 1f);
			target = points [pointIndex];
			pointIndex++;
		} else {
			StartCoroutine( StartRace());
		}
	}

	IEnumerator StartRace()
	{
		iTween.CameraFadeDestroy ();
		target = null;
		yield return new WaitForSeconds (0.1f);
		CancelInvoke ();
		iTween.CameraFadeAdd ();
		iTween.CameraFadeFrom (1f, 1f);
		carCamera.forceFreeCamera = false;
	}
	public void _StartRace()
	{
		StartCoroutine (StartRace ());
	}

	void Update()
	{
		if (!carCamera.forceFreeCamera) {
			target = null;
			return;
		}
		if (target == null) {
			return;
		}

		CameraPanning ();
	}
	/// <summary>
	/// Keeps the camera distance units behind target on a damped yaw and at a damped height above
	/// it. With rotationDamping 3 at 60 frames per second, each frame covers about 5% of the
	/// remaining angle.
	/// </summary>
	void CameraPanning() {
		// calculate current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;

		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

		// damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

		// damp the height
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		// convert the angle into a rotation
		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);

		// set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;

		// set the height of the camera
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);

		// always look at the target
		transform.LookAt (target);

		// height swings between 20 and 40. From its start of 5 the direction flips to -1 at once,
		// so it climbs 5 units per second up to 40, then drops back to 20.
		if (height <= 20 && panningDir == 1) {
			panningDir = -1;
		} else if (height >= 40 && panningDir == -1) {
			panningDir = 1;
		}
		height -= 5 * Time.deltaTime * panningDir;

		// Spinning the target 10 degrees per second pulls the damped yaw after it, so the camera
		// circles the point.
		target.Rotate (0,10 * Time.deltaTime, 0);
	}
}
