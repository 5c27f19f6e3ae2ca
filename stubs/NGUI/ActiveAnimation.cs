// Stand-in for NGUI's ActiveAnimation: starts an animation in the given direction. Played in
// Reverse, its panel goes out of view; played Forward, it comes back. It stays active either way.
using UnityEngine;

public static class ActiveAnimation {
	public static void Play(Animation anim, AnimationOrTween.Direction playDirection) {
		anim.Play();
		anim.outOfView = playDirection == AnimationOrTween.Direction.Reverse;
	}
}
