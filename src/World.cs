using System;
using UnityEngine;

/// <summary>
/// One level: its GameObject holds the level's platforms and obstacles. key names its stored bests.
/// </summary>
public class World : MonoBehaviour
{
	public Transform spawnPosition;
	public int cubesToCollect;
	public string key;
	public AchievementId achievement;

	/// <summary>
	/// An achievement's id on each store.
	/// </summary>
	[Serializable]
	public class AchievementId
	{
		public string android;
		public string ios;

		public string get()
		{
#if UNITY_ANDROID
			return this.android;
#else
			return this.ios;
#endif
		}
	}
}
