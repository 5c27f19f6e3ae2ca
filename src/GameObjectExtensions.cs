using UnityEngine;

public static class GameObjectExtensions
{
	/// <summary>
	/// Like GetComponentsInChildren, but inactive children are included.
	/// </summary>
	public static T[] GetAllComponentsInChildren<T>(this GameObject go) where T : Component {
		return go.GetComponentsInChildren<T>(true);
	}
}
