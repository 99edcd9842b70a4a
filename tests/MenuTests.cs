/*
 * Drives the menus by clicking buttons found by name and reading label texts. Each test seeds best
 * scores and cube totals through the storage plist beforehand. Service messages are checked by
 * capturing Console output. Every test starts from a fresh scene and an empty temporary storage
 * folder, provided by SceneTest.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	readonly StringWriter log = new StringWriter();

	public MenuTests()
	{
		// Redirects Console output for the whole process into this writer, so messages such as
		// "rate" or "open link" can be searched.
		Console.SetOut(this.log);
	}

	/// <summary>Runs into the wall and waits for the game-over menu.</summary>
	void GameOver()
	{
		Press("Jump");
		Steer(1, 30);
		Frames(120);
	}

	[Fact]
	public void StartOpensTheMainMenuOnTheFirstWorldWithItsStoredBests()
	{
		// Restart does not delete the storage folder, so values written here are what the rebuilt
		// scene reads as stored bests.
		Storage.setInt("PercentWorld1", 40);
		Storage.setInt("PointsWorld1", 2);
		this.Restart();
		Assert.Equal("WORLD 1", Label("LabelWorldName"));
		Assert.Equal("40 %", Label("LabelPercent"));
		// The label shows collected cubes over the world's total: 2/3 here, 0/1 for world 2.
		Assert.Equal("2/3", Label("LabelPoint"));
		Assert.Same(this.game.worlds[0], this.game.activeWorld);
	}

	[Fact]
	public void NextWorldShowsItsBestsAndIsTheOnePlayed()
	{
		Storage.setInt("PercentWorld2", 60);
		Click("ButtonNextWorld");
		Assert.Equal("WORLD 2", Label("LabelWorldName"));
		Assert.Equal("60 %", Label("LabelPercent"));
		Assert.Equal("0/1", Label("LabelPoint"));
		// Selecting world 2 deactivates world 1's object.
		Assert.False(this.game.worlds[0].gameObject.activeSelf);
		Press("Jump");
		Frames(130);
		Assert.Equal("100 %", Label("LabelGameOverPercent"));
		Assert.Equal("1/1", Label("LabelCubes"));
	}

	[Fact]
	public void WorldsWrapBothWays()
	{
		// Going back from world 1 lands on world 2, and going forward from world 2 returns to
		// world 1.
		Click("ButtonPrevWorld");
		Assert.Equal("WORLD 2", Label("LabelWorldName"));
		Click("ButtonNextWorld");
		Assert.Equal("WORLD 1", Label("LabelWorldName"));
	}

	[Fact]
	public void QualityCyclesItsIconAndTheCubeLightsFollow()
	{
		Click("ButtonQuality");
		// Unity's GameObject.Find returns only active objects, so Null means the icon is hidden or
		// absent.
		Assert.NotNull(GameObject.Find("ImageQualityMedium"));
		Assert.Null(GameObject.Find("ImageQualityLow"));
		Click("ButtonQuality");
		Assert.NotNull(GameObject.Find("ImageQualityHigh"));
		Press("Jump");
		Frames(5);
		Light light = Find<Light>("CubeLight");
		Assert.True(light.enabled);
		// Calling NextQualityLevel once more from high turns the cube light off.
		GameEngineSingleton<GameEngineQuality>.Instance.NextQualityLevel();
		Assert.False(light.enabled);
	}

	[Fact]
	public void AudioButtonMutesAndUnmutes()
	{
		Click("ButtonAudio");
		Assert.NotNull(GameObject.Find("ImageAudioOff"));
		Assert.Null(GameObject.Find("ImageAudioOn"));
		Assert.Equal(0, AudioListener.volume);
		Click("ButtonAudio");
		Assert.NotNull(GameObject.Find("ImageAudioOn"));
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void AFullRunStoresItsBestsTotalAndAchievement()
	{
		Press("Jump");
		// 440 frames are enough for a full run of world 1. All three cubes are collected, the
		// bests are stored, the achievement id is unlocked and "rate" appears in the log.
		Frames(440);
		Assert.Equal("100 %", Label("LabelGameOverPercent"));
		Assert.Equal("3/3", Label("LabelCubes"));
		Assert.Equal("3 TOTAL", Label("LabelCubesTotal"));
		Assert.Equal(100, Storage.getInt("PercentWorld1", 0));
		Assert.Equal(3, Storage.getInt("PointsWorld1", 0));
		Assert.Contains("world1.ios", GameEngineSingleton<GameEngineGameCenter>.Instance.unlocked);
		Assert.Contains("rate", this.log.ToString());
	}

	[Fact]
	public void BestsAreOnlyRaised()
	{
		// The run scores 19 % with fewer points, so these higher stored bests must stay as they
		// are, and no achievement is unlocked.
		Storage.setInt("PercentWorld1", 80);
		Storage.setInt("PointsWorld1", 3);
		this.GameOver();
		Assert.Equal("19 %", Label("LabelGameOverPercent"));
		Assert.Equal(80, Storage.getInt("PercentWorld1", 0));
		Assert.Equal(3, Storage.getInt("PointsWorld1", 0));
		Assert.Empty(GameEngineSingleton<GameEngineGameCenter>.Instance.unlocked);
	}

	[Fact]
	public void TheShopSellsForCubesAndTheSelectionIsRestoredAtTheNextStart()
	{
		// With 60 cubes, the robot shows a price while the runner, which has no cost label, is
		// already owned.
		Storage.setInt("CubesTotal", 60);
		this.GameOver();
		Assert.False(GameObject.Find("LabelCostRobot") == null);
		Assert.Null(GameObject.Find("LabelCostRunner"));
		Assert.Equal(Color.white, Find<Image>("ImagePreviewRobot").color);
		Assert.NotEqual(Color.white, Find<Image>("ImagePreviewNinja").color);
		Click("NodeRobot");
		// 60 − 10 leaves a robot price of 50 cubes.
		Assert.Equal("10 TOTAL", Label("LabelCubesTotal"));
		Assert.Null(GameObject.Find("LabelCostRobot"));
		Assert.Equal(Color.white, Find<Text>("LabelNameRobot").color);
		// After a restart, the stored selection puts the robot model in the next run.
		this.Restart();
		Press("Jump");
		Assert.StartsWith("Robot", this.game.character.character.gameObject.name);
	}

	[Fact]
	public void APurchaseWithTooFewCubesIsRefused()
	{
		Storage.setInt("CubesTotal", 60);
		this.GameOver();
		// The ninja costs more than 60 cubes, so the total, the unlock flag and the selected
		// runner are all unchanged.
		Click("NodeNinja");
		Assert.Equal("60 TOTAL", Label("LabelCubesTotal"));
		Assert.False(Storage.getBool("CharacterUnlocked_Ninja", false));
		Assert.StartsWith("Runner", this.game.character.character.gameObject.name);
	}

	[Fact]
	public void ServiceButtonsRewardTheVideoAndBuyOrRestoreNothing()
	{
		// The restore button is not active in the scene, so its handler is called directly.
		Assert.Null(GameObject.Find("ButtonRestorePurchases"));
		this.game.menuMain.OnRestorePurchasesClicked();
		Click("ButtonScore");
		this.GameOver();
		Click("ButtonWatchVideo");
		// Watching the video adds 20 cubes to an empty total. The no-ads purchase that follows
		// leaves the stored total at 20.
		Assert.Equal("20 TOTAL", Label("LabelCubesTotal"));
		Click("ButtonNoAds");
		Click("ButtonGameOverScore");
		Assert.Equal(20, Storage.getInt("CubesTotal", 0));
		Assert.Contains("noads not paid", this.log.ToString());
		Assert.Contains("nothing to restore", this.log.ToString());
		Assert.Contains("achievements", this.log.ToString());
	}

	[Fact]
	public void MoreGamesOpensTheLinkAndItsMenuAndBackReturns()
	{
		Click("ButtonGames");
		Assert.Contains("open link", this.log.ToString());
		// The main menu is hidden while the more-games menu is open; Back reverses both.
		Assert.Null(GameObject.Find("MenuMain"));
		Click("ButtonBack");
		Assert.NotNull(GameObject.Find("MenuMain"));
		Assert.Null(GameObject.Find("MenuMoreGames"));
	}

	[Fact]
	public void StorageKeepsAGameOverForTheNextStart()
	{
		this.GameOver();
		this.Restart();
		Assert.Equal("19 %", Label("LabelPercent"));
	}
}
