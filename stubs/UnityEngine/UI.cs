// Stand-in for the Unity engine's UI (UnityEngine.UI): labels, images and buttons; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = string.Empty;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Button : MonoBehaviour
	{
		public class ButtonClickedEvent
		{
			List<Action> listeners = new List<Action>();

			public void AddListener(Action call)
			{
				this.listeners.Add(call);
			}

			public void Invoke()
			{
				foreach (Action call in this.listeners)
				{
					call();
				}
			}
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
}
