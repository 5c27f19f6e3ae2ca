/*
 * Sits on the left and right steering buttons. While one is pressed, steer holds its direction
 * (-1 left, 1 right); releasing it sets steer back to 0.
 */
using UnityEngine;

public class SteerController : MonoBehaviour {

	public static float steer;
	public float direction = 1f;

	void OnPress(bool isPressed) {
		if (isPressed) {
			steer = direction;
		} else {
			steer = 0f;
		}
	}
}
