// Stand-in for NGUI's AnimationOrTween.Direction: which way an animation plays.
namespace AnimationOrTween {
	public enum Direction {
		Reverse = -1,
		Forward = 1,
	}
}
