using System;
using UnityEngine;

/// <summary>
/// Joins the menus, the character and the worlds: starts the run from the main menu, hands the
/// input to the character, measures the way run and opens the game-over menu after the end.
/// </summary>
public class GameLogic : MonoBehaviour
{
	public Character character;
	public World[] worlds;
	public World activeWorld;
	public MenuManager menuManager;
	public MenuMain menuMain;
	public MenuGameOver menuGameOver;

	[HideInInspector]
	public Vector3 lastCubePosition;
	[HideInInspector]
	public int pointsCollected;
	[HideInInspector]
	public int distanceRun;

	private EndDoor endDoor;
	private bool running = false;
	private bool ended = false;

	public static GameLogic Instance()
	{
		return GameObject.Find("GameLogic").GetComponent<GameLogic>();
	}

	void Start()
	{
		// The last selected character, else the first node's.
		string selectedName = GameEngineSingleton<GameEngineStorage>.Instance.plist.getString("LastSelectedCharacter", null);
		CharacterNode selected = null;
		foreach (Transform nodeTransform in this.menuGameOver.characterNodes)
		{
			CharacterNode node = nodeTransform.GetComponent<CharacterNode>();
			if (node != null && (selected == null || node.characterName == selectedName))
			{
				selected = node;
			}
		}
		this.character.SetAnimatedCharacter(selected.animatedCharacterPrefab);
	}

	void Update()
	{
		bool pressed = Input.GetButtonDown("Jump") || Input.GetButtonDown("Fire1");
		if (this.running)
		{
			if (!this.ended)
			{
				float axis = Input.GetAxis("Horizontal");
				this.character.speedH = axis > 0 ? 1 : axis < 0 ? -1 : 0;
				if (pressed)
				{
					this.character.Jump();
				}
				float spawnZ = this.activeWorld.spawnPosition.position.z;
				float way = (this.character.transform.position.z - spawnZ) / (this.endDoor.transform.position.z - spawnZ);
				this.distanceRun = Math.Max(0, Math.Min(100, (int)(way * 100)));
			}
			else if (this.character.timeSinceEndGame > 1)
			{
				this.running = false;
				this.menuManager.PushMenu(this.menuGameOver);
			}
		}
		else if (pressed && this.menuMain.gameObject.activeSelf)
		{
			this.menuManager.PopMenu();
			this.running = true;
			this.character.Run(1);
		}
		else if (pressed && this.menuGameOver.gameObject.activeSelf)
		{
			// The main menu previews, and so resets, the world when it opens.
			this.menuManager.PopMenu();
			this.menuManager.PushMenu(this.menuMain);
		}
	}

	/// <summary>
	/// Shows world index alone, clears the run and resets the character and the world's obstacles.
	/// </summary>
	public void PreviewWorld(int index)
	{
		this.activeWorld = this.worlds[index];
		foreach (World world in this.worlds)
		{
			world.gameObject.SetActive(world == this.activeWorld);
		}
		this.endDoor = (FindObjectsOfType(typeof(EndDoor)) as EndDoor[])[0];
		this.running = false;
		this.ended = false;
		this.pointsCollected = 0;
		this.distanceRun = 0;
		this.lastCubePosition = Vector3.zero;
		this.character.Reset();
	}

	public void OnDie()
	{
		this.ended = true;
	}

	public void OnFinish()
	{
		this.ended = true;
		this.distanceRun = 100;
	}
}
