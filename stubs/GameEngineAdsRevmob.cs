// Stand-in for the more-games ad link: logs the link it would open.
using UnityEngine;

public class GameEngineAdsRevmob : MonoBehaviour
{
	public string link = "more-games";

	public void OpenButtonLink()
	{
		Debug.Log("GameEngineAdsRevmob: open link " + this.link);
	}
}
