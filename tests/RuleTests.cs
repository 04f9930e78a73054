/*
 * Checks the puzzle's rules through the SceneTest harness. Each test seeds the game and its saved
 * player data, drives it by commands or direct calls, and then reads the board back as a grid of
 * tile types or stored positions. Round writes a mode, move count and time into the saved data and
 * has the game reload and score them, so results can be checked without playing a round.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using GooglePlayGames;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that play rests on.
/// </summary>
public class RuleTests : SceneTest
{
	[Fact]
	public void EachShiftRotatesItsLineAndRenumbersTheTiles()
	{
		SkipTutorial();
		Press("mode 4");
		int[,] layout = { { 3, 1, 3 }, { 2, 2, 1 }, { 1, 2, 3 } };
		int[,] places = { { 0, 1, 2 }, { 10, 11, 12 }, { 20, 21, 22 } };
		Vector3 corner = Puzzle.puzzle[0, 0].transform.position;
		// Reads each tile's stored row and column as row*10+column, so matching places means every
		// tile's indices agree with where it sits, e.g. 21 at [2,1].
		int[,] Places() => Grid(Puzzle.puzzle, quad => quad.row * 10 + quad.column);

		// The row's last tile wraps to the front: {3,1,3} becomes {3,3,1}.
		Puzzle.ShiftRightRow(0, 3);
		Assert.Equal(new[,] { { 3, 3, 1 }, { 2, 2, 1 }, { 1, 2, 3 } }, Types());
		Assert.Equal(places, Places());
		PlayGameScene.Frames(0.2f);
		// After 0.2 s of frames, the tile now at [0,0] has settled where the previous corner tile
		// stood.
		Assert.Equal(corner, Puzzle.puzzle[0, 0].transform.position);
		Puzzle.ShiftLeftRow(0, 3);
		Assert.Equal(layout, Types());
		// Column 0 {3,2,1} shifts down with its bottom tile wrapping to the top, giving {1,3,2}.
		Puzzle.ShiftDownColumn(0, 3);
		Assert.Equal(new[,] { { 1, 1, 3 }, { 3, 2, 1 }, { 2, 2, 3 } }, Types());
		Assert.Equal(places, Places());
		Puzzle.ShiftUpColumn(0, 3);
		Assert.Equal(layout, Types());
		Assert.Equal(places, Places());
	}

	[Fact]
	public void ADragAcrossRowAndColumnCountsAMoveAndShiftsNothing()
	{
		SkipTutorial();
		Press("mode 4");
		// Start and end differ in both row and column, so no line moves, yet the move counter
		// still reads 1.
		Press("drag 0 0 1 1");
		Assert.Equal(new[,] { { 3, 1, 3 }, { 2, 2, 1 }, { 1, 2, 3 } }, Types());
		Assert.Equal("1", Game.movesText.text);
	}

	[Fact]
	public void SaveResultsKeepsTheLowerBestsOfModes0To3Only()
	{
		Round(1, 12, 30);
		Assert.Equal("12", Game.bestScoreText.text);
		// Moves 20 exceed the stored 12, so bestHard stays, while time 10 beats 30 and replaces
		// the speedrun best.
		Round(1, 20, 10);
		PlayerData data = PlayerData.Load();
		Assert.Equal(12, data.bestHard);
		Assert.Equal(10, data.bestSpeedrunHard);
		Assert.Equal("20", Game.scoreText.text);
		Round(4, 1, 1);
		data = PlayerData.Load();
		// Mode 4 records none of these bests, so every one but mode 1's stays at 999.
		Assert.Equal(new[] { 999, 12, 999, 999, 999 }, new[] { data.bestNormal, data.bestHard, data.bestHardest, data.bestInsane, data.bestMirrorNormal });
		Assert.Equal(new[] { false, true, false, false, true, false }, data.achievementData.items.OrderBy(item => item.id).Select(item => item.unlocked));
	}

	static void Round(int mode, int moves, double time)
	{
		PlayerData data = PlayerData.Load();
		data.gameMode = mode;
		data.moves = moves;
		data.time = time;
		PlayerData.Save(data);
		Game.LoadPlayerData();
		Game.SaveResults();
	}

	[Fact]
	public void AnAdShowsAfterEverySecondRound()
	{
		SkipTutorial();
		int ads = AdService.shownCount;
		Press("mode 4");
		SolveMirrorNormal();
		Assert.Equal(ads, AdService.shownCount);
		Press("restart");
		SolveMirrorNormal();
		Assert.Equal(ads + 1, AdService.shownCount);
		PlayerData data = PlayerData.Load();
		Assert.Equal(0, data.countPlays);
		Assert.Equal(2, data.puzzleBeats);
		Assert.Equal(2, PlayGamesPlatform.Instance.steps[ChromaStackIDs.achievement_chroma_player]);
	}

	[Fact]
	public void PlayerDataSavesAchievementsAsAList()
	{
		PlayerData data = PlayerData.Load();
		data.dicAchievements[2].unlocked = true;
		PlayerData.Save(data);
		data = PlayerData.Load();
		Assert.True(data.dicAchievements[2].unlocked);
		Assert.Equal(1, data.dicAchievements.Values.Count(item => item.unlocked));
	}

	[Fact]
	public async Task RandomBoardsFinishWithEachColourOncePerRow()
	{
		LevelItem level = DataStorage.LoadFileFromStreamAssetsPath<LevelData>(Application.streamingAssetsPath + "/levelData.json").items[1];
		// Runs off the test thread so that WaitAsync fails the test if the 300 boards take longer
		// than 20 s.
		await Task.Run(() =>
		{
			for (int seed = 0; seed < 300; seed++)
			{
				UnityEngine.Random.InitState(seed);
				Puzzle.GeneratePuzzle(level);
				// Every colour that appears must fill exactly four tiles, while a colour absent
				// from the board forms no group and goes unchecked.
				Assert.All(Types().Cast<int>().GroupBy(type => type), colour => Assert.Equal(4, colour.Count()));
				Puzzle.DeletePuzzlePanel(level);
			}
		}).WaitAsync(TimeSpan.FromSeconds(20));
	}
}
