using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Keeps the game's stored values in plist, a key/value list written to a plain file in
/// Application.persistentDataPath on each change and read back when the storage starts.
/// </summary>
public class GameEngineStorage : MonoBehaviour
{
	public PList plist;

	void Awake()
	{
		this.plist = new PList(Path.Combine(Application.persistentDataPath, "storage.plist"));
	}

	/// <summary>
	/// One line a value: key, tab, value.
	/// </summary>
	public class PList
	{
		private string path;
		private Dictionary<string, string> values = new Dictionary<string, string>();

		public PList(string path)
		{
			this.path = path;
			if (File.Exists(path))
			{
				foreach (string line in File.ReadAllLines(path))
				{
					string[] pair = line.Split('\t');
					this.values[pair[0]] = pair[1];
				}
			}
		}

		public string getString(string key, string defaultValue)
		{
			string value;
			return this.values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public int getInt(string key, int defaultValue)
		{
			return int.Parse(this.getString(key, defaultValue.ToString()));
		}

		public bool getBool(string key, bool defaultValue)
		{
			return bool.Parse(this.getString(key, defaultValue.ToString()));
		}

		public void setString(string key, string value)
		{
			this.values[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in this.values)
			{
				lines.Add(pair.Key + "\t" + pair.Value);
			}
			File.WriteAllLines(this.path, lines);
		}

		public void setInt(string key, int value)
		{
			this.setString(key, value.ToString());
		}

		public void setBool(string key, bool value)
		{
			this.setString(key, value.ToString());
		}

		public void addInt(string key, int value)
		{
			this.setInt(key, this.getInt(key, 0) + value);
		}
	}
}
