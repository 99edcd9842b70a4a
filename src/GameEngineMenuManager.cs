using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A stack of menus: only the top one is open. Start opens initialMenu.
/// </summary>
public class GameEngineMenuManager : MonoBehaviour
{
	public Menu initialMenu;
	private List<Menu> menus = new List<Menu>();

	public virtual void Start()
	{
		this.PushMenu(this.initialMenu);
	}

	public void PushMenu(Menu menu)
	{
		if (this.menus.Count > 0)
		{
			this.menus[this.menus.Count - 1].OnMenuClose();
		}
		this.menus.Add(menu);
		menu.OnMenuOpen();
	}

	public void PopMenu()
	{
		this.menus[this.menus.Count - 1].OnMenuClose();
		this.menus.RemoveAt(this.menus.Count - 1);
		if (this.menus.Count > 0)
		{
			this.menus[this.menus.Count - 1].OnMenuOpen();
		}
	}
}
