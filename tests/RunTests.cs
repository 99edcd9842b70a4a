/*
 * Runs the character through world 1 with stepped button and axis input, then checks movement,
 * jumping, cubes, platforms, hazards, deaths and the end door by reading object state after set
 * frame counts. The frame counts depend on the scene layout and on the fixed 60-frames-per-second
 * capture rate from SceneTest.
 */
using UnityEngine;
using Xunit;

public class RunTests : SceneTest
{
	Character Runner
	{
		get { return this.game.character; }
	}

	[Fact]
	public void JumpOnTheMainMenuStartsTheRunThatSteersAndStaysOnTheGround()
	{
		// Fire1 also starts the run from the main menu.
		Press("Fire1");
		Assert.False(this.game.menuMain.gameObject.activeSelf);
		Assert.Equal(1, this.Runner.speedV);
		Steer(1, 6);
		Vector3 position = this.Runner.transform.position;
		Assert.True(position.z > 2 && position.x > 0.5f);
		// Steering sideways keeps the runner on the ground at height 0.
		Assert.Equal(0, position.y, 3);
		Assert.True(this.Runner.characterController.isGrounded);
	}

	[Fact]
	public void JumpLiftsTheRunnerAndHoldingItSlowsTheJumpAnimation()
	{
		Press("Jump");
		Frames(5);
		// While Jump is held, the animator runs at 0.2. It switches to 1.3 the frame after release
		// and back to 1 once the runner lands.
		Host.SetButton("Jump", true);
		Frames(20);
		Assert.True(this.Runner.transform.position.y > 1);
		Assert.Equal(0.2f, this.Runner.animator.speed);
		Host.SetButton("Jump", false);
		Frames(1);
		Assert.Equal(1.3f, this.Runner.animator.speed);
		Frames(60);
		Assert.Equal(0, this.Runner.transform.position.y, 3);
		Assert.Equal(1, this.Runner.animator.speed);
	}

	[Fact]
	public void ACubeIsWatchedThenCollectedOnceWhenRunThrough()
	{
		CollectCube cube = Find<CollectCube>("Cube");
		Press("Jump");
		Frames(10);
		// On approach, the cube's light turns on and the runner looks at it at full weight. After
		// the runner passes through, the cube is collected once: its sound plays, its scale drops
		// to zero and both the light and the look weight go back to zero.
		Assert.True(cube.light.gameObject.activeSelf);
		Assert.Equal(cube.transform.position, this.Runner.animator.lookAtPosition);
		Assert.Equal(1, this.Runner.animator.lookAtWeight);
		Frames(60);
		Assert.Equal(1, this.game.pointsCollected);
		Assert.True(cube.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(Vector3.zero, cube.transform.localScale);
		Assert.False(cube.light.gameObject.activeSelf);
		Assert.Equal(0, this.Runner.animator.lookAtWeight);
	}

	[Fact]
	public void PlatformsJumpSlideSwingAndDisappear()
	{
		Press("Jump");
		// 110 frames in, the runner is above 0.5, off the ground.
		Frames(110);
		Assert.True(this.Runner.transform.position.y > 0.5f);
		Frames(130);
		// The slide platform starts at x −12 (see the reset test) and has reached 0 by this point.
		Assert.Equal(0, Find<MovingPlatform>("SlidePlatform").transform.position.x, 3);
		Frames(90);
		// The fade platform loses its collider and is almost transparent, while the stay platform
		// keeps its collider.
		Assert.False(Find<BoxCollider>("FadePlatform").enabled);
		Assert.True(Find<Renderer>("FadePlatform").material.color.a < 0.05f);
		Assert.True(Find<BoxCollider>("StayPlatform").enabled);
		Assert.True(Find<MovingPlatform>("SwingPlatform").transform.position.y > 1);
		Assert.False(this.Runner.didDie);
	}

	[Fact]
	public void TheJumpPadThrowsOncePerActivation()
	{
		JumpPlatform pad = Find<JumpPlatform>("JumpPad");
		Press("Jump");
		Frames(170);
		// A hit before activation leaves the runner on the ground. The same hit right after
		// OnActivate lifts it above 0.3 within three frames.
		pad.OnControllerHit(null, this.game, this.Runner);
		Frames(3);
		Assert.Equal(0, this.Runner.transform.position.y, 3);
		pad.OnActivate();
		pad.OnControllerHit(null, this.game, this.Runner);
		Frames(3);
		Assert.True(this.Runner.transform.position.y > 0.3f);
	}

	[Fact]
	public void TheLaserBurnsAndKillsTheRunnerCrossingIt()
	{
		Press("Jump");
		// Steering left for 18 frames puts the runner across the laser.
		Steer(-1, 18);
		Frames(170);
		Assert.True(this.Runner.didDie);
		Assert.NotNull(this.Runner.particleBurn);
		Assert.False(this.Runner.character.gameObject.activeSelf);
		// Death by laser hides the character model and adds burn particles, but leaves the
		// controller enabled.
		Assert.True(this.Runner.characterController.enabled);
	}

	[Fact]
	public void TheLaserSparesWhatIsNotTaggedCharacter()
	{
		// The laser ignores objects without the Character tag, so it stays on and the runner
		// lives.
		this.Runner.gameObject.tag = "Untagged";
		Press("Jump");
		Steer(-1, 18);
		Frames(170);
		Assert.False(this.Runner.didDie);
		Assert.True(Find<LineRenderer>("Laser").enabled);
	}

	[Fact]
	public void AWallKillsWithImpactAndRagdoll()
	{
		Press("Jump");
		Steer(1, 30);
		Frames(50);
		Assert.True(this.Runner.didDie);
		Assert.Same(this.Runner.audioClipImpact, this.Runner.audioSource.lastOneShot);
		Assert.False(this.Runner.animator.enabled);
		// After a wall hit, each ragdoll part is non-kinematic, has its collider on and moves
		// forward in z.
		foreach (Transform part in this.Runner.character.transform)
		{
			Assert.False(part.GetComponent<Rigidbody>().isKinematic);
			Assert.True(part.GetComponent<Collider>().enabled);
			Assert.True(part.GetComponent<Rigidbody>().velocity.z > 0);
		}
	}

	[Fact]
	public void MoreThanASecondInTheAirKills()
	{
		Press("Jump");
		// Steering off the course leaves the runner alive at first; 60 more frames in the air kill
		// it, and the audio pitch is set to 1.25.
		Steer(-1, 45);
		Assert.False(this.Runner.didDie);
		Frames(60);
		Assert.True(this.Runner.didDie);
		Assert.Equal(1.25f, this.Runner.audioSource.pitch);
	}

	[Fact]
	public void TheEndDoorFinishesTheRunAtOneHundredPercent()
	{
		Press("Jump");
		Frames(174);
		// About halfway through the run, distanceRun is near 50, and it reaches exactly 100 at the
		// door.
		Assert.InRange(this.game.distanceRun, 48, 52);
		Frames(200);
		Assert.True(this.Runner.didFinish);
		Assert.Equal(100, this.game.distanceRun);
	}

	[Fact]
	public void AfterTheEndTheGameOverMenuLeadsBackToAResetWorldAndANewRun()
	{
		Press("Jump");
		Steer(-1, 18);
		Frames(170);
		// After a death, the game-over menu appears only some frames later, between 170 and 230
		// frames into the run.
		Assert.False(this.game.menuGameOver.gameObject.activeSelf);
		Frames(60);
		Assert.True(this.game.menuGameOver.gameObject.activeSelf);
		Press("Jump");
		Assert.True(this.game.menuMain.gameObject.activeSelf);
		// Going back to the main menu resets the world: the laser is off, the slide platform is at
		// −12 and the runner is at the origin. The next run finishes with 3 points.
		Assert.False(Find<LineRenderer>("Laser").enabled);
		Assert.Equal(-12, Find<MovingPlatform>("SlidePlatform").transform.position.x, 3);
		Assert.Equal(Vector3.zero, this.Runner.transform.position);
		Press("Jump");
		Frames(400);
		Assert.True(this.Runner.didFinish);
		Assert.Equal(3, this.game.pointsCollected);
	}
}
