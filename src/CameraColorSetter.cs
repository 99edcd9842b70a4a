/*
 * Exposes the main camera's background color as a property, logging each write.
 */
using UnityEngine;

public class CameraColorSetter : MonoBehaviour 
{
	public Color color
	{
		get
		{
			return Camera.main.backgroundColor;
		}
		set
		{
			Debug.Log("set color");
			Camera.main.backgroundColor = value;
		}
	}
}
