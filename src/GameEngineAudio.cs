using UnityEngine;

/// <summary>
/// The click sound of the buttons and the switch that mutes all audio.
/// </summary>
public class GameEngineAudio : MonoBehaviour
{
	public AudioClip audioClipClick;
	public AudioSource audioSource;

	void Awake()
	{
		this.audioSource = gameObject.AddComponent<AudioSource>();
	}

	public bool muteAllAudio
	{
		get
		{
			return AudioListener.volume == 0;
		}
		set
		{
			AudioListener.volume = value ? 0 : 1;
		}
	}

	public void Click()
	{
		this.audioSource.PlayOneShot(this.audioClipClick);
	}
}
