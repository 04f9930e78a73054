using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static StateMachineBehaviour;

/// <summary>
/// One test for each thing a player can do, run from the start as a player would.
/// </summary>
public class JobTests : SceneTest
{
	[Fact]
	public void StartsAtHomeWithNewPlayerData()
	{
		Assert.Equal(StateMachine.HOME, State);
		Assert.True(Game.homePanel.activeSelf);
		Assert.False(Game.finishPanel.activeSelf);
		// Sign-in answers only on a later frame, so the player counts as authenticated only after
		// these frames have run.
		PlayGameScene.Frames(0.1f);
		Assert.True(PlayGamesPlatform.Instance.IsAuthenticated());
		// The title's first letter takes the same colour that ColorManager gives a RED tile.
		Assert.StartsWith("<color=#B71C1CFF>C</color>", Game.titleChromaText.text);
		PlayerData data = PlayerData.Load();
		Assert.True(File.Exists(Path.Combine(dataPath, "playerData.json")));
		Assert.False(data.playedTutorial);
		Assert.Equal(999, data.bestNormal);
		// A new save holds one achievement per game mode, with ids 0 to 5.
		Assert.Equal(Enumerable.Range(0, 6), data.dicAchievements.Keys.OrderBy(id => id));
		Assert.True(Game.removeAds.activeSelf);
	}

	[Fact]
	public void TutorialTakesOnlyItsTwoDragsThenStartsAGame()
	{
		Press("play");
		Assert.Equal(StateMachine.TUTORIAL, State);
		Assert.True(Game.firstMove.activeSelf);
		int[,] layout = { { 1, 2, 3 }, { 1, 3, 3 }, { 2, 2, 1 } };
		Assert.Equal(layout, Types());
		// None of these three drags is the move the tutorial asks for, so the board must come out
		// unchanged.
		Press("drag 2 0 2 1");
		Press("drag 0 0 2 0");
		Press("drag 2 1 0 1");
		Assert.Equal(layout, Types());
		Press("drag 0 1 2 1");
		Assert.True(Game.secondMove.activeSelf);
		// The second step ignores this drag, so the board shows only the first move: column 1 now
		// reads 2, 2, 3 from top to bottom instead of 2, 3, 2.
		Press("drag 2 1 2 0");
		Assert.Equal(new[,] { { 1, 2, 3 }, { 1, 2, 3 }, { 2, 3, 1 } }, Types());
		// The expected second move shifts row 2 from 2, 3, 1 to 1, 2, 3, so every row reads 1, 2,
		// 3 and the stack is complete.
		Press("drag 2 0 2 1");
		Assert.Contains("Stack", Game.puzzleAnimator.firedTriggers);
		Assert.True(PlayerData.Load().playedTutorial);
		// The game starts only after the tutorial's end has played out over these frames, and it
		// must not start on the solved board.
		PlayGameScene.Frames(0.5f);
		Assert.Equal(StateMachine.PLAY, State);
		Assert.NotEqual(new[,] { { 1, 2, 3 }, { 1, 2, 3 }, { 1, 2, 3 } }, Types());
	}

	[Fact]
	public void PlayShiftsARowAndCountsMovesAndTime()
	{
		SkipTutorial();
		Press("play");
		Assert.Equal(StateMachine.PLAY, State);
		Assert.Equal(3, Puzzle.puzzle.GetLength(0));
		GameObject moved = Puzzle.puzzle[1, 2];
		Press("drag 1 2 1 0");
		// The drag covers two columns but the tile moves only one cell left, from column 2 to
		// column 1; the middle cell of the 3x3 board sits at the origin.
		Assert.Same(moved, Puzzle.puzzle[1, 1]);
		Assert.Equal(new Vector3(0, 0), moved.transform.position);
		Assert.Equal("1", Game.movesText.text);
		Assert.Equal("00:01", Game.playTimeText.text);
		Quad quad = moved.GetComponent<Quad>();
		Assert.Equal(((int)quad.type).ToString(), quad.typeText.text);
	}

	[Fact]
	public void WinningRecordsAndReportsTheRound()
	{
		SkipTutorial();
		Press("mode 4");
		SolveMirrorNormal();
		Assert.Equal(StateMachine.RESULTS, State);
		Assert.True(Game.finishPanel.activeSelf);
		Assert.Equal("3", Game.scoreText.text);
		Assert.Contains("Stack", Game.puzzleAnimator.firedTriggers);
		PlayerData data = PlayerData.Load();
		Assert.Equal(1, data.puzzleBeats);
		Assert.Equal(1, data.countPlays);
		Assert.True(data.dicAchievements[4].unlocked);
		Assert.Equal(100, PlayGamesPlatform.Instance.progress[ChromaStackIDs.achievement_normal_mirror_mode]);
		Assert.Equal(1, PlayGamesPlatform.Instance.steps[ChromaStackIDs.achievement_chroma_master]);
		Assert.Equal(4, PlayGamesPlatform.Instance.scores.Count);
	}

	[Fact]
	public void ChoosingAModeSavesItAndLoadsItsPuzzle()
	{
		SkipTutorial();
		Press("modes");
		Assert.Equal(StateMachine.GAME_MODE, State);
		Assert.True(Game.gameModePanel.activeSelf);
		Press("mode 5");
		Assert.Equal(5, PlayerData.Load().gameMode);
		Assert.Equal(StateMachine.PLAY, State);
		Assert.Equal(new[,] { { 1, 2, 4, 4 }, { 1, 1, 3, 3 }, { 4, 2, 2, 4 }, { 2, 3, 3, 1 } }, Types());
	}

	[Fact]
	public void PauseHidesTheBoardAndContinueResumes()
	{
		Press("play");
		Press("drag 0 1 2 1");
		Press("pause");
		Press("continue");
		Assert.Equal(StateMachine.TUTORIAL, State);
		// The first move was made before the pause, yet continuing the tutorial returns it to its
		// first step.
		Assert.True(Game.firstMove.activeSelf);
		Assert.False(Game.secondMove.activeSelf);

		SkipTutorial();
		Press("restart");
		Press("pause");
		Assert.Equal(StateMachine.PAUSED, State);
		Assert.False(Puzzle.puzzle[0, 0].activeInHierarchy);
		int[,] board = Types();
		string time = Game.playTimeText.text;
		Press("drag 0 0 0 1");
		// While paused, a drag leaves the board as it was and the play clock does not advance.
		Assert.Equal(board, Types());
		Assert.Equal(time, Game.playTimeText.text);
		Press("continue");
		Assert.Equal(StateMachine.PLAY, State);
		Assert.True(Puzzle.puzzle[0, 0].activeInHierarchy);
	}

	[Fact]
	public void RestartBuildsANewBoard()
	{
		SkipTutorial();
		Press("play");
		GameObject old = Puzzle.puzzle[0, 0];
		Press("drag 0 0 0 1");
		Press("restart");
		Assert.Equal(StateMachine.PLAY, State);
		// Restart destroys the old tiles, so they drop out of the scene instead of being reused.
		Assert.False(old.activeInHierarchy);
		Assert.DoesNotContain(old, Puzzle.puzzle.Cast<GameObject>());
		Assert.Equal("0", Game.movesText.text);
	}

	[Fact]
	public void HomeAndOptionsSwitchPanels()
	{
		Press("options");
		Assert.Equal(StateMachine.OPTIONS, State);
		Assert.True(Game.optionsPanel.activeSelf);
		Press("play");
		Press("home");
		Assert.Equal(StateMachine.HOME, State);
		Assert.False(Game.optionsPanel.activeSelf);
		Assert.False(Game.gamePlayPanel.activeSelf);
		Assert.True(Game.homePanel.activeSelf);
	}

	[Fact]
	public void ChangingThemeSavesItAndRecolours()
	{
		int theme = PlayerData.Load().theme;
		PlayGameScene before = Scene;
		Press("theme");
		Assert.Equal(1 - theme, PlayerData.Load().theme);
		// Changing the theme reloads the scene, which replaces the scene object; starting from
		// theme 0, the background becomes 255 on every channel and the title 0.
		Assert.NotSame(before, Scene);
		byte background = theme == 0 ? (byte)255 : (byte)0;
		Assert.Equal(new Color32(background, background, background, 255), Scene.background.color);
		Assert.Equal(new Color32((byte)(255 - background), (byte)(255 - background), (byte)(255 - background), 255), Game.titleChromaText.color);
	}

	[Fact]
	public void RemoveAdsIsUnpaidUntilThePurchaseIsHeld()
	{
		SkipTutorial();
		Assert.Contains("refused", Output("removeads"));
		Press("mode 4");
		SolveMirrorNormal();
		Assert.False(PlayerData.Load().removeAds);
		Assert.True(Game.removeAds.activeSelf);

		BillingService.SetPurchasedForTest("remove_ads", true);
		// The purchase is picked up within a few frames without any command, and the button for it
		// is hidden.
		PlayGameScene.Frames(0.1f);
		Assert.True(PlayerData.Load().removeAds);
		Assert.False(Game.removeAds.activeSelf);
		int ads = AdService.shownCount;
		Press("restart");
		SolveMirrorNormal();
		// Once the purchase is held, winning again shows no ad.
		Assert.Equal(ads, AdService.shownCount);
		Press("theme");
		// The reloaded scene keeps the button hidden, since the purchase was saved in the player
		// data.
		Assert.False(Game.removeAds.activeSelf);
	}

	[Fact]
	public void LeaderboardsAndAchievementsShowWhatWasReported()
	{
		SkipTutorial();
		Press("mode 4");
		SolveMirrorNormal();
		string shown = Output("leaderboards", "achievements");
		Assert.Contains(ChromaStackIDs.leaderboard_normal + ": 999", shown);
		Assert.Contains(ChromaStackIDs.achievement_normal_mirror_mode + ": 100%", shown);
		// Signed out, each screen waits for sign-in before it shows.
		PlayGamesPlatform.Instance.SignOut();
		Assert.Equal(shown, Output("leaderboards", "achievements"));
	}

	[Fact]
	public void LinksOpenTheirAddresses()
	{
		string opened = Output("moregames", "rate", "web", "twitter");
		Assert.Contains("OpenURL: https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID", opened);
		Assert.Contains("OpenURL: market://details?id=com.jalralor.chromastack", opened);
		Assert.Contains("OpenURL: http://www.studio-site.example/", opened);
		Assert.Contains("OpenURL: https://twitter.com/example_studio", opened);
	}
}
