/*
 * Builds and runs a sliding colour puzzle on a Unity UI grid. GeneratePuzzle fills the grid with
 * random colours and GenerateLevelPuzzle uses a stored layout; both first build a header row that
 * shows each column's target colour. puzzle holds the live grid indexed [row, column]. Each of the
 * four shift methods rotates one row or column by one cell, animates the quads, then reorders the
 * array and renumbers each Quad's row or column. CheckChromaStack reports a win when every column
 * holds only its header colour, and DeletePuzzlePanel destroys the grid and the header.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class PuzzleBehavior : MonoBehaviour {

	public GameObject parentObject;
	public GameObject chromaFieldObject;

	public GameObject quad2x2Prefab;
	public GameObject quad3x3Prefab;
	public GameObject quad4x4Prefab;
	public GameObject quad5x5Prefab;
	public GameObject quad6x6Prefab;
	public GameObject quadHalf2x2Prefab;
	public GameObject quadHalf3x3Prefab;
	public GameObject quadHalf4x4Prefab;
	public GameObject quadHalf5x5Prefab;
	public GameObject quadHalf6x6Prefab;

	/// <summary>
	/// Live grid indexed [row, column]. Every shift reorders it so array order always matches
	/// on-screen order, which CheckChromaStack and the generators rely on.
	/// </summary>
	public GameObject[,] puzzle;
	/// <summary>
	/// A single row with one header quad per column; the types run from 1 to numberOfColumns in
	/// order.
	/// </summary>
	GameObject[,] puzzleHeader;
	/// <summary>
	/// Filled in Start. Column index 0 to 5 maps to target type 1 to 6 (RED to ORANGE), the same
	/// types the header shows.
	/// </summary>
	Dictionary<int,int> chromaStack = new Dictionary<int,int>();
	/// <summary>
	/// Tween duration used by every positionTo call in the shifts.
	/// </summary>
	float animateMoveTime = 0.15F;

	void Start () {
		// Start runs once per component, so these Adds never hit a duplicate key. CheckChromaStack
		// needs these entries, so it covers at most six columns.
		chromaStack.Add(0,1);
		chromaStack.Add(1,2);
		chromaStack.Add(2,3);
		chromaStack.Add(3,4);
		chromaStack.Add(4,5);
		chromaStack.Add(5,6);
	}

	void Update () {
	}

	public bool CheckChromaStack (LevelItem level) {
		// Every cell is checked with no early exit, and any one cell off its column's colour makes
		// the result false. Example: column 2 maps to 3, so it must hold only YELLOW.
		bool chromaComplete = true;
		// Unlike the other methods, here i is the column and j the row, hence the index
		// puzzle[j,i].
		for (int i = 0; i < level.numberOfColumns; i++) {
			for (int j = 0; j < level.numberOfRows; j++) {
				if(!puzzle[j,i].GetComponent<Quad>().type.Equals((Quad.Type)chromaStack[i])) {
					chromaComplete = false;
				}
			}
		}

		return chromaComplete;
	}

	/// <summary>
	/// Logs two text grids, row by row: each cell's type as its enum number, and each cell's stored
	/// row x column. The shifts keep the stored row and column equal to the cell's array position.
	/// </summary>
	public void PrintPuzzle (LevelItem level) {
		string color = string.Empty;
		string rowColumn = string.Empty;
		for (int i = 0; i < level.numberOfRows; i++) {		
			for (int j = 0; j < level.numberOfColumns; j++) {
				color += "| "+puzzle[i,j].GetComponent<Quad>().type.GetHashCode().ToString();
				rowColumn += "| "+puzzle[i,j].GetComponent<Quad>().row+" x "+puzzle[i,j].GetComponent<Quad>().column;

			}
			color += "\n";
			rowColumn += "\n";
		}

		Debug.Log(color);
		Debug.Log(rowColumn);
	}

	/// <summary>
	/// Header quads sit at y 0 under chromaFieldObject. They start at level.positionX and step
	/// espaceSize per column, and cell j gets type j, so the header reads RED, GREEN, YELLOW and so
	/// on across.
	/// </summary>
	public void GenerateHeaderLevelPuzzle (LevelItem level) {
		int quadID = 1;
		int numberOfRows = level.numberOfRows;
		int numberOfColumns = level.numberOfColumns;
		int positionXHolder = level.positionX;
		int positionY = 0;

		puzzleHeader = new GameObject[1,numberOfColumns];

		// This outer loop runs once; i is always 0, the header's single row.
		for (int i = 0; i < 1; i++) {
			// j runs from 1 to numberOfColumns because it also serves as the Quad.Type value; the
			// array slot is j-1.
			for (int j = 1; j <= numberOfColumns; j++) {
				// The prefab is picked by row count, the same key GetQuadPrefab uses for the grid
				// cells.
				GameObject quadHeaderPrefab = GetQuadHalfPrefab(numberOfRows);

				GameObject quadHeader = Instantiate(quadHeaderPrefab, new Vector3(positionXHolder,positionY), Quaternion.identity);
				Image quadHeaderImage = quadHeader.GetComponent<Image>();
				Quad quadHeaderScript = quadHeader.GetComponent<Quad>();
				quadHeaderScript.id = quadID;
				quadHeaderScript.row = i;
				quadHeaderScript.column = j;
				quadHeaderScript.positionX = positionXHolder;
				quadHeaderScript.positionY = positionY;

				Quad.Type type = (Quad.Type)j;
				quadHeaderImage.color = ColorManager.GetColorByQuadType(type);
				quadHeaderScript.color = quadHeaderImage.color;
				quadHeaderScript.type = type;

				// With worldPositionStays false, the coordinates given to Instantiate are kept as
				// the local position under the parent.
				quadHeader.transform.SetParent(chromaFieldObject.transform, false);
				puzzleHeader[i,j-1] = quadHeader;
				
				positionXHolder += level.espaceSize;
				quadID++;
			}
		}

		Image chromaBackground = chromaFieldObject.GetComponent<Image>();

		// Background insets are tuned per column count; any count other than 3 to 6 takes the
		// default.
		switch(numberOfColumns) {
			case 3:
				chromaBackground.rectTransform.offsetMax = new Vector2(-70, -20);
				chromaBackground.rectTransform.offsetMin = new Vector2(70, 0);
				break;
			case 4:
				chromaBackground.rectTransform.offsetMax = new Vector2(-65, -60);
				chromaBackground.rectTransform.offsetMin = new Vector2(65, 0);
				break;
			case 5:
				chromaBackground.rectTransform.offsetMax = new Vector2(-70, -80);
				chromaBackground.rectTransform.offsetMin = new Vector2(70, 0);
				break;
			case 6:
				chromaBackground.rectTransform.offsetMax = new Vector2(-55, -100);
				chromaBackground.rectTransform.offsetMin = new Vector2(55, 0);
				break;
			default:
				chromaBackground.rectTransform.offsetMax = new Vector2(-65, -20);
				chromaBackground.rectTransform.offsetMin = new Vector2(65, 0);
				break;
		}
	}

	/// <summary>
	/// Builds the header first, then the grid in row-major order. x steps by espaceSize per column
	/// and resets at each new row; y drops by espaceSize per row. Example: positionX 0, positionY 0
	/// and espaceSize 100 put cell [1,2] at (200, -100).
	/// </summary>
	public void GeneratePuzzle (LevelItem level) {
		int quadID = 1;
		int numberOfRows = level.numberOfRows;
		int numberOfColumns = level.numberOfColumns;
		int positionX = level.positionX;
		int positionXHolder = level.positionX;
		int positionY = level.positionY;

		GenerateHeaderLevelPuzzle(level);

		// Allocated before the loop because GetRandomType reads the cells already placed in this
		// array.
		puzzle = new GameObject[numberOfRows,numberOfColumns];

		for (int i = 0; i < numberOfRows; i++) {		
			for (int j = 0; j < numberOfColumns; j++) {
				GameObject quadPrefab = GetQuadPrefab(numberOfRows);

				GameObject quad = Instantiate(quadPrefab, new Vector3(positionXHolder,positionY), Quaternion.identity);
				Image quadImage = quad.GetComponent<Image>();
				Quad quadScript = quad.GetComponent<Quad>();
				quadScript.id = quadID;
				quadScript.row = i;
				quadScript.column = j;
				quadScript.positionX = positionXHolder;
				quadScript.positionY = positionY;

				// Every earlier cell must already be stored in puzzle at this point, because the
				// counts read each cell before this one in row-major order.
				Quad.Type type = GetRandomType(level,i,j);
				quadImage.color = ColorManager.GetColorByQuadType(type);
				quadScript.color = quadImage.color;
				quadScript.type = type;

				quad.transform.SetParent(parentObject.transform, false);
				puzzle[i,j] = quad;

				positionXHolder += level.espaceSize;
				quadID++;
			}
			positionY -= level.espaceSize;
			positionXHolder = positionX;
		}
	}

	/// <summary>
	/// Tries types 1 to numberOfRows, starting at a random one and wrapping round. A type is taken
	/// only if it has appeared fewer than numberOfRows times so far and fewer than
	/// numberOfColumns-2 times above this cell. With 4 columns, at most two cells in a column share
	/// a type. When a full round finds none, the column rule is dropped and the next type still
	/// under numberOfRows uses is taken, so every colour still appears numberOfRows times.
	/// </summary>
	private Quad.Type GetRandomType(LevelItem level, int row, int column) {
		Quad.Type type = Quad.Type.RED;
		// Random.Range with int arguments excludes the upper bound, so the start is 1 to
		// numberOfRows inclusive.
		int typeIndex = UnityEngine.Random.Range(1,level.numberOfRows+1);
		bool isFind = false;
		int tries = 0;

		while(!isFind) {
			type = (Quad.Type)typeIndex;
			// tries counts the checks made so far. With numberOfRows 4 and a start of 3, the first
			// round tries 3, 4, 1, 2, and from the fifth check on the column test is skipped.
			if(NumberOfTypes (level, type, row, column) < level.numberOfRows && 
			   (NumberOfTypeByColumn (level, type, row, column) < level.numberOfColumns - 2 || tries >= level.numberOfRows)) {
				isFind = true;
			}
			tries++;

			// Wraps from numberOfRows back to 1, so NULL (0) is never picked.
			if(typeIndex < level.numberOfRows) {
				typeIndex++;
			} else {
				typeIndex = 1;
			}
		}

		return type;
	}

	/// <summary>
	/// Counts type among the cells generated before [row, column] in row-major order: every full
	/// row above plus this row's cells to the left. Example: row 1, column 2 with 4 columns scans
	/// all of row 0 plus [1,0] and [1,1], six cells in all.
	/// </summary>
	int NumberOfTypes (LevelItem level, Quad.Type type, int row, int column) {
		int count = 0;
		for (int i = 0; i <= row; i++) {
			if (i == row) {
				for (int j = 0; j < column; j++) {
					if (puzzle [i, j].GetComponent<Quad> ().type.Equals (type)) {
						count++;
					}
				}
			} else {
				for (int k = 0; k < level.numberOfColumns; k++) {
					if (puzzle [i, k].GetComponent<Quad> ().type.Equals (type)) {
						count++;
					}
				}
			}
		}

		return count;
	}

	/// <summary>
	/// Counts type in the cells above [row, column] in the same column; for row 0 the count is 0.
	/// </summary>
	int NumberOfTypeByColumn (LevelItem level, Quad.Type type, int row, int column) {
		int count = 0;

		for (int i = 0; i < row; i++) {
			if (puzzle [i, column].GetComponent<Quad> ().type.Equals (type)) {
				count++;
			}
		}

		return count;
	}

	/// <summary>
	/// Same placement as GeneratePuzzle, but each cell's type is read from level.layout.items in
	/// row-major order, so the list needs at least numberOfRows × numberOfColumns entries. Example:
	/// with 3 columns, cell [1,2] takes item 5.
	/// </summary>
	public void GenerateLevelPuzzle (LevelItem level) {
		int quadID = 1;
		int numberOfQuads = 0;
		int numberOfRows = level.numberOfRows;
		int numberOfColumns = level.numberOfColumns;
		int positionX = level.positionX;
		int positionXHolder = level.positionX;
		int positionY = level.positionY;

		GenerateHeaderLevelPuzzle(level);

		puzzle = new GameObject[numberOfRows,numberOfColumns];

		for (int i = 0; i < numberOfRows; i++) {		
			for (int j = 0; j < numberOfColumns; j++) {
				GameObject quadPrefab = GetQuadPrefab(numberOfRows);

				GameObject quad = Instantiate(quadPrefab, new Vector3(positionXHolder,positionY), Quaternion.identity);
				Image quadImage = quad.GetComponent<Image>();
				Quad quadScript = quad.GetComponent<Quad>();
				quadScript.id = quadID;
				quadScript.row = i;
				quadScript.column = j;
				quadScript.positionX = positionXHolder;
				quadScript.positionY = positionY;

				quadImage.color = ColorManager.GetColorByQuadType(level.layout.items[numberOfQuads].type);
				quadScript.color = quadImage.color;
				quadScript.type = level.layout.items[numberOfQuads].type;

				quad.transform.SetParent(parentObject.transform, false);
				puzzle[i,j] = quad;

				positionXHolder += level.espaceSize;
				quadID++;
				numberOfQuads++;
			}
			positionY -= level.espaceSize;
			positionXHolder = positionX;
		}
	}

	/// <summary>
	/// Rotates a column one cell toward higher row indices, and the last row wraps to row 0: A, B,
	/// C from top to bottom becomes C, A, B. Each quad is tweened to the position of the quad one
	/// row below it. The first quad's position is saved beforehand because row 0 gets its tween
	/// before the last row is reached.
	/// </summary>
	public void ShiftDownColumn (int column, int numberOfRows) {
		int lastRow = numberOfRows - 1;
		int firstRow = 0;

		Debug.Log("Down");

		Quad firstQuad = puzzle[firstRow,column].GetComponent<Quad>();
		Vector3 auxPosition = firstQuad.transform.position;
		GameObject auxPuzzle = puzzle[lastRow,column];

		for (int i = 0; i < numberOfRows; i++) {		
			Quad quad = puzzle[i,column].GetComponent<Quad>();

			if(i == lastRow) {
				quad.transform.positionTo(animateMoveTime, auxPosition);
			} else {
				Quad quadLast = puzzle[i+1,column].GetComponent<Quad>();
				quad.transform.positionTo(animateMoveTime, quadLast.transform.position);
			}
		}

		// Walks upward so each puzzle[i-1] is read before its slot is overwritten; auxPuzzle holds
		// the old last cell, whose slot is written first.
		for (int i = lastRow; i >= firstRow; i--)
		{		
			if(i == firstRow) {
				puzzle[i,column] = auxPuzzle;
			} else {
				puzzle[i,column] = puzzle[i-1,column];
			}
		}
		
		// Only row is renumbered here; column stays the same.
		for (int i = 0; i < numberOfRows; i++) {		
			Quad quad = puzzle[i,column].GetComponent<Quad>();
			quad.row = i;
		}
	}

	/// <summary>
	/// Mirror of ShiftDownColumn: A, B, C becomes B, C, A, and row 0 wraps to the last row. Moves
	/// run from the last row upward so each target position is read before that quad gets its own
	/// tween. The last row's position is saved for row 0 to move to.
	/// </summary>
	public void ShiftUpColumn (int column, int numberOfRows) {
		int lastRow = numberOfRows - 1;
		int firstRow = 0;

		Debug.Log("Up");

		Quad lastQuad = puzzle[lastRow,column].GetComponent<Quad>();
		Vector3 auxPosition = lastQuad.transform.position;
		GameObject auxPuzzle = puzzle[firstRow,column];

		for (int i = lastRow; i >= firstRow; i--) {		
			Quad quad = puzzle[i,column].GetComponent<Quad>();

			if(i == firstRow) {
				quad.transform.positionTo(animateMoveTime, auxPosition);
			} else {
				Quad quadLast = puzzle[i-1,column].GetComponent<Quad>();
				quad.transform.positionTo(animateMoveTime, quadLast.transform.position);
			}
		}

		// Forward order here, so each puzzle[i+1] is read before its slot is overwritten;
		// auxPuzzle keeps the old row 0 for the last slot.
		for (int i = 0; i < numberOfRows; i++) {
			if(i == lastRow) {
				puzzle[i,column] = auxPuzzle;
			} else {
				puzzle[i,column] = puzzle[i+1,column];
			}
		}

		for (int i = 0; i < numberOfRows; i++) {		
			Quad quad = puzzle[i,column].GetComponent<Quad>();
			quad.row = i;
		}
	}

	/// <summary>
	/// Row version of ShiftDownColumn: A, B, C from left to right becomes C, A, B, the last column
	/// wraps to column 0, and then each Quad's column is renumbered.
	/// </summary>
	public void ShiftRightRow (int row, int numberOfColumns) {
		int lastColumn = numberOfColumns - 1;
		int firstColumn = 0;

		Debug.Log("Right");

		Quad firstQuad = puzzle[row,firstColumn].GetComponent<Quad>();
		Vector3 auxPosition = firstQuad.transform.position;
		GameObject auxPuzzle = puzzle[row,lastColumn];

		for (int j = 0; j < numberOfColumns; j++) {		
			Quad quad = puzzle[row,j].GetComponent<Quad>();

			if(j == lastColumn) {
				quad.transform.positionTo(animateMoveTime, auxPosition);
			} else {
				Quad quadLast = puzzle[row,j+1].GetComponent<Quad>();
				quad.transform.positionTo(animateMoveTime, quadLast.transform.position);
			}
		}

		// Walks backward so each puzzle[row, j-1] is copied before its slot is overwritten.
		for (int j = lastColumn; j >= firstColumn; j--) {		
			if(j == firstColumn) {
				puzzle[row,j] = auxPuzzle;
			} else {
				puzzle[row,j] = puzzle[row,j-1];
			}
		}
		
		for (int j = 0; j < numberOfColumns; j++) {		
			Quad quad = puzzle[row,j].GetComponent<Quad>();
			quad.column = j;
		}
	}

	/// <summary>
	/// Row version of ShiftUpColumn: A, B, C becomes B, C, A, and column 0 wraps to the last
	/// column.
	/// </summary>
	public void ShiftLeftRow (int row, int numberOfColumns) {
		int lastColumn = numberOfColumns - 1;
		int firstColumn = 0;

		Debug.Log("Left");

		Quad lastQuad = puzzle[row,lastColumn].GetComponent<Quad>();
		Vector3 auxPosition = lastQuad.transform.position;
		GameObject auxPuzzle = puzzle[row,firstColumn];

		for (int j = lastColumn; j >= firstColumn; j--) {		
			Quad quad = puzzle[row,j].GetComponent<Quad>();

			if(j == firstColumn) {
				quad.transform.positionTo(animateMoveTime, auxPosition);
			} else {
				Quad quadLast = puzzle[row,j-1].GetComponent<Quad>();
				quad.transform.positionTo(animateMoveTime, quadLast.transform.position);
			}
		}

		// Forward order copies each right-hand neighbour before its slot is overwritten.
		for (int j = 0; j < numberOfColumns; j++) {
			if(j == lastColumn) {
				puzzle[row,j] = auxPuzzle;
			} else {
				puzzle[row,j] = puzzle[row,j+1];
			}
		}

		for (int j = 0; j < numberOfColumns; j++) {		
			Quad quad = puzzle[row,j].GetComponent<Quad>();
			quad.column = j;
		}
	}

	/// <summary>
	/// Maps grid sizes 2 to 6 to their cell prefab; any other size falls back to the 3x3 prefab.
	/// Callers pass numberOfRows.
	/// </summary>
	public GameObject GetQuadPrefab (int puzzleSize) {
		switch (puzzleSize) {
		case 2:
			return quad2x2Prefab;
		case 3:
			return quad3x3Prefab;
		case 4:
			return quad4x4Prefab;
		case 5:
			return quad5x5Prefab;
		case 6:
			return quad6x6Prefab;
		default:
			return quad3x3Prefab;
		}
	}

	/// <summary>
	/// Header counterpart of GetQuadPrefab, with the same sizes and the same 3x3 fallback.
	/// </summary>
	public GameObject GetQuadHalfPrefab (int puzzleSize) {
		switch (puzzleSize) {
		case 2:
			return quadHalf2x2Prefab;
		case 3:
			return quadHalf3x3Prefab;
		case 4:
			return quadHalf4x4Prefab;
		case 5:
			return quadHalf5x5Prefab;
		case 6:
			return quadHalf6x6Prefab;
		default:
			return quadHalf3x3Prefab;
		}
	}

	/// <summary>
	/// Destroys each grid cell and, on the pass over row 0, the header quad of the same column,
	/// since the header has one entry per column.
	/// </summary>
	public void DeletePuzzlePanel(LevelItem level) {
		for (int i = 0; i < level.numberOfRows; i++) {		
			for (int j = 0; j < level.numberOfColumns; j++) {
				Destroy(puzzle[i,j]);
				if(i == 0) {
					Destroy(puzzleHeader[i,j]);
				}
			}
		}
	}

}
