/*
 * Registers a builder for each of the four scenes in Engine.scenes; when Engine.Frame switches
 * scenes it runs that builder, which creates GameObjects, adds the script components, fills the
 * fields those scripts read and hooks each button's onClick to a handler on them. Every GameObject
 * joins Engine.objects as it is constructed, so the order of calls here is also the order
 * Engine.Clickable uses: an enabled, click-catching Image made later covers the buttons made
 * before it, unless it is their child or carries a Button itself.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's four scenes as their scene files would: objects, the fields the scripts read,
/// and each button wired to its handler.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Only fills the table; nothing is built until SceneManager.LoadScene names a scene and the
	/// next Engine.Frame runs its builder.
	/// </summary>
	public static void Register() {
		Engine.scenes["intro"] = Intro;
		Engine.scenes["gameMenu"] = GameMenu;
		Engine.scenes["loading"] = Loading;
		Engine.scenes["gamePairs"] = GamePairs;
	}

	static void Intro() {
		var soundManager = new GameObject("SOUNDMANAGER");
		soundManager.AddComponent<AudioSource>();
		soundManager.AddComponent<dont>();
		new GameObject("intro").AddComponent<intro>();
	}

	static void GameMenu() {
		var menu = new GameObject("menu").AddComponent<Controller_gameMenu>();
		menu.sound.audio_list = new List<AudioClip> { Clip("click", 0.2f), Clip("farewell", 1.5f) };

		var main = menu.mainMenuPanel.panel = Make("MainPanel");
		Btn("Single", main, menu.SingleMenu_BTN);
		Btn("Arcade", main, menu.Arcade_BTN);
		// offAudio is a child of the Audio button and catches no clicks; left catching, it would
		// be a later, non-button image covering Single and Arcade, which are made before it.
		menu.mainMenuPanel.offAudio = Img("offAudio", Btn("Audio", main, menu.Audio_BTN), "offAudio", false).gameObject;
		Btn("Studio", main, menu.BelviZaLink_BTN);
		Btn("Quit", main, menu.Quit_BTN);

		var single = menu.singleMenuPanel.panel = Make("SinglePanel");
		// Each foreach iteration has its own name variable, so every lambda passes its own
		// category rather than the last one.
		foreach (string name in new[] { "various", "animals", "proffesions", "colours", "shapes", "shadows" })
			Btn(name, single, () => menu.Single_BTN(name));
		Btn("Return", single, menu.ReturnMainMenu_BTN);

		var quit = menu.quitGamePanel.panel = Make("QuitPanel");
		Txt("question", quit).text = "Quit the game?";
		Btn("Yes", quit, menu.Yes_BTN);
		Btn("No", quit, menu.No_BTN);
	}

	static void Loading() {
		new GameObject("loading").AddComponent<_loading>().loadingScree_SCROLLBAR = Img("bar", null, "bar");
	}

	static void GamePairs() {
		var controller = new GameObject("controller").AddComponent<Controller_gamePairs>();
		// animals, proffesions, colours, shapes, shadows, various
		string[] boards = { "animals", "proffesions", "colours", "shapes", "shadows", "various" };
		// Paired with boards by index: animals gets 25, proffesions 10, and so on, so the two
		// arrays must stay the same length.
		int[] icons = { 25, 10, 15, 10, 50, 30 };
		for (int i = 0; i < boards.Length; i++)
			controller.Boards.Add(new IconsBoard { nameBoard = boards[i], howManyIcons = icons[i], iconsA = new List<Sprite>(), iconsB = new List<Sprite>() });

		var background = Img("background", null, null);
		var picture = Img("picture", null, null);
		var particles = Make("particles");
		particles.AddComponent<ParticleRenderer>();
		var score = Txt("score", null).gameObject;
		var tiles = new List<GameObject>();
		var tileScripts = new List<imageToFindBTN>();
		for (int i = 1; i <= 10; i++) {
			var tile = Make("tile" + i);
			var script = tile.AddComponent<imageToFindBTN>();
			tile.AddComponent<Button>().onClick.AddListener(script.OnClick_BTN);
			tile.AddComponent<Image>();
			// The mark is a child of its tile and catches no clicks, so it never blocks its tile
			// or the tiles made after it.
			script.okOrWrong_IMG = Img("mark" + i, tile, null, false);
			script.ok_IMG = Resources.Load<Sprite>("ok");
			script.wrong_IMG = Resources.Load<Sprite>("wrong");
			tiles.Add(tile);
			tileScripts.Add(script);
		}
		var sounds = new List<AudioClip> {
			Clip("right1", 0.4f), Clip("right2", 0.4f), Clip("right3", 0.4f), Clip("right4", 0.4f),
			Clip("wrong1", 0.4f), Clip("wrong2", 0.4f), Clip("wrong3", 0.4f), Clip("back", 0.3f), Clip("boardLost", 1f), Clip("boardWon", 1f)
		};
		var singlePanel = controller.gameSingle_PANEL = Make("SingleGame");
		var arcadePanel = controller.gameArcade_PANEL = Make("ArcadeGame");
		var single = controller.singleGame = singlePanel.AddComponent<single>();
		var arcade = controller.arcadeGame = arcadePanel.AddComponent<arcade>();
		// Both modes share one picture, particles object, background, score text, tile list and
		// sound list; only the panel and the script in use differ.
		foreach (game game in new game[] { single, arcade }) {
			game.controller_gamePairs = controller;
			game.iconGuessing = picture;
			game.particles = particles;
			game.background_IMG = background;
			game.background_SPRITE = Resources.Load<Sprite>("background");
			game.score_TXT = score;
			game.iconsToFind = tiles;
			game.sound.audio_list = sounds;
		}
		foreach (var script in tileScripts) {
			script.singleGame = single;
			script.arcadeGame = arcade;
		}

		for (int i = 0; i < boards.Length; i++)
			single.particlesMaterials[i] = Resources.Load<Material>(boards[i] + "Particles");
		// The end panel is made after the ten tiles and catches clicks, so while it is active
		// Engine.Clickable treats every tile as covered; its Retry and Back children are buttons,
		// so they stay clickable.
		single.EndPanel = Img("SingleEnd", singlePanel, "endPanel").gameObject;
		single.EndPanel_Score = Txt("EndScore", single.EndPanel);
		Btn("Retry", single.EndPanel, single.Retry_BTN);
		Btn("Back", single.EndPanel, single.BackMenu_BTN);

		for (int i = 0; i < 3; i++)
			arcade.stars[i] = Star("star" + (i + 1), arcadePanel);
		arcade.roundArcade_TXT = Txt("round", arcadePanel).gameObject;
		arcade.arcadeNr_TXT = Txt("board", arcadePanel).gameObject;
		arcade.EndPanelForBoard = Img("BoardEnd", arcadePanel, "boardEndPanel").gameObject;
		arcade.EndPanelForBoard.AddComponent<AudioSource>();
		for (int i = 0; i < 3; i++)
			arcade.EndPanelForBoard_STARS[i] = Star("boardStar" + (i + 1), arcade.EndPanelForBoard);
		arcade.EndPanelForBoard_NEXT = Btn("NEXT", arcade.EndPanelForBoard, arcade.NextBoard_BTN);
		arcade.EndPanelForBoard_REPEAT = Btn("REPEAT", arcade.EndPanelForBoard, arcade.Retry_BTN_Arcade);
		arcade.star_SMILE = Resources.Load<Sprite>("starSmile");
		arcade.EndPanel = Img("ArcadeEnd", arcadePanel, "arcadeEndPanel").gameObject;
		Btn("Retry", arcade.EndPanel, arcade.Retry_BTN);
		Btn("Back", arcade.EndPanel, arcade.BackMenu_BTN);
		// Three arcade boards in order, each naming one of the boards above, a count for
		// iconsToFind_COUNT and A or B for A_OR_B.
		arcade.arcadeNR_LIST = new List<arcadeNRSettings> {
			new arcadeNRSettings { game_name = "animals", iconsToFind_COUNT = 10, A_OR_B = imageAORB.A },
			new arcadeNRSettings { game_name = "shapes", iconsToFind_COUNT = 6, A_OR_B = imageAORB.B },
			new arcadeNRSettings { game_name = "colours", iconsToFind_COUNT = 10, A_OR_B = imageAORB.A }
		};
	}

	static GameObject Make(string name, GameObject parent = null) {
		var go = new GameObject(name);
		// A null parent leaves a root object; with a parent, Engine's Root walks up to the root
		// when a scene change decides what is kept.
		go.transform.parent = parent?.transform;
		return go;
	}

	static GameObject Btn(string name, GameObject parent, Action onClick) {
		var go = Make(name, parent);
		go.AddComponent<Button>().onClick.AddListener(onClick);
		return go;
	}

	static Text Txt(string name, GameObject parent) => Make(name, parent).AddComponent<Text>();

	/// <summary>
	/// catchesClicks is the image's raycast target: a panel's image covers the buttons drawn before it.
	/// </summary>
	static Image Img(string name, GameObject parent, string sprite, bool catchesClicks = true) {
		var image = Make(name, parent).AddComponent<Image>();
		// A null sprite skips Resources.Load and leaves the image empty, and Program's Show then
		// prints no sprite for it.
		image.sprite = sprite == null ? null : Resources.Load<Sprite>(sprite);
		image.raycastTarget = catchesClicks;
		return image;
	}

	static GameObject Star(string name, GameObject parent) {
		var star = Img(name, parent, "star", false).gameObject;
		// The Animator starts disabled; Show reports (animating) only for an enabled one.
		star.AddComponent<Animator>().enabled = false;
		return star;
	}

	/// <summary>
	/// Mono at 44100 Hz: the sample count is seconds times 44100, truncated, and AudioClip.length
	/// divides it back, so 0.4 gives 17640 samples and a length of 0.4.
	/// </summary>
	static AudioClip Clip(string name, float seconds) => AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
}
