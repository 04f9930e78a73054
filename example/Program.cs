// The start: `dotnet run --project example`. Reads one command a line and prints the state after it.
using System;
using System.IO;

static class Program
{
	const string Usage = "commands: play, pause, continue, restart, home, options, modes, mode N (0-5), theme, removeads, "
		+ "leaderboards, achievements, moregames, rate, web, twitter, drag R1 C1 R2 C2, quit";

	static void Main(string[] args)
	{
		// The saved game lives in the user's folder; CHROMASTACK_DATA points it elsewhere.
		string dataPath = Environment.GetEnvironmentVariable("CHROMASTACK_DATA")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ChromaStack");
		PlayGameScene.Start(dataPath, Environment.TickCount);
		Console.WriteLine(Usage);
		PrintState();
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			if (PlayGameScene.Current.Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries))) PrintState();
			else Console.WriteLine(Usage);
		}
	}

	static void PrintState()
	{
		PlayGameScene scene = PlayGameScene.Current;
		GameController game = scene.controller;
		Console.WriteLine($"state: {game.getCurrentStateMachine()}  moves: {game.movesText.text}  time: {game.playTimeText.text}");
		if (game.finishPanel.activeInHierarchy) Console.WriteLine($"score: {game.scoreText.text}  best: {game.bestScoreText.text}");
		if (game.puzzlePanel.activeInHierarchy && scene.puzzle.puzzle != null) scene.puzzle.PrintPuzzle(game.level);
	}
}
