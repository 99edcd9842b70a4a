// Stand-in for the achievement service: records and logs unlocked achievements.
using System.Collections.Generic;
using UnityEngine;

public class GameEngineGameCenter : MonoBehaviour
{
	internal List<string> unlocked = new List<string>();

	public void UnlockAchievement(string identifier)
	{
		this.unlocked.Add(identifier);
		Debug.Log("GameEngineGameCenter: unlocked " + identifier);
	}

	public void ShowAchievements()
	{
		Debug.Log("GameEngineGameCenter: achievements " + string.Join(", ", this.unlocked));
	}
}
