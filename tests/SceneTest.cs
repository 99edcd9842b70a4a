using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the example's scene with storage in a temporary folder, steps frames at 60 a second and
/// unloads the scene afterwards.
/// </summary>
public class SceneTest : IDisposable
{
	protected GameLogic game;
	readonly string folder = Directory.CreateTempSubdirectory().FullName;

	public SceneTest()
	{
		Application.persistentDataPath = this.folder;
		Time.captureFramerate = 60;
		this.Restart();
	}

	/// <summary>Unloads the scene and builds it again, as a new start of the game.</summary>
	protected void Restart()
	{
		Host.Unload();
		this.game = Scene.Build();
		Camera.main.GetComponent<FrameRateLimitter>().desiredFPS = 0;
		Frames(2);
	}

	protected static GameEngineStorage.PList Storage
	{
		get { return GameEngineSingleton<GameEngineStorage>.Instance.plist; }
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Host.Step();
		}
	}

	protected static void Press(string name)
	{
		Host.SetButton(name, true);
		Host.Step();
		Host.SetButton(name, false);
	}

	protected static void Steer(float value, int frames)
	{
		Host.SetAxis("Horizontal", value);
		Frames(frames);
		Host.SetAxis("Horizontal", 0);
	}

	protected static void Click(string name)
	{
		GameObject.Find(name).GetComponent<Button>().onClick.Invoke();
	}

	protected static string Label(string name)
	{
		return GameObject.Find(name).GetComponent<Text>().text;
	}

	protected static T Find<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public void Dispose()
	{
		Host.Unload();
		Directory.Delete(this.folder, true);
	}
}
