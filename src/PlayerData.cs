/*
 * Holds the saved player record and reads and writes it as playerData.json under
 * Application.persistentDataPath through DataStorage. Load creates the file with defaults when it
 * is missing and then reads it back, so callers always get a record parsed from disk. Achievements
 * live in memory as a dictionary keyed by id and are converted to and from the serializable
 * AchievementData list on each load and save.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using System.IO;


[Serializable]
public class PlayerData
{	
	public string language;
	public int countPlays, puzzleBeats, dataFileVersion, theme, gameMode;
	public int moves, bestNormal, bestHard, bestHardest, bestInsane, bestMirrorNormal, bestMirrorHard;
	public double time, bestSpeedrunNormal, bestSpeedrunHard, bestSpeedrunHardest, bestSpeedrunInsane;
	public bool removeAds, playedTutorial, musicON, createdDataFile;
	public AchievementData achievementData;

	/// <summary>
	/// Rebuilt from achievementData on every load; Save copies it back into achievementData first,
	/// so the dictionary overwrites the list.
	/// </summary>
	public Dictionary<int , AchievementItem> dicAchievements;

	public static void Save(PlayerData data)
	{
		SaveDictionarys(data); // convert the dictionary to list
		string path = Application.persistentDataPath + "/playerData.json";
		DataStorage.SaveToFile(data, path);
	}

	public static PlayerData Load()
	{
		PlayerData playerData;
		string path = Application.persistentDataPath + "/playerData.json";

		if (!File.Exists (path))
		{
			CreateData();
			Debug.Log("Created file " + path);

			// The freshly written defaults are read back the same way as an existing file.
			playerData = DataStorage.LoadFromFile<PlayerData>(path);

			LoadDictionarys(playerData); // convert the list to dictionary
		}else{
			
			playerData = DataStorage.LoadFromFile<PlayerData>(path);

			LoadDictionarys(playerData); // convert the list to dictionary
		}

		return playerData;
	}

	private static void CreateData()
	{
		PlayerData data = new PlayerData();
		data.countPlays = 0;
		data.puzzleBeats = 0;
		data.dataFileVersion = 1;
		// The integer overload of Random.Range excludes its maximum, so the first theme is 0 or 1.
		data.theme = UnityEngine.Random.Range(0, 2);
		data.gameMode = 0;
		data.moves = 0;
		// Large starting values, so that the first win's smaller result replaces them in
		// SaveResults.
		data.bestNormal = 999;
		data.bestHard = 999;
		data.bestHardest = 999;
		data.bestInsane = 999;
		data.bestMirrorNormal = 999;
		data.bestMirrorHard = 999;
		data.bestSpeedrunNormal = 999999f;
		data.bestSpeedrunHard = 999999f;
		data.bestSpeedrunHardest = 999999f;
		data.bestSpeedrunInsane = 999999f;
		data.removeAds = false;
		data.playedTutorial = false;
		data.musicON = true;
		data.createdDataFile = true;

		// The starting achievement list comes from the bundled streaming-assets file.
		data.achievementData = DataStorage.LoadFileFromStreamAssetsPath<AchievementData>(Application.streamingAssetsPath + "/achievementsData.json");

		LoadDictionarys(data); // convert the list to dictionary

		Save(data); //create the file
	}

	static private void LoadDictionarys(PlayerData playerData)
	{
		playerData.dicAchievements = AchievementData.ConvertToDictionary(playerData.achievementData); 

	}

	static private void SaveDictionarys(PlayerData playerData)
	{
		playerData.achievementData = AchievementData.ConvertToList(playerData.dicAchievements); 

	}
	
}
