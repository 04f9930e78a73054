/*
 * Runs one game scene as a state machine that Update drives once per frame. GameStateMachine acts
 * on currentState, and many states move on through SwitchState, so a chain such as LOADING,
 * PRE_START, START, PLAY advances one step per frame or after a coroutine delay. The UI handlers
 * (Play, GameMode, Restart, Pause, Continue, Home, Options) only toggle panels and pick the next
 * state, and the next Update does the work. In TUTORIAL and PLAY, pressing one tile and dragging
 * onto another tile in the same row or column shifts that line through PuzzleBehavior. When
 * PuzzleBehavior reports a solved stack, coroutines guarded by isRunning play the stack animation
 * and move on, while PlayerData is loaded and saved around these steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static StateMachineBehaviour;
using UnityEngine.UI;
using System;


public class GameController : MonoBehaviour {

	/// <summary>
	/// lastState holds the state before the latest SwitchState call, and Continue reads it to
	/// return to TUTORIAL rather than PLAY after a pause.
	/// </summary>
	public StateMachine currentState,lastState;
	/// <summary>
	/// Start overwrites these five with the first matching object found in the scene, so their
	/// inspector values are not used.
	/// </summary>
	public PuzzleBehavior puzzle;
	public SocialPlatforms socialPlatforms;
	public AchievementBehaviour achievement;
	public AdsController ads;
	public ChromaStackStore store;

	public GameObject finishPanel, puzzlePanel, chromaPanel, pausePanel, infoPanel, optionsPanel, gameModePanel, homePanel, gamePlayPanel, infoDownPanel, loadingPanel, homeDownOptions, removeAds;
	public GameObject homeButton,pauseButton,homeOptionsButton, optionsButton;
	/// <summary>
	/// firstMove and secondMove are the tutorial hints: the downward column drag hides firstMove
	/// and shows secondMove, and the rightward row drag then hides secondMove.
	/// </summary>
	public GameObject firstMove,secondMove, homeInfo;
	public Text movesText,playTimeText , bestScoreText, scoreText, titleChromaText;
	public Animator puzzleAnimator;

	/// <summary>
	/// Loaded in PRE_START from the streaming-assets level list, and its row and column counts size
	/// every shift call.
	/// </summary>
	public LevelItem level;

	/// <summary>
	/// hitOne is the tile under the press and hitTwo is the tile the drag reached, and both are
	/// read through their Quad component.
	/// </summary>
	private GameObject hitTwo,hitOne;
	/// <summary>
	/// Set while a Wait coroutine runs, so that a state polled every frame starts its coroutine
	/// only once.
	/// </summary>
	private bool isRunning;
	/// <summary>
	/// In-memory player record: moves and time change every frame but reach disk only through the
	/// Save calls here, and PRE_START reloads it from disk.
	/// </summary>
	private PlayerData playerData;
	/// <summary>
	/// Cleared only when a drag reaches a different tile or in PRE_START, so releasing over the
	/// first tile keeps it selected for the next press.
	/// </summary>
	bool isFirstTileHeld;

	void Start ()
    {
		// HOME does nothing in GameStateMachine, so the scene idles until Play or a mode button
		// moves it to LOADING.
		currentState = StateMachine.HOME;
		lastState = StateMachine.NULL;
		puzzle = FindObjectOfType<PuzzleBehavior>();
		socialPlatforms = FindObjectOfType<SocialPlatforms>();
		achievement = FindObjectOfType<AchievementBehaviour>();
		ads = FindObjectOfType<AdsController>();
		store = FindObjectOfType<ChromaStackStore>();

		socialPlatforms.Authenticate();

		finishPanel.SetActive(false);
		pausePanel.SetActive(false);
		optionsPanel.SetActive(false);
		gameModePanel.SetActive(false);

		homeButton.SetActive(false);

		homeOptionsButton.SetActive(false);

		gamePlayPanel.SetActive(false);

		loadingPanel.SetActive(false);
		homePanel.SetActive(true);

		firstMove.SetActive(false);
		secondMove.SetActive(false);
		EditChromaTextColor(titleChromaText);

		// Load writes a default save file on first launch, and the remove-ads button is hidden
		// when the purchase was already recorded.
		playerData = PlayerData.Load();
		if (playerData.removeAds)
		{
			removeAds.SetActive(false);
		}
	}
		

	void Update ()
	{
		// The state machine runs before the moves text refreshes, so a move made this frame shows
		// at once.
		GameStateMachine();
		movesText.text = playerData.moves.ToString();

		if (getCurrentStateMachine() == StateMachine.PLAY)
		{
			// Time grows only in PLAY, so pauses, the tutorial and the win delay (which switches
			// to PAUSED) are not counted.
			playerData.time += Time.deltaTime;
			// The cast applies before the division, e.g. 125.7 s becomes 125, which gives 2
			// minutes and 5 seconds, shown as 02:05.
			playTimeText.text = string.Format("{0:00}:{1:00}",(int)playerData.time / 60,(int) playerData.time % 60);
		}
	}

	/// <summary>
	/// Only records the new state, and its work happens on the next GameStateMachine call; two
	/// calls in one frame leave lastState as the middle state.
	/// </summary>
	public void SwitchState(StateMachine nextState){
		lastState = currentState;
		currentState = nextState;
	}

	public StateMachine getCurrentStateMachine()
	{
		return currentState;
	}

	public StateMachine getLastStateMachine()
	{
		return lastState;
	}

	/// <summary>
	/// States that switch here (RESTART, LOADING, PRE_START, WIN) last one frame each, so Restart
	/// passes RESTART, LOADING and PRE_START over three frames before START's delay.
	/// </summary>
	void GameStateMachine(){

		switch (currentState) {
		case StateMachine.HOME:
			break;

		case StateMachine.TUTORIAL:
			
			// TUTORIAL is entered from PRE_START without START, whose coroutine would otherwise
			// hide the loading panel.
			loadingPanel.SetActive(false);
				
				
				

				// WaitWinTutorial switches to PAUSED before its first yield, so this check and the
				// input below stop from the next frame.
				if(puzzle.CheckChromaStack(level)){
					
					Debug.Log("TUTORIAL COMPLETED");
			
					if(!isRunning){
						StartCoroutine ("WaitWinTutorial");
					}
				}

				// A press is resolved with a zero-length 2D raycast at the pointer's world
				// position, which picks the collider under it.
				if (!isFirstTileHeld)
				{
					if (Input.GetMouseButtonDown(0))
					{
						RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
						if(hit.collider!=null){
							hitOne = hit.collider.gameObject;
							isFirstTileHeld = true;
							Debug.Log("First click! Id: "+hitOne.GetComponent<Quad>().id+" Row: "+hitOne.GetComponent<Quad>().row+" Column: "+hitOne.GetComponent<Quad>().column);
						}
					}
				}
				else if (isFirstTileHeld && Input.GetMouseButton (0))
				{
					RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
				
					// Frames where the drag is still on the first tile or between tiles are
					// ignored, and the first tile stays held.
					if (hit.collider != null && hitOne != hit.collider.gameObject)
					{
						hitTwo = hit.collider.gameObject;
							Debug.Log("Second click! Id: "+hitTwo.GetComponent<Quad>().id+" Row: "+hitTwo.GetComponent<Quad>().row+" Column: "+hitTwo.GetComponent<Quad>().column);
						puzzle.PrintPuzzle(level);

						// The tutorial accepts two drags only: downward in column 1 while
						// secondMove is hidden, then rightward in row 2 once firstMove is hidden.
						// Any other drag is consumed without a shift.
						if(hitTwo.GetComponent<Quad>().row == hitOne.GetComponent<Quad>().row && hitTwo.GetComponent<Quad>().row == 2 && !firstMove.activeInHierarchy){

							if(hitTwo.GetComponent<Quad>().column < hitOne.GetComponent<Quad>().column)
							{
							}
							else
							{
								secondMove.SetActive(false);
								// ShiftRightRow takes the row index and the row length from the
								// level.
								puzzle.ShiftRightRow(hitTwo.GetComponent<Quad>().row, level.numberOfColumns);
								Debug.Log("DIREITA");
								playerData.moves += 1;
							}
						}else if(hitTwo.GetComponent<Quad>().column == hitOne.GetComponent<Quad>().column && hitTwo.GetComponent<Quad>().column == 1 && !secondMove.activeInHierarchy){

							if(hitTwo.transform.GetComponent<Quad>().row < hitOne.GetComponent<Quad>().row)
							{
							}
							else
							{	
								firstMove.SetActive(false);
								puzzle.ShiftDownColumn(hitTwo.GetComponent<Quad>().column, level.numberOfRows);
								Debug.Log("BAIXO");
								playerData.moves++;
								secondMove.SetActive(true);
							}
						}
						
						puzzle.PrintPuzzle(level);
						// Cleared for every drag that reached a second tile, whether it was
						// accepted or not.
						isFirstTileHeld = false;
					}
				}

				
			break;

		case StateMachine.PRE_START:
			
			// Reloads the save so that gameMode and playedTutorial written elsewhere take effect,
			// then zeroes the round counters.
			playerData = PlayerData.Load();

			playerData.moves = 0;
			playerData.time = 0;
			isFirstTileHeld = false;
			if (!playerData.playedTutorial)
			{
				// Until the tutorial is finished, item 0 of the level list is always built as the
				// tutorial, whatever gameMode holds.
				level = DataStorage.LoadFileFromStreamAssetsPath<LevelData>(Application.streamingAssetsPath+"/levelData.json").items[0];
				puzzle.GenerateLevelPuzzle(level);
				firstMove.SetActive(true);
				SwitchState(StateMachine.TUTORIAL);
			}
			else
			{
				// gameMode indexes the level list directly, so it must be below the list's count.
				// Modes 4 and 5 use GenerateLevelPuzzle like the tutorial, and every other value
				// uses GeneratePuzzle.
				level = DataStorage.LoadFileFromStreamAssetsPath<LevelData>(Application.streamingAssetsPath+"/levelData.json").items[playerData.gameMode];
				switch (playerData.gameMode)
				{
					case 0:
					case 1:
					case 2:
					case 3:
						puzzle.GeneratePuzzle(level);
						break;
					case 4:
					case 5:
						puzzle.GenerateLevelPuzzle(level);
						break;
					default:
						puzzle.GeneratePuzzle(level);
						break;


				}
				SwitchState(StateMachine.START);
				break;
			}
			break;
			
		case StateMachine.START:
		
			// Polled every frame, so the isRunning check keeps the delay coroutine from starting
			// more than once.
			if(!isRunning){
					
					StartCoroutine ("WaitDestroyPuzzle");
			}
			
			break;

		case StateMachine.RESTART:
			SwitchState(StateMachine.LOADING);
			break;

		case StateMachine.LOADING:
			// Tears down the current level's puzzle before PRE_START loads and builds the next
			// one.
			loadingPanel.SetActive(true);
			puzzle.DeletePuzzlePanel(level);
			SwitchState(StateMachine.PRE_START);
			break;
		case StateMachine.PAUSED:
			// Keeps the tutorial hints hidden while paused; Continue shows firstMove again when it
			// returns to the tutorial.
			firstMove.SetActive(false);
			secondMove.SetActive(false);
			break;
		case StateMachine.GAME_MODE:

			break;
		case StateMachine.OPTIONS:
			break;
		case StateMachine.PLAY:
			
			

				// SaveResults runs in this frame. WaitWin then switches to PAUSED before its first
				// yield, so the counters are bumped once per win.
				if(puzzle.CheckChromaStack(level)){
					Debug.Log("STACK!!!!");
					playerData.puzzleBeats++;
					playerData.countPlays++;
					SaveResults();
						if(!isRunning){
							StartCoroutine ("WaitWin");
						}
				}

				if (!isFirstTileHeld)
				{
					if (Input.GetMouseButtonDown(0))
					{
						RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
						if(hit.collider!=null){
							hitOne = hit.collider.gameObject;
							isFirstTileHeld = true;
							Debug.Log("First click! Id: "+hitOne.GetComponent<Quad>().id+" Row: "+hitOne.GetComponent<Quad>().row+" Column: "+hitOne.GetComponent<Quad>().column);
						}
					}
				}
				else if (isFirstTileHeld && Input.GetMouseButton (0))
				{
					RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
				
					if (hit.collider != null && hitOne != hit.collider.gameObject)
					{
						hitTwo = hit.collider.gameObject;
						Debug.Log("Second click! Id: "+hitTwo.GetComponent<Quad>().id+" Row: "+hitTwo.GetComponent<Quad>().row+" Column: "+hitTwo.GetComponent<Quad>().column);
						puzzle.PrintPuzzle(level);

						// A shift happens only when both tiles are active, and its direction comes
						// from where the second tile lies in the shared row or column.
						if(hitTwo.GetComponent<Quad>().isActiveAndEnabled && hitOne.GetComponent<Quad>().isActiveAndEnabled){

							if(hitTwo.GetComponent<Quad>().row == hitOne.GetComponent<Quad>().row){

								// E.g. pressing at column 3 and dragging to column 1 of the same
								// row shifts that row left.
								if(hitTwo.GetComponent<Quad>().column < hitOne.GetComponent<Quad>().column)
								{
									puzzle.ShiftLeftRow(hitTwo.GetComponent<Quad>().row, level.numberOfColumns);
									Debug.Log("ESQUERDA");
								}
								else
								{
									puzzle.ShiftRightRow(hitTwo.GetComponent<Quad>().row, level.numberOfColumns);
									Debug.Log("DIREITA");
								}
							}else if(hitTwo.GetComponent<Quad>().column == hitOne.GetComponent<Quad>().column){

								if(hitTwo.transform.GetComponent<Quad>().row < hitOne.GetComponent<Quad>().row)
								{
									puzzle.ShiftUpColumn(hitTwo.GetComponent<Quad>().column, level.numberOfRows);
									Debug.Log("CIMA");
								}
								else
								{	
									puzzle.ShiftDownColumn(hitTwo.GetComponent<Quad>().column, level.numberOfRows);
									Debug.Log("BAIXO");
								}
							}
						}
						puzzle.PrintPuzzle(level);
						isFirstTileHeld = false;

						// Counts every drag that reached another tile, including one that shared
						// no row or column with the first.
						playerData.moves += 1;
					}
				}

				
			break;

		case StateMachine.WIN:
			// Swaps the play panels for the finish panel and moves to RESULTS in the same frame.
			puzzlePanel.SetActive(false);
			chromaPanel.SetActive(false);
			infoDownPanel.SetActive(false);
			finishPanel.SetActive(true);
			pauseButton.SetActive(false);
			homeButton.SetActive(true);
			SwitchState(StateMachine.RESULTS);
			break;
		case StateMachine.RESULTS:
			// Runs every frame on the results screen; countPlays is reset and saved before
			// ShowAds, so while ads are not removed an ad shows after every second win.
			if (!playerData.removeAds && playerData.countPlays >= 2)
			{
				playerData.countPlays = 0;
				PlayerData.Save(playerData);
				ads.ShowAds();
			}
			CheckRemoveAds();
			break;
		}

	}

	/// <summary>
	/// Replaces the in-memory record with the saved one, which drops moves and time that were not
	/// saved.
	/// </summary>
	public void LoadPlayerData()
	{
		playerData = PlayerData.Load();
	}

	public void RemoveAds()
	{
		// Only starts the purchase; CheckRemoveAds, which RESULTS calls every frame, picks up the
		// result.
		store.BuyiAP("remove_ads");
	}

	public void CheckRemoveAds()
	{
		// Once the store reports the purchase, the flag is saved and the record reloaded, so
		// RESULTS stops showing ads.
		if (store.WasPurchased("remove_ads"))
		{
			playerData.removeAds = true;
			PlayerData.Save(playerData);
			LoadPlayerData();
			removeAds.SetActive(false);
		}
	}

	/// <summary>
	/// Leaves PRE_START's START state after half a second by switching to PLAY, unless the
	/// player paused or left the round meanwhile.
	/// </summary>
	IEnumerator WaitDestroyPuzzle () {
			isRunning = true;
			yield return new WaitForSeconds (0.5f);
			loadingPanel.SetActive(false);
			if (getCurrentStateMachine() == StateMachine.START) {
				SwitchState(StateMachine.PLAY);
			}
			isRunning = false;
	}

	/// <summary>
	/// Switches to PAUSED before the first yield so that PLAY stops handling the win and input,
	/// triggers the stack animation after 0.3 s, and moves to WIN 0.4 s later.
	/// </summary>
	IEnumerator WaitWin () {
			isRunning = true;
			SwitchState(StateMachine.PAUSED);
			yield return new WaitForSeconds (0.3f);
			puzzleAnimator.SetTrigger("Stack");
			yield return new WaitForSeconds (0.4f);
			SwitchState(StateMachine.WIN	);
			isRunning = false;
	}

	/// <summary>
	/// Same timing as WaitWin, but it saves playedTutorial and goes to LOADING, so the next
	/// PRE_START builds the saved gameMode's level.
	/// </summary>
	IEnumerator WaitWinTutorial () {
			isRunning = true;
			SwitchState(StateMachine.PAUSED);
			yield return new WaitForSeconds (0.3f);
			puzzleAnimator.SetTrigger("Stack");
			yield return new WaitForSeconds (0.4f);
			playerData.playedTutorial = true;
			PlayerData.Save(playerData);
			SwitchState(StateMachine.LOADING);
			isRunning = false;
	}

   /// <summary>
   /// Restores the panels that WIN and Pause hid, shows the loading panel and leaves the rebuild to
   /// the RESTART state.
   /// </summary>
   public void Restart()
   {
		loadingPanel.SetActive(true);
		finishPanel.SetActive(false);
		pausePanel.SetActive(false);
		puzzlePanel.SetActive(true);
		chromaPanel.SetActive(true);
		gamePlayPanel.SetActive(true);
		infoPanel.SetActive(true);
		infoDownPanel.SetActive(true);
		pauseButton.SetActive(true);
		homeButton.SetActive(false);
		SwitchState(StateMachine.RESTART);
   }

   public void Continue()
   {
		pausePanel.SetActive(false);
		puzzlePanel.SetActive(true);
		chromaPanel.SetActive(true);
		infoPanel.SetActive(true);
	
		// PAUSED switches to nothing, so lastState is the state that was paused, and a resumed
		// tutorial has its hints reset to the first move.
		if(getLastStateMachine().Equals(StateMachine.TUTORIAL)){
			firstMove.SetActive(true);
			secondMove.SetActive(false);
			SwitchState(StateMachine.TUTORIAL);
		}else{
			SwitchState(StateMachine.PLAY);
		}
		
   }

	public void Pause()
   	{
		// Ignored when already paused, as during the win delays, so that no pause panel is left
		// over the state that those delays switch to.
		if (getCurrentStateMachine() == StateMachine.PAUSED)
		{
			return;
		}
		pausePanel.SetActive(true);
		puzzlePanel.SetActive(false);
		chromaPanel.SetActive(false);
		infoPanel.SetActive(false);
		SwitchState(StateMachine.PAUSED);
   	}

	/// <summary>
	/// Shows the mode picker, and each mode button then calls the GameMode overload that takes the
	/// button object.
	/// </summary>
	public void GameMode()
   	{
		gameModePanel.SetActive(true);
		optionsButton.SetActive(false);
		homeInfo.SetActive(false);
		finishPanel.SetActive(false);
		homeDownOptions.SetActive(false);
		pauseButton.SetActive(false);
		homeButton.SetActive(false);
		SwitchState(StateMachine.GAME_MODE);

   	}

   	public void Home()
   	{
		homeOptionsButton.SetActive(false);
		gameModePanel.SetActive(false);
		optionsPanel.SetActive(false);
		gamePlayPanel.SetActive(false);
		finishPanel.SetActive(false);
		pausePanel.SetActive(false);
		homePanel.SetActive(true);
		optionsButton.SetActive(true);
		homeInfo.SetActive(true);
		homeDownOptions.SetActive(true);
		SwitchState(StateMachine.HOME);
   	}
	
	public void Options()
	{
		homeInfo.SetActive(false);
		optionsButton.SetActive(false);
		optionsPanel.SetActive(true);
		homeOptionsButton.SetActive(true);
		SwitchState(StateMachine.OPTIONS);

	}

	public void Play()
	{
		// Acts only from HOME, so a second press during loading does nothing, and the round uses
		// the saved gameMode.
		if (getCurrentStateMachine() == StateMachine.HOME)
		{
			homePanel.SetActive(false);
			gameModePanel.SetActive(false);
			gamePlayPanel.SetActive(true);
			puzzlePanel.SetActive(true);
			chromaPanel.SetActive(true);
			infoPanel.SetActive(true);
			infoDownPanel.SetActive(true);
			pauseButton.SetActive(true);
			homeButton.SetActive(false);
			SwitchState(StateMachine.LOADING);
		}
	}

	public void GameMode(GameObject gameModeObject)
	{
		// The button's tag must parse as an integer or int.Parse throws; the mode is saved first
		// because PRE_START reloads the record from disk.
		playerData.gameMode = int.Parse(gameModeObject.tag);
		PlayerData.Save(playerData);
		homePanel.SetActive(false);
		gameModePanel.SetActive(false);
		gamePlayPanel.SetActive(true);
		puzzlePanel.SetActive(true);
		chromaPanel.SetActive(true);
		infoPanel.SetActive(true);
		infoDownPanel.SetActive(true);
		pauseButton.SetActive(true);
		homeButton.SetActive(false);
		SwitchState(StateMachine.LOADING);
	}

	void EditChromaTextColor(Text titleChromaText)
	{
		// Wraps each title letter in its own Unity rich-text color tag.
		titleChromaText.text = "<color=#B71C1CFF>C</color><color=#689F38FF>H</color><color=#FBC02AFF>R</color><color=#1565C0FF>O</color><color=#9575CDFF>M</color><color=#EF6C00FF>A</color>" ;
	}

	public void ChangeTheme()
	{
		if (playerData.theme == 0)
		{
			playerData.theme = 1;
		}
		else
		{
			playerData.theme = 0;
		}
		
		PlayerData.Save(playerData);
		// Saves the toggled value, then reloads the scene by name so that it starts over from the
		// saved record.
		UnityEngine.SceneManagement.SceneManager.LoadScene("PlayGame");
	}

	public void SaveResults()
	{
		
		// Keeps the lower moves and lower time for each mode; e.g. bestNormal 999 and a 42-move
		// win gives 42. Modes outside 0 to 3 update no best and leave bestScoreText unchanged.
		switch (playerData.gameMode)
		{
			case 0:	
				if (playerData.moves < playerData.bestNormal)
				{
					playerData.bestNormal = playerData.moves;
				}
				if (playerData.time < playerData.bestSpeedrunNormal)
				{
					playerData.bestSpeedrunNormal = playerData.time;
				}
				
				bestScoreText.text = playerData.bestNormal.ToString();
				break;
			case 1:
				if (playerData.moves < playerData.bestHard)
				{
					playerData.bestHard = playerData.moves;
				}
				if (playerData.time < playerData.bestSpeedrunHard)
				{
					playerData.bestSpeedrunHard = playerData.time;
				}
				bestScoreText.text = playerData.bestHard.ToString();
				break;
			case 2:
				if (playerData.moves < playerData.bestHardest)
				{
					playerData.bestHardest = playerData.moves;
				}
				if (playerData.time < playerData.bestSpeedrunHardest)
				{
					playerData.bestSpeedrunHardest = playerData.time;
				}
				bestScoreText.text = playerData.bestHardest.ToString();
				break;
			case 3:
				if (playerData.moves < playerData.bestInsane)
				{
					playerData.bestInsane = playerData.moves;
				}
				if (playerData.time < playerData.bestSpeedrunInsane)
				{
					playerData.bestSpeedrunInsane = playerData.time;
				}
				bestScoreText.text = playerData.bestInsane.ToString();
				break;
			default:
				break;
		}

		// Achievements are checked before the save, so the written record includes whatever the
		// check sets.
		achievement.CheckAchievementUnlock(playerData);
		PlayerData.Save( playerData);

		// All four bests are reported after every win, not only the mode just played.
		socialPlatforms.ReportScore(playerData.bestNormal, ChromaStackIDs.leaderboard_normal);
		socialPlatforms.ReportScore(playerData.bestHard, ChromaStackIDs.leaderboard_hard);
		socialPlatforms.ReportScore(playerData.bestHardest, ChromaStackIDs.leaderboard_hardest);
		socialPlatforms.ReportScore(playerData.bestInsane, ChromaStackIDs.leaderboard_insane);
		Debug.Log("Reported Scores");
		
		scoreText.text = playerData.moves.ToString();
	}

	public void Leaderboards(){
		socialPlatforms.ShowLeaderboards();
	}

	public void Achievements(){
		socialPlatforms.ShowAchievements();
	}

	public void MoreGames()
	{
		Application.OpenURL("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID");
	}

	public void RateUS()
	{
		Application.OpenURL("market://details?id=com.jalralor.chromastack");
	}
}
