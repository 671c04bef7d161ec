/*
 * Runs the arcade mode on top of game: arcadeNR_LIST holds a sequence of boards, arcadeNr is the
 * index of the current one and stars_COUNT the index of the last star still held, so three wrong
 * answers push it below zero. Update calls GameEnd every frame, which shows EndPanel when the last
 * board ends and otherwise opens a per-board panel offering retry or next; NextBoard_BTN then
 * advances through Reset_All.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class arcade : game {
	public GameObject[] EndPanelForBoard_STARS = new GameObject[3];
	public GameObject EndPanelForBoard;
	public GameObject EndPanelForBoard_NEXT;
	public GameObject EndPanelForBoard_REPEAT;
	public GameObject roundArcade_TXT;
	public GameObject arcadeNr_TXT;
	bool EndPanelForBoard_SWITCH;
	int arcadeNr;
	internal int stars_COUNT;
	public GameObject[] stars = new GameObject[3];

	public Sprite star_SMILE;

	#region Class
	public List<arcadeNRSettings> arcadeNR_LIST = new List<arcadeNRSettings>();
	#endregion

	/// <summary>
	/// arcadeNr starts at -1 because base.Start calls Reset_All, which increments it to 0 for the
	/// first board.
	/// </summary>
	public override void Start() {
		arcadeNr = -1;
		base.Start();
	}

	public override void Update() {
		base.Update();
		roundArcade_TXT.GetComponent<Text>().text = "Round " + (roundActually + 1).ToString();
		arcadeNr_TXT.GetComponent<Text>().text = (arcadeNr + 1).ToString();

		GameEnd();
	}

	public override void GameEnd() {
		// A board ends when the stars run out or every round is played; the activeSelf check keeps
		// an already shown board panel from being rebuilt.
		if (stars_COUNT < 0 || roundActually == data_character.round_COUNT) {
			particles.SetActive(false);
			if (arcadeNr == arcadeNR_LIST.Count - 1) {
				EndPanel.SetActive(true);
			}
			else if (!EndPanelForBoard.activeSelf) {
				StartCoroutine(waitToEndGame());
			}
		}
		if (stars_COUNT > 0 && roundActually != data_character.round_COUNT) {
			particles.SetActive(true);
			EndPanelForBoard.SetActive(false);
		}
	}

	/// <summary>
	/// A lost board gets the retry button and clip 8, a cleared one the next button and clip 9. The
	/// loop animates the end-panel stars above stars_COUNT: at 0 it runs for indices 2 and 1, at -1
	/// for all three, at 2 for none.
	/// </summary>
	IEnumerator waitToEndGame() {
		yield return new WaitForSeconds(0.02f);
		if (stars_COUNT < 0) {
			EndPanelForBoard_REPEAT.SetActive(true);
			EndPanelForBoard_NEXT.SetActive(false);
			EndPanelForBoard.GetComponent<AudioSource>().clip = sound.audio_list[8];
		}
		else {
			EndPanelForBoard_REPEAT.SetActive(false);
			EndPanelForBoard_NEXT.SetActive(true);
			EndPanelForBoard.GetComponent<AudioSource>().clip = sound.audio_list[9];
		}
		EndPanelForBoard.SetActive(true);
		for (int i = 2; i > stars_COUNT; i--) {
			EndPanelForBoard_STARS[i].GetComponent<Animator>().enabled = true;
		}
	}

	public override void InitializeForStartGame() {
		base.InitializeForStartGame();
		EndPanelForBoard.SetActive(false);
		if (data_character.Game_type == game_type.arcade) {
			roundArcade_TXT.SetActive(true);
			arcadeNr_TXT.SetActive(true);
			foreach (GameObject go in stars) go.SetActive(true);
		}
		else {
			roundArcade_TXT.SetActive(false);
			arcadeNr_TXT.SetActive(false);
			foreach (GameObject go in stars) go.SetActive(false);
		}
	}

	public override void Reset_All() {
		roundActually = 0;
		arcadeNr++;
		stars_COUNT = 2;//3 - 1
		// Board settings are copied into data_character before base.Reset_All, which uses
		// Game_name and iconsToFind_COUNT to lay out the choices and draw the round icons.
		data_character.Game_name = arcadeNR_LIST[arcadeNr].game_name;
		data_character.iconsToFind_COUNT = arcadeNR_LIST[arcadeNr].iconsToFind_COUNT;

		for (int i = 0; i < stars.Length; i++) {
			stars[i].SetActive(false);
		}

		for (int i = 0; i < stars.Length; i++) {
			stars[i].GetComponent<Animator>().enabled = false;
			stars[i].GetComponent<RectTransform>().localScale = new Vector3(0.7f, 0.7f, 0.7f);
			stars[i].GetComponent<Image>().color = new Color(255, 255, 255, 255);
		}

		for (int i = 0; i < stars.Length; i++) {
			stars[i].SetActive(true);
		}

		foreach (GameObject go in EndPanelForBoard_STARS) go.GetComponent<Animator>().enabled = false;
		base.Reset_All();
	}

	/// <summary>
	/// For B boards the sides swap: the icon to guess comes from iconsB and the choices from
	/// iconsA, the reverse of base.Game_Round.
	/// </summary>
	public override void Game_Round() {
		if (arcadeNR_LIST[arcadeNr].A_OR_B == imageAORB.A) {
			base.Game_Round();
		}
		else {
			if (roundActually != data_character.round_COUNT) {
				iconGuessing.sprite = controller_gamePairs.Boards[Game_name_To_int()].iconsB[iconsRand[roundActually]];
			}
			GenerateIconsForRound();
			for (int i = 0; i < data_character.iconsToFind_COUNT; i++) {
				iconsToFind[i].GetComponent<imageToFindBTN>().id_icon = iconsRandRound[i];
				iconsToFind[i].GetComponent<Image>().sprite = controller_gamePairs.Boards[Game_name_To_int()].iconsA[iconsRandRound[i]];
				iconsToFind[i].GetComponent<Button>().interactable = true;
			}
		}
	}

	/// <summary>
	/// Puts the three end-panel stars back at fixed positions with no rotation and the star_SMILE
	/// sprite, then hides the panel and loads the next board.
	/// </summary>
	public void NextBoard_BTN() {
		EndPanelForBoard_STARS[2].GetComponent<RectTransform>().localPosition = new Vector3(-417, 170, 0);
		EndPanelForBoard_STARS[2].GetComponent<RectTransform>().rotation = Quaternion.Euler(0, 0, 0);
		EndPanelForBoard_STARS[2].GetComponent<Image>().sprite = star_SMILE;
		EndPanelForBoard_STARS[1].GetComponent<RectTransform>().localPosition = new Vector3(-23, 170, 0);
		EndPanelForBoard_STARS[1].GetComponent<RectTransform>().rotation = Quaternion.Euler(0, 0, 0);
		EndPanelForBoard_STARS[1].GetComponent<Image>().sprite = star_SMILE;
		EndPanelForBoard_STARS[0].GetComponent<RectTransform>().localPosition = new Vector3(369, 170, 0);
		EndPanelForBoard_STARS[0].GetComponent<RectTransform>().rotation = Quaternion.Euler(0, 0, 0);
		EndPanelForBoard_STARS[0].GetComponent<Image>().sprite = star_SMILE;

		EndPanelForBoard.SetActive(false);
		Reset_All();
	}

	/// <summary>
	/// Restarts from the first board in this scene, since base.Start's Reset_All raises arcadeNr
	/// from -1 to 0.
	/// </summary>
	public void Retry_BTN() {
		arcadeNr = -1;
		EndPanel.SetActive(false);
		base.Start();
	}

	public void Retry_BTN_Arcade() {
		reloadScene();
	}

	public void InvisibleAllOkOrWrond_IMG() {
		foreach (GameObject go in iconsToFind) go.GetComponent<imageToFindBTN>().okOrWrong_IMG.enabled = false;
	}
}
#region Class
[System.Serializable]
public class arcadeNRSettings {
	public string game_name;
	public int iconsToFind_COUNT;
	public imageAORB A_OR_B;
}
#endregion
