/*
 * Per-cell component holding a quad's grid place, colour and type. Start and Update write the
 * type's enum number into typeText every frame, so the label follows any type change.
 */
using UnityEngine;
using UnityEngine.UI;

public class Quad : MonoBehaviour {

	public Text typeText;

	public int id { get; set; }
	public int row { get; set; }
	public int column { get; set; }
	public int positionX { get; set; }
	public int positionY { get; set; }
	public Color32 color { get; set; }
	public Sprite sprite { get; set; }
	public Type type { get; set; }

	/// <summary>
	/// NULL is 0, and RED to ORANGE are 1 to 6, the values PuzzleBehavior casts from integers.
	/// </summary>
	public enum Type {
		NULL,
		RED,
		GREEN,
		YELLOW,
		BLUE,
		PURPLE,
		ORANGE
	}; 

	void Start () {
		typeText.text = type.GetHashCode().ToString();
	}

	void Update () {
		typeText.text = type.GetHashCode().ToString();
	}

}
