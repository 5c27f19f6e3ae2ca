/*
 * Orbits the main camera around the first entry of points, using the same damped yaw and height
 * scheme. The yaw and height it damps are read from this object's own transform. Start needs
 * points to hold at least one transform.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraPanning: MonoBehaviour {
	public List<Transform> points;	// just assign empty game objects inline
	Transform target;
	Transform cam;

	public float distance = 10f;
	public float height = 5f;
	public float heightDamping = 2f;
	public float rotationDamping = 3f;

	void Start () {
		// set cam target
		target = points[0];
		cam = Camera.main.transform;
	}
	/// <summary>
	/// LateUpdate runs after every Update in the frame, so the camera is placed after the target
	/// has moved. Nothing happens while target is null.
	/// </summary>
	void LateUpdate() {
		
		if (target == null) {
			return;
		}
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
		cam.position = target.position;
		cam.position -= currentRotation * Vector3.forward * distance;

		// set the height of the camera
		cam.position = new Vector3(cam.position.x,currentHeight,cam.position.z);

		// always look at the target
		cam.LookAt (target);
		// height shrinks by one unit per second with no lower limit, so wantedHeight keeps
		// falling.
		height -= Time.deltaTime;
		Quaternion targetRotation = target.localRotation;
		targetRotation.eulerAngles += new Vector3 (0, Time.deltaTime * 5, 0);
		target.localRotation = targetRotation;
	}
}
