// The host's part, which the engine does in the game: builds the PlayGame scene that the scripts
// expect, as the editor would set it up, runs the engine stand-in's frames, and turns the player's
// commands into button presses and drags.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayGameScene
{
	public const float FrameTime = 1f / 60;
	public static PlayGameScene Current { get; private set; }
	public GameController controller;
	public PuzzleBehavior puzzle;
	public GameObject[] modeButtons;
	public Image background;

	/// <summary>
	/// Points the data paths, seeds Random, loads the scene and runs its first frame.
	/// </summary>
	public static void Start(string dataPath, int seed)
	{
		Directory.CreateDirectory(dataPath);
		Application.persistentDataPath = dataPath;
		Application.streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
		UnityEngine.Random.InitState(seed);
		SceneManager.Register("PlayGame", () => Current = new PlayGameScene());
		SceneManager.LoadScene("PlayGame");
		EngineLoop.Step(FrameTime);
	}

	PlayGameScene()
	{
		// Social platforms come first, so that their Start activates Play Games before the game signs in.
		new GameObject("socialPlatforms").AddComponent<SocialPlatforms>();
		new GameObject("achievements").AddComponent<AchievementBehaviour>();
		new GameObject("ads").AddComponent<AdsController>();
		new GameObject("store").AddComponent<ChromaStackStore>();
		controller = new GameObject("gameController").AddComponent<GameController>();
		foreach (FieldInfo field in typeof(GameController).GetFields())
		{
			if (field.FieldType == typeof(GameObject)) field.SetValue(controller, new GameObject(field.Name));
			if (field.FieldType == typeof(Text)) field.SetValue(controller, new GameObject(field.Name).AddComponent<Text>());
		}
		controller.puzzleAnimator = new GameObject("puzzleAnimator").AddComponent<Animator>();
		controller.puzzlePanel.transform.SetParent(controller.gamePlayPanel.transform, false);
		controller.chromaPanel.transform.SetParent(controller.gamePlayPanel.transform, false);
		modeButtons = new GameObject[6];
		for (int mode = 0; mode < modeButtons.Length; mode++)
		{
			modeButtons[mode] = Child(controller.gameModePanel, "mode" + mode);
			modeButtons[mode].tag = mode.ToString();
		}

		puzzle = new GameObject("puzzle").AddComponent<PuzzleBehavior>();
		puzzle.parentObject = Child(controller.puzzlePanel, "board");
		puzzle.chromaFieldObject = Child(controller.chromaPanel, "chromaField");
		puzzle.chromaFieldObject.AddComponent<Image>();
		puzzle.chromaFieldObject.transform.position = new Vector3(0, 260);
		// Prefabs lie under an inactive holder: they are never updated, found or hit, their clones are.
		GameObject prefabs = new GameObject("prefabs");
		prefabs.SetActive(false);
		for (int size = 2; size <= 6; size++)
		{
			GameObject tile = Tile(prefabs, "quad" + size + "x" + size + "Prefab");
			tile.AddComponent<BoxCollider2D>().size = new Vector2(324f / size, 324f / size);
			Tile(prefabs, "quadHalf" + size + "x" + size + "Prefab");
		}

		background = Themed(new GameObject("background"), "background").AddComponent<Image>();
		Themed(new GameObject("tutorialOverlay"), "tutorialBackground").AddComponent<Image>();
		Themed(controller.titleChromaText.gameObject, "title");
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.SetParent(parent.transform, false);
		return child;
	}

	GameObject Tile(GameObject prefabs, string fieldName)
	{
		GameObject tile = Child(prefabs, fieldName);
		tile.AddComponent<Image>();
		tile.AddComponent<Quad>().typeText = Child(tile, "label").AddComponent<Text>();
		typeof(PuzzleBehavior).GetField(fieldName).SetValue(puzzle, tile);
		return tile;
	}

	static GameObject Themed(GameObject gameObject, string tag)
	{
		gameObject.tag = tag;
		gameObject.AddComponent<ThemeManager>();
		return gameObject;
	}

	public static void Frames(float seconds)
	{
		for (float time = 0; time < seconds; time += FrameTime) EngineLoop.Step(FrameTime);
	}

	/// <summary>
	/// Mouse down on the first tile, held onto the second the next frame, then released.
	/// </summary>
	public void Drag(int row1, int column1, int row2, int column2)
	{
		Input.SetMouse(true, puzzle.puzzle[row1, column1].transform.position);
		EngineLoop.Step(FrameTime);
		Input.SetMouse(true, puzzle.puzzle[row2, column2].transform.position);
		EngineLoop.Step(FrameTime);
		Input.SetMouse(false, Input.mousePosition);
	}

	/// <summary>
	/// Presses the button or makes the drag that the words name, then runs about a second of
	/// frames; false for a command it does not know.
	/// </summary>
	public bool Command(string[] words)
	{
		int[] cells = words.Skip(1).Select(word => int.TryParse(word, out int value) ? value : -1).ToArray();
		switch (words.FirstOrDefault())
		{
			case "play": controller.Play(); break;
			case "pause": controller.Pause(); break;
			case "continue": controller.Continue(); break;
			case "restart": controller.Restart(); break;
			case "home": controller.Home(); break;
			case "options": controller.Options(); break;
			case "modes": controller.GameMode(); break;
			case "mode" when cells.Length == 1 && cells[0] >= 0 && cells[0] < modeButtons.Length: controller.GameMode(modeButtons[cells[0]]); break;
			case "theme": controller.ChangeTheme(); break;
			case "removeads": controller.RemoveAds(); break;
			case "leaderboards": controller.Leaderboards(); break;
			case "achievements": controller.Achievements(); break;
			case "moregames": controller.MoreGames(); break;
			case "rate": controller.RateUS(); break;
			case "web": MySocialNetworks.WebPage(); break;
			case "twitter": MySocialNetworks.Twitter(); break;
			case "drag" when cells.Length == 4 && puzzle.puzzle != null && cells.All(cell => cell >= 0 && cell < puzzle.puzzle.GetLength(0)):
				Drag(cells[0], cells[1], cells[2], cells[3]);
				break;
			default: return false;
		}
		Frames(1);
		return true;
	}
}
