using UnityEngine;

/// <summary>
/// A screen of the menu stack: hidden until GameEngineMenuManager opens it.
/// </summary>
public class Menu : MonoBehaviour
{
	private bool open = false;

	public virtual void Start()
	{
		gameObject.SetActive(this.open);
	}

	public virtual void Update()
	{
	}

	public virtual void OnMenuOpen()
	{
		this.open = true;
		gameObject.SetActive(true);
	}

	public virtual void OnMenuClose()
	{
		this.open = false;
		gameObject.SetActive(false);
	}
}
