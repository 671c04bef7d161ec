/*
 * Handles a click on one choice button: it compares id_icon with the round's target in the active
 * mode's game, updates the score and the ok or wrong mark, plays a random clip and blocks the
 * buttons, then OnClick_IE advances the round half a second later. In arcade a wrong click costs a
 * star and leaves the round open for another try.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class imageToFindBTN : MonoBehaviour {
	public int id_icon;
	public Image okOrWrong_IMG;
	public Sprite ok_IMG;
	public Sprite wrong_IMG;
	public single singleGame;
	public arcade arcadeGame;
	bool arcade_SWITCH;

	void Start() {
		okOrWrong_IMG.enabled = false;
	}

	public void OnClick_BTN() {
		arcadeGame.unBlockButton();
		gameObject.GetComponent<Button>().interactable = false;
		int randSound;
		if (data_character.Game_type == game_type.single) {
			if (singleGame.iconsRand[singleGame.roundActually] == id_icon) {
				// Random.Range with ints excludes the maximum, so a hit plays clip 0 to 3 and a
				// miss plays clip 4 to 6.
				randSound = Random.Range(0, 4);
				singleGame.player_Score++;
				okOrWrong_IMG.enabled = true;
				okOrWrong_IMG.sprite = ok_IMG;
			}
			else {
				randSound = Random.Range(4, 7);
				okOrWrong_IMG.enabled = true;
				okOrWrong_IMG.sprite = wrong_IMG;
			}
			singleGame.BlockedButtonAction(false);
			StartCoroutine(OnClick_IE(randSound));

		}
		if (data_character.Game_type == game_type.arcade) {
			if (arcadeGame.iconsRand[arcadeGame.roundActually] == id_icon) {
				arcadeGame.InvisibleAllOkOrWrond_IMG();
				randSound = Random.Range(0, 4);
				arcadeGame.player_Score++;
				arcade_SWITCH = false;
				okOrWrong_IMG.enabled = true;
				okOrWrong_IMG.sprite = ok_IMG;
			}
			else {
				arcadeGame.InvisibleAllOkOrWrond_IMG();
				randSound = Random.Range(4, 7);
				okOrWrong_IMG.enabled = true;
				arcade_SWITCH = true;
				okOrWrong_IMG.sprite = wrong_IMG;
				// The star at the current stars_COUNT is animated before the count drops, so the
				// first miss takes star 2 and the third takes star 0.
				arcadeGame.stars[arcadeGame.stars_COUNT].GetComponent<Animator>().enabled = true;
				arcadeGame.stars_COUNT--;
			}
			arcadeGame.BlockedButtonAction(false);
			StartCoroutine(OnClick_IE(randSound));
		}
	}

	public IEnumerator OnClick_IE(int randSound) {

		if (data_character.Game_type == game_type.single) {
			singleGame.sound.Play(randSound);
			yield return new WaitForSeconds(0.5f);
			okOrWrong_IMG.enabled = false;
			if (singleGame.roundActually != data_character.round_COUNT) { //for end panel of single game
				singleGame.NextRound_BTN();
			}
		}
		if (data_character.Game_type == game_type.arcade) {
			arcadeGame.sound.Play(randSound);
			yield return new WaitForSeconds(0.5f);
			if (!arcade_SWITCH) {
				okOrWrong_IMG.enabled = false;
				if (arcadeGame.roundActually != data_character.round_COUNT) { //for end panel of arcade game
					arcadeGame.NextRound_BTN();
				}
			}
			else {
				arcadeGame.BlockedButtonAction(true);
			}
		}
	}
}
