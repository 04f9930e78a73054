using System.IO;
using UnityEngine;

/// <summary>
/// Reads and writes the game's JSON files through JsonUtility.
/// </summary>
public static class DataStorage
{
	public static void SaveToFile<T>(T data, string path)
	{
		File.WriteAllText(path, JsonUtility.ToJson(data));
	}

	public static T LoadFromFile<T>(string path)
	{
		return JsonUtility.FromJson<T>(File.ReadAllText(path));
	}

	/// <summary>
	/// Streaming assets are plain files on this platform, read like any other.
	/// </summary>
	public static T LoadFileFromStreamAssetsPath<T>(string path)
	{
		return LoadFromFile<T>(path);
	}
}
