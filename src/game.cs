/*
 * Base for both game modes: Start calls Reset_All, which shows the first iconsToFind_COUNT choice
 * buttons, draws round_COUNT distinct target icons into iconsRand and sets up round 0. Each
 * Game_Round shows the target's A sprite and fills the choices with B sprites from
 * GenerateIconsForRound, and NextRound_BTN advances roundActually until it equals round_COUNT,
 * which GameEnd treats as finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class game : MonoBehaviour {
	[Header("Parent")]
	public Controller_gamePairs controller_gamePairs;
	public Image iconGuessing;
	public GameObject particles;

	[Header("Child")]
	public Image background_IMG;
	public Sprite background_SPRITE;
	public GameObject score_TXT;
	public GameObject EndPanel;
	internal int roundActually;
	internal int player_Score;
	public int[] iconsRand;
	public int[] iconsRandRound;
	public List<GameObject> iconsToFind = new List<GameObject>();
	public SoundController sound = new SoundController();
	

	public virtual void Start() {
		background_IMG.sprite = background_SPRITE;
		sound.Initialize();
		Reset_All();
	}

	public virtual void Update() {
		// With 3 correct answers out of 10 rounds this reads score: 3/10.
		score_TXT.GetComponent<Text>().text = "score: " + player_Score.ToString() + "/" + data_character.round_COUNT;
	}

	public virtual void GameEnd() {
		if (roundActually == data_character.round_COUNT) {
			EndPanel.SetActive(true);
			ButtonEnableDisableFOR_iconsToFind(false);
		}
	}

	public void BackMenu_BTN() {
		StartCoroutine(BackMenu_IE());
	}

	IEnumerator BackMenu_IE() {
		sound.Play(7);
		yield return new WaitForSeconds(sound.audio_list[7].length);
		data_character.roundLoad = "gameMenu";
		SceneManager.LoadScene("loading");
	}

	public virtual void Reset_All() {
		Initialize_iconsToFind();

		roundActually = 0;
		player_Score = 0;
		GenerateIcons();
		Game_Round();
	}

	public virtual void reloadScene() {
		SceneManager.LoadScene("gamePairs");
	}

	public virtual void InitializeForStartGame() {
		score_TXT.SetActive(true);
		EndPanel.SetActive(false);
	}

	/// <summary>
	/// Buttons past iconsToFind_COUNT are hidden; with 6 for shapes and ten buttons, the last four
	/// are off.
	/// </summary>
	protected void Initialize_iconsToFind() {
		for (int i = 0; i < iconsToFind.Count; i++) {
			if (i < data_character.iconsToFind_COUNT) {
				iconsToFind[i].GetComponent<Button>().interactable = true;
				iconsToFind[i].SetActive(true);
			}
			else {
				iconsToFind[i].GetComponent<Button>().interactable = false;
				iconsToFind[i].SetActive(false);
			}
		}
	}

	protected void ButtonEnableDisableFOR_iconsToFind(bool Switch) {
		foreach (GameObject go in iconsToFind) go.SetActive(Switch);
	}

	internal void BlockedButtonAction(bool Switch) {
		foreach (GameObject go in iconsToFind) go.GetComponent<Button>().enabled = Switch;
	}
	internal void unBlockButton() {
		foreach (GameObject go in iconsToFind) go.GetComponent<Button>().interactable = true;
	}

	/// <summary>
	/// Maps data_character.Game_name to its board index by nameBoard, falling back to board 0 when
	/// no name matches.
	/// </summary>
	protected int Game_name_To_int() {
		for (int i = 0; i < controller_gamePairs.Boards.Count; i++) {
			if (data_character.Game_name == controller_gamePairs.Boards[i].nameBoard)
				return i;
		}
		return 0;
	}

	/// <summary>
	/// A repeated draw steps i back so the slot is drawn again, so the board must hold at least
	/// round_COUNT icons for the loop to finish.
	/// </summary>
	protected void GenerateIcons() {
		iconsRand = new int[data_character.round_COUNT];
		for (int i = 0; i < iconsRand.Length; i++) {
			iconsRand[i] = Random.Range(0, (controller_gamePairs.Boards[Game_name_To_int()].howManyIcons));
			bool equal = false;
			for (int j = 0; j < i; j++) {
				if (iconsRand[i] == iconsRand[j]) {
					equal = true;
				}
			}
			if (!equal) {

			}
			else {
				i--;
			}
		}
	}

	/// <summary>
	/// The target goes into a random slot i and each other slot is redrawn until it differs from
	/// all earlier slots and from slot i; with 6 slots, i of 2 and target 7, slot 2 holds 7 and the
	/// other five hold five other distinct indices.
	/// </summary>
	protected void GenerateIconsForRound() {
		iconsRandRound = new int[data_character.iconsToFind_COUNT];
		int i = Random.Range(0, data_character.iconsToFind_COUNT);
		// After the last round iconsRand has no entry at roundActually, so slot i keeps 0 and the
		// other slots avoid 0.
		if (roundActually != data_character.round_COUNT) {
			iconsRandRound[i] = iconsRand[roundActually];
		}
		for (int j = 0; j < iconsRandRound.Length; j++) {
			if (j == i) continue;
			do {
				iconsRandRound[j] = Random.Range(0, (controller_gamePairs.Boards[Game_name_To_int()].howManyIcons));
				bool equal = false;
				for (int k = 0; k < j; k++) {
					if (iconsRandRound[j] == iconsRandRound[k]) {
						equal = true;
					}
				}
				if (iconsRandRound[i] == iconsRandRound[j]) {
					equal = true;
				}
				if (!equal) {
					break;
				}
			} while (true);
		}
	}

	public virtual void Game_Round() {
		// The guard keeps the index inside iconsRand, which holds exactly round_COUNT entries.
		if (roundActually != data_character.round_COUNT) {
			iconGuessing.sprite = controller_gamePairs.Boards[Game_name_To_int()].iconsA[iconsRand[roundActually]];
		}
		GenerateIconsForRound();
		for (int i = 0; i < data_character.iconsToFind_COUNT; i++) {
			iconsToFind[i].GetComponent<imageToFindBTN>().id_icon = iconsRandRound[i];
			iconsToFind[i].GetComponent<Image>().sprite = controller_gamePairs.Boards[Game_name_To_int()].iconsB[iconsRandRound[i]];
			iconsToFind[i].GetComponent<Button>().interactable = true;
		}
	}

	public void NextRound_BTN() {
		BlockedButtonAction(true);
		roundActually++;
		Game_Round();
	}
}
