// Stand-in for NGUI's UIWidget: the base of the drawn widgets, with a tint and a size.
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public Color color = Color.white;
	public Vector2 localSize;
}
