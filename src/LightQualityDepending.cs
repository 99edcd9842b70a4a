/*
 * Switches this object's Light on only while the global quality level is at or above a chosen
 * threshold, and re-checks whenever quality changes.
 */
using UnityEngine;

public class LightQualityDepending : MonoBehaviour {
	
	public GameEngineQuality.QualityLevel enableIfQualityEqualOrBetterThan = GameEngineQuality.QualityLevel.High;

	// Use this for initialization
	public void Awake () {
		GameEngineQuality.OnQualityChanged += OnQualityChanged;
		// Applies the current level immediately instead of waiting for the next change event.
		OnQualityChanged();
	}
	
	public void OnQualityChanged () {
		if(GameEngineSingleton<GameEngineQuality>.Instance.GetQualityLevelEnum() >= enableIfQualityEqualOrBetterThan)
		{  
			GetComponent<Light>().enabled = true;
		}
		else
		{
			GetComponent<Light>().enabled = false;
		}
	}

	public void OnDestroy()
	{
		if(!GameEngine.isQuitting)GameEngineQuality.OnQualityChanged -= OnQualityChanged;
	}
}
