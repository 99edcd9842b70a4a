// Stand-in for the ad network: no ad is shown; the rewarded video counts as watched.
using System;
using UnityEngine;

public class GameEngineAds : MonoBehaviour
{
	public void ShowRewardedVideo(Action onWatched, bool showLoading)
	{
		Debug.Log("GameEngineAds: rewarded video watched");
		onWatched();
	}
}
