/*
 * Game-over screen that, when opened, adds the run's collected cubes to a stored running total,
 * shows the run's percent and cube count, and raises the world's stored best percent and best
 * cubes when they are beaten. It then refreshes every character node under characterNodes, unlocks
 * the world achievement on a perfect run, and offers buttons for achievements, an ad-removal
 * purchase and a rewarded video worth 20 cubes.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuGameOver : Menu {
	
	public GameLogic gameLogic;
	public Text labelPercent;
	public Text labelCubes;
	public Text labelCubesTotal;
	public Transform characterNodes;
	
	public override void Start () {
		base.Start();
		// Looks GameLogic up by object name, replacing any inspector assignment, and OnMenuOpen
		// reads it.
		this.gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
	}
	
	
	// Update is called once per frame
	public override void Update () {
		base.Update();
	}
	
	public override void OnMenuOpen()
	{
		base.OnMenuOpen();

		// The total grows by every run's count, unlike the per-world keys below, which keep only
		// the best value.
		GameEngineSingleton<GameEngineStorage>.Instance.plist.addInt("CubesTotal",gameLogic.pointsCollected);

		labelPercent.text = string.Empty + gameLogic.distanceRun + " %";
		labelCubes.text = string.Empty + gameLogic.pointsCollected + "/" + gameLogic.activeWorld.cubesToCollect;

		int percent = GameEngineSingleton<GameEngineStorage>.Instance.plist.getInt("PercentWorld" + gameLogic.activeWorld.key,0);
		// Best-only update: with 40 stored, a run of 65 stores 65, while a run of 30 leaves 40.
		if(percent < gameLogic.distanceRun)GameEngineSingleton<GameEngineStorage>.Instance.plist.setInt("PercentWorld" + gameLogic.activeWorld.key,gameLogic.distanceRun);

		int points = GameEngineSingleton<GameEngineStorage>.Instance.plist.getInt("PointsWorld" + gameLogic.activeWorld.key,0);
		if(points < gameLogic.pointsCollected)GameEngineSingleton<GameEngineStorage>.Instance.plist.setInt("PointsWorld" + gameLogic.activeWorld.key,gameLogic.pointsCollected);

		UpdateCubes();

		// A perfect run means every cube of the world collected and the distance at 100 percent.
		if(gameLogic.pointsCollected == gameLogic.activeWorld.cubesToCollect && gameLogic.distanceRun == 100)GameEngineSingleton<GameEngineGameCenter>.Instance.UnlockAchievement(this.gameLogic.activeWorld.achievement.get());

		GameEngineSingleton<GameEngine>.Instance.AskToRateApp(false);
	}

	public void UpdateCubes()
	{
		this.labelCubesTotal.text = string.Empty + GameEngineSingleton<GameEngineStorage>.Instance.plist.getInt("CubesTotal",0) + " TOTAL";

		// Children without a CharacterNode are skipped.
		foreach(Transform nodesTransform in characterNodes){
			CharacterNode node = nodesTransform.GetComponent<CharacterNode>();
			if(node != null){
				node.UpdateNode();
			}
		}
		
	}

	public override void OnMenuClose ()
	{
		base.OnMenuClose ();
	}
	
	public void OnScoreClicked()
	{
		GameEngineSingleton<GameEngineAudio>.Instance.Click();
		GameEngineSingleton<GameEngineGameCenter>.Instance.ShowAchievements();
	}
	
	public void OnNoAdsClicked()
	{
		GameEngineSingleton<GameEngineAudio>.Instance.Click();	
		GameEngineSingleton<GameEngineInAppPurchase>.Instance.PurchaseProduct(GameEngineSingleton<GameEngineInAppPurchase>.Instance.productIdentifiers[0]);
	}
			
	public void OnRewardedVideoWatched()
	{
		GameEngineSingleton<GameEngineAudio>.Instance.Click();
		GameEngineSingleton<GameEngineStorage>.Instance.plist.addInt("CubesTotal",20);
		this.UpdateCubes();
	}

	public void OnWatchVideoClicked()
	{
		GameEngineSingleton<GameEngineAudio>.Instance.Click();	
		GameEngineSingleton<GameEngineAds>.Instance.ShowRewardedVideo(OnRewardedVideoWatched, true);
	}
	
}
