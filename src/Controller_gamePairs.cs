/*
 * Sets up the pairs game scene: Awake prepares both game modes, shows only the panel for the
 * chosen game type and loads every board's sprites from Resources, and Escape returns to the menu
 * through the loading scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Controller_gamePairs : MonoBehaviour {
	[Header("Main")]
	public GameObject gameSingle_PANEL;
	public GameObject gameArcade_PANEL;
	public single singleGame;
	public arcade arcadeGame;
	#region IconBoard
	[Header("IconsBoard")]
	public List<IconsBoard> Boards = new List<IconsBoard>();
	//animals,proffesions,colours,shapes,shadows, various
	#endregion

	void Awake() {
		singleGame.InitializeForStartGame();
		arcadeGame.InitializeForStartGame();
		if (data_character.Game_type == game_type.single) {
			gameSingle_PANEL.SetActive(true);
			gameArcade_PANEL.SetActive(false);
		}
		if (data_character.Game_type == game_type.arcade) {
			gameSingle_PANEL.SetActive(false);
			gameArcade_PANEL.SetActive(true);
		}
		for (int i = 0; i < Boards.Count; i++) {
			Boards[i].LoadIcons();
		}
	}

	void Update() {
		if (Input.GetKey(KeyCode.Escape)) {
			data_character.roundLoad = "gameMenu";
			SceneManager.LoadScene("loading");
		}
	}
}
[System.Serializable]
public class IconsBoard {
	public string nameBoard;
	public int howManyIcons;
	public List<Sprite> iconsA;
	public List<Sprite> iconsB;

	/// <summary>
	/// Appends howManyIcons pairs; for example nameBoard animals and i 3 load animals/animalsA (3)
	/// and animals/animalsB (3), so iconsA[i] and iconsB[i] form one pair.
	/// </summary>
	internal void LoadIcons() {
		for (int i = 0; i < howManyIcons; i++) {
			iconsA.Add(Resources.Load<Sprite>(nameBoard + "/" + nameBoard + "A (" + i + ")"));
			iconsB.Add(Resources.Load<Sprite>(nameBoard + "/" + nameBoard + "B (" + i + ")"));
		}
	}
}
