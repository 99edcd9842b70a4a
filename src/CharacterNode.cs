/*
 * Drives one entry in a character selection list. UpdateNode shows the name, price and preview,
 * hiding the price for unlocked or free characters and darkening the preview when the stored cube
 * total can't cover the price. OnClick selects an owned character, or spends cubes to unlock and
 * then select it. In both cases it saves the choice and refreshes the game-over menu's cube count.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterNode : MonoBehaviour 
{
	public Text labelName;
	public Text labelCost;
	public Image imageCube;
	public Image imagePreview;

	public string characterName;
	public int price;
	public Sprite spritePreview;
	public GameLogic gameLogic;
	public GameEngineAnimatedCharacter animatedCharacterPrefab;

	public void Awake()
	{
		gameLogic = GameLogic.Instance();
	}

	public void UpdateNode()
	{
		labelName.text = characterName;
		// Concatenating with an empty string turns the integer into text.
		labelCost.text = string.Empty + price;
		imagePreview.sprite = spritePreview;

		if (GameEngineSingleton<GameEngineStorage>.Instance.plist.getBool("CharacterUnlocked_" + characterName, false) ||
			price == 0)
		{
			labelCost.gameObject.SetActive(false);
			imageCube.gameObject.SetActive(false);
			imagePreview.color = Color.white;
		}
		else
		{
			labelCost.gameObject.SetActive(true);
			imageCube.gameObject.SetActive(true);

			if (price > GameEngineSingleton<GameEngineStorage>.Instance.plist.getInt("CubesTotal", 0))
			{
				imagePreview.color = new Color(0.1f, 0.1f, 0.1f);
			}
			else
			{
				imagePreview.color = Color.white;
			}
		}

		// The entry matching the current character's prefab gets the green background and white
		// name; every other entry gets the reverse.
		if (gameLogic.character.characterPrefab == animatedCharacterPrefab)
		{
			GetComponent<Image>().color = new Color(0.61f, 0.69f, 0.27f);
			labelName.color = Color.white;
		}
		else
		{
			GetComponent<Image>().color = Color.white;
			labelName.color = new Color(0.61f, 0.69f, 0.27f);
		}
	}

	public void OnClick()
	{
		GameEngineSingleton<GameEngineAudio>.Instance.Click();

		if (GameEngineSingleton<GameEngineStorage>.Instance.plist.getBool("CharacterUnlocked_" + characterName, false) ||
			price == 0)
		{
			gameLogic.character.SetAnimatedCharacter(animatedCharacterPrefab);

			GameObject.Find("MenuGameOver").GetComponent<MenuGameOver>().UpdateCubes();

			GameEngineSingleton<GameEngineStorage>.Instance.plist.setString("LastSelectedCharacter", characterName);
		}
		else
		{
			// If the total is too small, the click only plays the sound.
			if (price <= GameEngineSingleton<GameEngineStorage>.Instance.plist.getInt("CubesTotal", 0))
			{
				// Deducts the price before unlocking; for example, 50 cubes and a price of 30
				// leave 20.
				GameEngineSingleton<GameEngineStorage>.Instance.plist.addInt("CubesTotal", -price);
				GameEngineSingleton<GameEngineStorage>.Instance.plist.setBool("CharacterUnlocked_" + characterName, true);
				gameLogic.character.SetAnimatedCharacter(animatedCharacterPrefab);

				GameObject.Find("MenuGameOver").GetComponent<MenuGameOver>().UpdateCubes();

				GameEngineSingleton<GameEngineStorage>.Instance.plist.setString("LastSelectedCharacter", characterName);
			}
		}
	}
}
