// Stand-in for NGUI's UIPlayAnimation: plays its target animation forward or in reverse.
using UnityEngine;

public class UIPlayAnimation : MonoBehaviour {
	public Animation target;

	public void Play(bool forward) {
		ActiveAnimation.Play(target, forward ? AnimationOrTween.Direction.Forward : AnimationOrTween.Direction.Reverse);
	}
}
