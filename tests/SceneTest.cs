using System;
using System.IO;
using GooglePlayGames;
using UnityEngine;
using Xunit;

// The engine stand-in holds one scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as example/ does, seeded, with its saved data in a new folder.
/// </summary>
public abstract class SceneTest : IDisposable
{
	protected readonly string dataPath = Directory.CreateTempSubdirectory("chromastack").FullName;

	protected SceneTest()
	{
		BillingService.SetPurchasedForTest("remove_ads", false);
		PlayGamesPlatform.Instance.scores.Clear();
		PlayGamesPlatform.Instance.progress.Clear();
		PlayGamesPlatform.Instance.steps.Clear();
		PlayGamesPlatform.Instance.SignOut();
		PlayGameScene.Start(dataPath, 1);
	}

	protected static PlayGameScene Scene => PlayGameScene.Current;
	protected static GameController Game => Scene.controller;
	protected static PuzzleBehavior Puzzle => Scene.puzzle;
	protected static StateMachineBehaviour.StateMachine State => Game.getCurrentStateMachine();

	protected static void Press(string command) => Assert.True(Scene.Command(command.Split(' ')));

	protected static int[,] Types() => Grid(Puzzle.puzzle, quad => (int)quad.type);

	protected static int[,] Grid(GameObject[,] tiles, Func<Quad, int> read)
	{
		var grid = new int[tiles.GetLength(0), tiles.GetLength(1)];
		for (int i = 0; i < tiles.GetLength(0); i++)
			for (int j = 0; j < tiles.GetLength(1); j++) grid[i, j] = read(tiles[i, j].GetComponent<Quad>());
		return grid;
	}

	/// <summary>
	/// Saves the tutorial as played, and has the game read it, so that Play starts a round in the
	/// saved mode.
	/// </summary>
	protected static void SkipTutorial()
	{
		PlayerData data = PlayerData.Load();
		data.playedTutorial = true;
		PlayerData.Save(data);
		Game.LoadPlayerData();
	}

	/// <summary>
	/// Mode 4's layout is solved by these three drags.
	/// </summary>
	protected static void SolveMirrorNormal()
	{
		Press("drag 1 0 1 2");
		Press("drag 2 2 0 2");
		Press("drag 0 2 0 0");
	}

	/// <summary>
	/// What the commands print: the stand-ins' screens and links.
	/// </summary>
	protected static string Output(params string[] commands)
	{
		var output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try { foreach (string command in commands) Press(command); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	public void Dispose() => Directory.Delete(dataPath, true);
}
