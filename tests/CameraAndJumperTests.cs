/*
 * Exercises the frame limiter, the camera colour setter and the rigidbody jumper by stepping
 * frames through the SceneTest helpers, then checks wall-clock timing, camera state and physics
 * positions. The limiter test times ten frames against both wall-clock time and process CPU time.
 * The jumper test unloads the example scene and builds only the jumper.
 */
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using Xunit;

public class CameraAndJumperTests : SceneTest
{
	[Fact]
	public void TheLimiterHoldsEachFrameToItsDesiredRate()
	{
		// Engine pacing is off here (no target rate, no vSync), so any holding of a frame must
		// come from the limiter.
		Assert.Equal(-1, Application.targetFrameRate);
		Assert.Equal(0, QualitySettings.vSyncCount);
		// SceneTest.Restart sets desiredFPS to 0; 50 here gives a 20 ms budget per frame. The 10
		// ms of Update work below uses half of it, and the range allows 7 ms of overrun.
		Camera.main.GetComponent<FrameRateLimitter>().desiredFPS = 50;
		new GameObject("Work").AddComponent<TenMillisecondsOfWork>();
		Stopwatch clock = Stopwatch.StartNew();
		System.TimeSpan processor = Process.GetCurrentProcess().TotalProcessorTime;
		Frames(10);
		// The other work of a frame counts toward its 20 ms, and the wait does not spin.
		Assert.InRange(clock.Elapsed.TotalSeconds / 10, 1.0 / 50, 1.0 / 50 + 0.007);
		// TotalProcessorTime sums every thread of the process, and it must stay under half of the
		// elapsed wall time.
		Assert.True(Process.GetCurrentProcess().TotalProcessorTime - processor < clock.Elapsed / 2);
	}

	class TenMillisecondsOfWork : MonoBehaviour
	{
		void Update()
		{
			Thread.Sleep(10);
		}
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
		// Clears the scene that the base constructor built, so the jumper is the only thing
		// stepped.
		Host.Unload();
		Rigidbody body = Scene.BuildJumper().GetComponent<Rigidbody>();
		Frames(30);
		Assert.Equal(0.5f, body.transform.position.y, 3);
		Steer(1, 30);
		Assert.True(body.transform.position.x > 1);
		Press("Space");
		Frames(10);
		Assert.True(body.transform.position.y > 1.5f);
		// The second Space press comes while the body is still airborne, so its vertical velocity
		// must only have dropped under gravity.
		float rising = body.velocity.y;
		Press("Space");
		Assert.True(body.velocity.y < rising);
		Frames(120);
		Assert.Equal(0.5f, body.transform.position.y, 3);
	}
}
