/*
 * Runs the main menu scene: id chooses which of three panels is visible, and every frame
 * managePanels applies that choice while mainMenu.Audio mirrors the stored Audio preference.
 * Button handlers play click clip 0, then either change id or write the static data_character
 * fields and load the loading scene, which reads those fields to choose the next scene.
 * SoundController.Initialize has to run before any Play, because it finds the AudioSource that
 * Play uses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Controller_gameMenu : MonoBehaviour {
	[Header("Main")]
	public panelId id;

	public SoundController sound = new SoundController();
	#region Panel
	[Header("Panels")]
	public mainMenu mainMenuPanel = new mainMenu();
	public singleMenu singleMenuPanel = new singleMenu();
	public quitGame quitGamePanel = new quitGame();
	#endregion

	void Start() {
		sound.Initialize();
		id = panelId.mainMenu;
	}

	void Update() {
		managePanels();
		mainMenuPanel.Audio();
	}

	/// <summary>
	/// Exactly one panel is set on, the one matching id, and the others off, so changing id alone
	/// switches panels on the next frame.
	/// </summary>
	void managePanels() {
		if (id == panelId.mainMenu)
			mainMenuPanel.changeAction(onOff.on);
		else
			mainMenuPanel.changeAction(onOff.off);
		if (id == panelId.singleMenu)
			singleMenuPanel.changeAction(onOff.on);
		else
			singleMenuPanel.changeAction(onOff.off);
		if (id == panelId.quitGame)
			quitGamePanel.changeAction(onOff.on);
		else
			quitGamePanel.changeAction(onOff.off);

		mainMenuPanel.OnOffPanel();
		singleMenuPanel.OnOffPanel();
		quitGamePanel.OnOffPanel();
	}

	public void Quit_BTN() {
		sound.Play(0);
		id = panelId.quitGame;
	}

	public void SingleMenu_BTN() {
		sound.Play(0);
		id = panelId.singleMenu;
	}

	public void Arcade_BTN() {
		StartCoroutine(Arcade_IE());
	}

	/// <summary>
	/// Waiting for the click clip's length lets the sound finish before the scene changes.
	/// </summary>
	IEnumerator Arcade_IE() {
		sound.Play(0);
		data_character.Game_type = game_type.arcade;
		data_character.roundLoad = "gamePairs";
		data_character.round_COUNT = 10;
		yield return new WaitForSeconds(sound.audio_list[0].length);
		SceneManager.LoadSceneAsync("loading");
	}

	public void Audio_BTN() {
		sound.Play(0);
		// Toggles Audio between 0 and 1; mainMenu.Audio turns it into the listener volume on the
		// next frame.
		if (PlayerPrefs.GetInt("Audio") == 0)
			PlayerPrefs.SetInt("Audio", 1);
		else
			PlayerPrefs.SetInt("Audio", 0);
	}

	public void BelviZaLink_BTN() {
		sound.Play(0);
		Application.OpenURL("https://play.google.com/store/apps/developer?id=example+studio");
	}

	public void ReturnMainMenu_BTN() {
		sound.Play(0);
		id = panelId.mainMenu;
	}

	public void Single_BTN(string Game_name) {
		data_character.Game_name = Game_name;
		if (Game_name == "shapes")
			data_character.iconsToFind_COUNT = 6;
		else
			data_character.iconsToFind_COUNT = 10;
		// A name matched by no case leaves round_COUNT at its previous value.
		switch (Game_name) {
			case "various":
				data_character.round_COUNT = 30;
				break;
			case "animals":
				data_character.round_COUNT = 25;
				break;
			case "proffesions":
				data_character.round_COUNT = 10;
				break;
			case "colours":
				data_character.round_COUNT = 15;
				break;
			case "shapes":
				data_character.round_COUNT = 10;
				break;
			case "shadows":
				data_character.round_COUNT = 50;
				break;
		}
		StartCoroutine(Single_IE());
	}

	IEnumerator Single_IE() {
		sound.Play(0);
		data_character.Game_type = game_type.single;
		data_character.roundLoad = "gamePairs";
		yield return new WaitForSeconds(sound.audio_list[0].length);
		SceneManager.LoadSceneAsync("loading");
	}

	public void Yes_BTN() {
		StartCoroutine(Yes_IE());
	}

	IEnumerator Yes_IE() {
		sound.Play(0);
		yield return new WaitForSeconds(sound.audio_list[0].length);
		sound.Play(1);
		yield return new WaitForSeconds(sound.audio_list[1].length);
		Application.Quit();
	}

	public void No_BTN() {
		sound.Play(0);
		id = panelId.mainMenu;
	}
}

public class Panel {
	public GameObject panel;
	public onOff action;

	internal void changeAction(onOff action) {
		this.action = action;
	}
	internal void OnOffPanel() {
		if (action == onOff.on)
			panel.SetActive(true);
		if (action == onOff.off)
			panel.SetActive(false);
	}
}
[System.Serializable]
public class mainMenu : Panel {
	public GameObject offAudio;

	internal void Audio() {
		// The stored 0 or 1 becomes the volume directly, and offAudio shows whenever the flag is
		// not 1.
		AudioListener.volume = PlayerPrefs.GetInt("Audio");
		if (PlayerPrefs.GetInt("Audio") == 1)
			offAudio.SetActive(false);
		else
			offAudio.SetActive(true);
	}
}
[System.Serializable]
public class singleMenu : Panel { }
[System.Serializable]
public class quitGame : Panel { }
[System.Serializable]
public class SoundController {
	public AudioSource audioPanel;
	public List<AudioClip> audio_list = new List<AudioClip>();

	internal void Initialize() {
		if (PlayerPrefs.GetInt("Audio") > 0)
			AudioListener.volume = 1.0f;
		else
			AudioListener.volume = 0.0f;
		// Play uses this source, so a GameObject named SOUNDMANAGER with an AudioSource must exist
		// when Initialize runs.
		audioPanel = GameObject.Find("SOUNDMANAGER").GetComponent<AudioSource>();
	}

	/// <summary>
	/// All clips share one source, so a new Play replaces a clip that is still playing.
	/// </summary>
	internal void Play(int id) {
		audioPanel.clip = audio_list[id];
		audioPanel.Play();
	}
}
