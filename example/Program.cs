using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the Unity player's part: builds the scene (or, with the argument "jumper", the JumperMan's
/// scene), then runs frames driven by commands read from stdin, one a line:
/// wait N, press NAME, hold NAME N, axis NAME VALUE N, click NAME, screen.
/// </summary>
public static class Program
{
	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Host.Step();
		}
	}

	public static void Main(string[] args)
	{
		bool jumper = args.Length > 0 && args[0] == "jumper";
		if (jumper)
		{
			Scene.BuildJumper();
		}
		else
		{
			Scene.Build();
		}
		Time.captureFramerate = 60;
		Host.Step();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0)
			{
				continue;
			}
			switch (word[0])
			{
			case "wait":
				Frames(int.Parse(word[1]));
				break;
			case "press":
			case "hold":
				Host.SetButton(word[1], true);
				Frames(word[0] == "press" ? 1 : int.Parse(word[2]));
				Host.SetButton(word[1], false);
				break;
			case "axis":
				Host.SetAxis(word[1], float.Parse(word[2]));
				Frames(int.Parse(word[3]));
				Host.SetAxis(word[1], 0);
				break;
			case "click":
				GameObject button = GameObject.Find(word[1]);
				if (button == null)
				{
					Console.WriteLine("no active button " + word[1]);
					break;
				}
				button.GetComponent<Button>().onClick.Invoke();
				break;
			case "screen":
				Screen(jumper);
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
			}
		}
		Host.Quit();
	}

	static void Screen(bool jumper)
	{
		if (jumper)
		{
			Console.WriteLine("JumperMan at " + GameObject.Find("JumperMan").transform.position);
			return;
		}
		foreach (Text label in UnityEngine.Object.FindObjectsOfType(typeof(Text)))
		{
			Console.WriteLine(label.gameObject.name + ": " + label.text);
		}
		foreach (Image image in UnityEngine.Object.FindObjectsOfType(typeof(Image)))
		{
			Console.WriteLine("[" + image.gameObject.name + "]");
		}
	}
}
