using System.Diagnostics;
using UnityEngine;
using Xunit;

public class CameraAndJumperTests : SceneTest
{
	[Fact]
	public void TheLimiterHoldsEachFrameToItsDesiredRate()
	{
		Assert.Equal(-1, Application.targetFrameRate);
		Assert.Equal(0, QualitySettings.vSyncCount);
		Camera.main.GetComponent<FrameRateLimitter>().desiredFPS = 50;
		Stopwatch clock = Stopwatch.StartNew();
		Frames(10);
		Assert.True(clock.Elapsed.TotalSeconds / 10 >= 1.0 / 50);
	}

	[Fact]
	public void TheColorSetterSetsTheMainCameraBackground()
	{
		CameraColorSetter setter = Camera.main.GetComponent<CameraColorSetter>();
		setter.color = new Color(0.2f, 0.3f, 0.4f);
		Assert.Equal(new Color(0.2f, 0.3f, 0.4f), Camera.main.backgroundColor);
		Assert.Equal(Camera.main.backgroundColor, setter.color);
	}

	[Fact]
	public void JumperManIsPushedSidewaysAndJumpsOnlyFromTheGround()
	{
		Host.Unload();
		Rigidbody body = Scene.BuildJumper().GetComponent<Rigidbody>();
		Frames(30);
		Assert.Equal(0.5f, body.transform.position.y, 3);
		Steer(1, 30);
		Assert.True(body.transform.position.x > 1);
		Press("Space");
		Frames(10);
		Assert.True(body.transform.position.y > 1.5f);
		float rising = body.velocity.y;
		Press("Space");
		Assert.True(body.velocity.y < rising);
		Frames(120);
		Assert.Equal(0.5f, body.transform.position.y, 3);
	}
}
