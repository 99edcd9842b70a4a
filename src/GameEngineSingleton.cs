using UnityEngine;

/// <summary>
/// The scene's one T, created on a new GameObject when the scene has none.
/// </summary>
public static class GameEngineSingleton<T> where T : MonoBehaviour, new()
{
	public static T Instance
	{
		get
		{
			T[] found = Object.FindObjectsOfType(typeof(T)) as T[];
			return found.Length > 0 ? found[0] : new GameObject(typeof(T).Name).AddComponent<T>();
		}
	}
}
