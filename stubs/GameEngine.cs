// Stand-in for the app-store part of the game engine layer: the quit flag and the rate prompt, which
// only logs.
using UnityEngine;

public class GameEngine : MonoBehaviour
{
	public static bool isQuitting;

	void OnApplicationQuit()
	{
		isQuitting = true;
	}

	public void AskToRateApp(bool force)
	{
		Debug.Log("GameEngine: would you rate this app? (force " + force + ")");
	}
}
