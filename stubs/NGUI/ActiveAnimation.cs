// Stand-in for NGUI's ActiveAnimation: starts an animation in the given direction.
using UnityEngine;

public static class ActiveAnimation {
	public static void Play(Animation anim, AnimationOrTween.Direction playDirection) {
		anim.Play();
	}
}
