// Stand-in for NGUI's TweenScale: scales its object to the target scale when it is enabled.
using UnityEngine;

public class TweenScale : MonoBehaviour {
	public Vector3 to = Vector3.one;

	void OnEnable() {
		transform.localScale = to;
	}
}
