/*
 * Single-player mode on top of game: Start also picks the particle material by board index,
 * GameEnd writes the final score onto the end panel, and Retry_IE replays the board after clip 7
 * finishes.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class single : game {
	[Header("Child")]
	public Material[] particlesMaterials = new Material[6];
	public Text EndPanel_Score;

	public override void Start() {
		base.Start();
		particles.GetComponent<ParticleRenderer>().material = particlesMaterials[Game_name_To_int()];
	}

	public override void Update() {
		base.Update();
		GameEnd();
	}

	public override void GameEnd() {
		base.GameEnd();
		if (roundActually == data_character.round_COUNT) {
			EndPanel_Score.text = "score: " + player_Score.ToString() + "/" + data_character.round_COUNT;
		}
	}

	public override void InitializeForStartGame() {
		base.InitializeForStartGame();
	}

	public void Retry_BTN() {
		StartCoroutine(Retry_IE());
	}

	IEnumerator Retry_IE() {
		sound.Play(7);
		yield return new WaitForSeconds(sound.audio_list[7].length);
		Reset_All();
		// InitializeForStartGame runs after Reset_All to hide the end panel again.
		InitializeForStartGame();
	}

}
