/*
 * Main menu that lets the player cycle through gameLogic's worlds, previewing the selected one
 * with its stored best percent and cubes, and toggle quality and audio using icons that mirror the
 * current settings. Start picks initialWorld as the first selection, OnNextWorld and OnPrevWorld
 * wrap around the worlds array, and each of them calls PreviewWorld to refresh the scene and the
 * labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuMain : Menu {

	public GameLogic gameLogic;
	public Image imageQualityLow;
	public Image imageQualityMedium;
	public Image imageQualityHigh;	
	public Image imageAudioOff;	
	public Image imageAudioOn;	
	public MenuManager menuManager;
	public Menu menuMoreGames;
	public Button buttonRestorePurchases;
	public int selectedWorld = 0;
	public Text labelWorldName;
	public Text labelPercent;
	public Text labelPoint;
	public World initialWorld;

	public override void Start () {
		base.Start();
		this.gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
		this.UpdateUI();
		this.buttonRestorePurchases.gameObject.SetActive(false);

		// Counts the worlds before initialWorld, so with worlds A, B, C and initialWorld B the
		// index stops at 1.
		foreach(World world in gameLogic.worlds)
		{
			if(world == initialWorld)break;

			this.selectedWorld++;
		}

		// Not found means the loop ran to the end, so the first world is used.
		if(this.selectedWorld >= gameLogic.worlds.Length)
		{
			this.selectedWorld = 0;
		}

		// Previews the scene only; the labels are filled by PreviewWorld when the menu opens.
		gameLogic.PreviewWorld(this.selectedWorld);
	}

	public void PreviewWorld()
	{
		gameLogic.PreviewWorld(this.selectedWorld);

		// Shown one-based, so index 0 reads WORLD 1.
		labelWorldName.text = "WORLD " + (this.selectedWorld + 1);
		labelPercent.text = string.Empty + GameEngineSingleton<GameEngineStorage>.Instance.plist.getInt("PercentWorld" + gameLogic.worlds[this.selectedWorld].key,0) + " %";
		labelPoint.text = string.Empty + GameEngineSingleton<GameEngineStorage>.Instance.plist.getInt("PointsWorld" + gameLogic.worlds[this.selectedWorld].key,0) + "/" + gameLogic.worlds[this.selectedWorld].cubesToCollect;
	}

	public override void OnMenuOpen()
	{
		base.OnMenuOpen();

		this.PreviewWorld();
	}
	
	public override void OnMenuClose ()
	{
		base.OnMenuClose ();
	}
	
	public void OnNextWorld()
	{
		this.selectedWorld++;
		if(this.selectedWorld == gameLogic.worlds.Length)
		{
			this.selectedWorld = 0;
		}
		this.PreviewWorld();
	}
	
	public void OnPrevWorld()
	{
		this.selectedWorld--;
		// Wraps to the last world, so stepping back from index 0 with three worlds selects index
		// 2.
		if(this.selectedWorld < 0)
		{
			this.selectedWorld = gameLogic.worlds.Length -1;
		}
		this.PreviewWorld();
	}
	
	private void UpdateUI()
	{
		// All three icons are hidden first, so exactly one shows for levels 0, 1 or 2 and none
		// shows for any other level.
		this.imageQualityLow.gameObject.active = false;
		this.imageQualityMedium.gameObject.active = false;
		this.imageQualityHigh.gameObject.active = false;
		int quality = GameEngineSingleton<GameEngineQuality>.Instance.GetQualityLevel();
		if(quality == 0)
		{
			this.imageQualityLow.gameObject.active = true;
		}
		if(quality == 1)
		{
			this.imageQualityMedium.gameObject.active = true;
		}
		if(quality == 2)
		{
			this.imageQualityHigh.gameObject.active = true;
		}
		
		this.imageAudioOn.gameObject.active = false;
		this.imageAudioOff.gameObject.active = false;
		
		if(GameEngineSingleton<GameEngineAudio>.Instance.muteAllAudio)
		{
			this.imageAudioOff.gameObject.active = true;
		}
		else
		{
			this.imageAudioOn.gameObject.active = true;
		}
	}
	
	public void OnQualityClicked()
	{
		GameEngineSingleton<GameEngineQuality>.Instance.NextQualityLevel();
		this.UpdateUI();
	}
	
	public void OnGamesClicked()
	{
		GameEngineSingleton<GameEngineAdsRevmob>.Instance.OpenButtonLink();
		this.menuManager.PushMenu(this.menuMoreGames);
	}
	
	public void OnAudioClicked()
	{
		GameEngineSingleton<GameEngineAudio>.Instance.muteAllAudio = !GameEngineSingleton<GameEngineAudio>.Instance.muteAllAudio;
		this.UpdateUI();
	}
	
	public void OnScoreClicked()
	{
		GameEngineSingleton<GameEngineAudio>.Instance.Click();
		GameEngineSingleton<GameEngineGameCenter>.Instance.ShowAchievements();
	}

	public void OnRestorePurchasesClicked()
	{
		GameEngineSingleton<GameEngineAudio>.Instance.Click();
		GameEngineSingleton<GameEngineInAppPurchase>.Instance.RestorePurchases();
	}
}
