// Stand-in for FingerGestures' DragGesture: the dragged object and the drag's movement.
using UnityEngine;

public class DragGesture {
	public GameObject Selection;
	public Vector2 DeltaMove;
}
