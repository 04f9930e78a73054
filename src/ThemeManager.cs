/*
 * Colours the attached Image or Text once, in Start, from the saved theme: theme 0 makes them
 * white and theme 1 black. An object tagged background takes the opposite solid colour, and one
 * tagged tutorialBackground takes the opposite colour at alpha 150 of 255. These tag checks run
 * after the general colouring, so they override it. Any other theme value leaves the colours
 * unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThemeManager : MonoBehaviour {

	private PlayerData playerData;
	private Image image;
	private Text text;

	void Start () {
		Color32 cWhiteGame = new Color32(255,255,255,255);
		Color32 cBlackGame = new Color32(0,0,0,255);
		Color32 cWhiteHalfGame = new Color32(255,255,255,150);
		Color32 cBlackHalfGame = new Color32(0,0,0,150);

		playerData = PlayerData.Load();

		if(GetComponent<Image>() != null) {
			image = GetComponent<Image>();
		}

		if(GetComponent<Text>() != null) {
			text = GetComponent<Text>();
		}

		if(playerData.theme == 0) {
			if(image != null) {
				image.color = cWhiteGame;
			}

			if(text != null) {
				text.color = cWhiteGame;
			}


			if(tag == "background") {
				image.color = cBlackGame;
			}

			if(tag == "tutorialBackground") {
				image.color = cBlackHalfGame;
			}
		}

		if(playerData.theme == 1) {
			if(image != null) {
				image.color = cBlackGame;
			}

			if(text != null) {
				text.color = cBlackGame;
			}

			if(tag == "background") {
				image.color = cWhiteGame;
			}

			if(tag == "tutorialBackground") {
				image.color = cWhiteHalfGame;
			}
		}
	}

}
