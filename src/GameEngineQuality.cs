using System;
using UnityEngine;

/// <summary>
/// The quality level, cycled by the quality button. Listeners of OnQualityChanged follow each change.
/// </summary>
public class GameEngineQuality : MonoBehaviour
{
	public enum QualityLevel
	{
		Low = 0,
		Medium = 1,
		High = 2
	}

	public static event Action OnQualityChanged;

	public int GetQualityLevel()
	{
		return QualitySettings.GetQualityLevel();
	}

	public QualityLevel GetQualityLevelEnum()
	{
		return (QualityLevel)this.GetQualityLevel();
	}

	/// <summary>
	/// Low, Medium, High, then Low again.
	/// </summary>
	public void NextQualityLevel()
	{
		QualitySettings.SetQualityLevel((this.GetQualityLevel() + 1) % 3);
		if (OnQualityChanged != null)
		{
			OnQualityChanged();
		}
	}
}
