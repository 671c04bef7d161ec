/*
 * Drives the game through Engine as Program does, clicking buttons by name and running frames
 * until nothing waits, then checks the scene, the visible panels, sprites, texts, PlayerPrefs and
 * printed output. The constructor deletes the prefs file, captures Console output and launches to
 * the menu, so each test starts at the main panel. The helpers find only active objects, so a null
 * result means hidden or gone; RightTile and WrongTile read the current picture to choose a tile.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job, through the scenes as example/ builds them, from cleared PlayerPrefs. The
/// engine's state is static, so these run one at a time in this one class.
/// </summary>
public class GameTests {
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// xUnit builds a new instance for each test, so this runs before every test.
	/// </summary>
	public GameTests() {
		PlayerPrefs.DeleteAll();
		Console.SetOut(output);
		Launch();
	}

	static void Launch() {
		// Reset clears objects, coroutines and the pending load but not the scene table or
		// AudioListener.volume; Register just writes the same four entries again.
		Engine.Reset();
		Scenes.Register();
		SceneManager.LoadScene("intro");
		Engine.Run();
	}

	static void Click(string name) {
		// Engine.Click returns false for a missing, inactive, disabled, non-interactable or
		// covered button; the assertion turns that into a failure before any frame runs.
		Assert.True(Engine.Click(name), name + " cannot be clicked");
		Engine.Run();
	}

	static GameObject Find(string name) => GameObject.Find(name);

	static string Sprite(string name) => Find(name).GetComponent<Image>().sprite.name;

	static string Text(string name) => Find(name).GetComponent<Text>().text;

	static string Panels() => string.Join(",", new[] { "MainPanel", "SinglePanel", "QuitPanel" }.Where(p => Find(p) != null));

	static string[] Tiles() => Enumerable.Range(1, 10).Select(i => "tile" + i).Where(t => Find(t) != null).ToArray();

	static int StarsLost() => Enumerable.Range(1, 3).Count(i => Find("star" + i).GetComponent<Animator>().enabled);

	/// <summary>
	/// The tile that pairs with the picture: "shapesA (3)" pairs with "shapesB (3)" and back.
	/// </summary>
	static string RightTile() {
		string picture = Sprite("picture");
		// For "shapesA (3)" the last " (" is at 7, so side is 6, the A there becomes B and the
		// result is "shapesB (3)".
		int side = picture.LastIndexOf(" (") - 1;
		string pair = picture.Substring(0, side) + (picture[side] == 'A' ? 'B' : 'A') + picture.Substring(side + 1);
		// Single fails the test unless exactly one shown tile has that sprite.
		return Tiles().Single(t => Sprite(t) == pair);
	}

	/// <summary>
	/// Clickable skips a tile that can no longer be clicked, such as one already clicked wrong this
	/// round.
	/// </summary>
	static string WrongTile() => Tiles().First(t => t != RightTile() && Engine.Clickable(Find(t)));

	static void PlayRounds(int rounds) {
		for (int i = 0; i < rounds; i++) Click(RightTile());
	}

	static void StartGame(string category) {
		Click("Single");
		Click(category);
		Assert.Equal("gamePairs", Engine.scene);
	}

	[Fact]
	public void FirstLaunchTurnsSoundOnAndShowsTheMainPanel() {
		Assert.Equal(1, PlayerPrefs.GetInt("Audio"));
		Assert.Equal(1, PlayerPrefs.GetInt("Save"));
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal("gameMenu", Engine.scene);
		Assert.Equal("MainPanel", Panels());
	}

	[Fact]
	public void MenuShowsOnePanelAtATime() {
		Click("Single");
		Assert.Equal("SinglePanel", Panels());
		Click("Return");
		Assert.Equal("MainPanel", Panels());
		Click("Quit");
		Assert.Equal("QuitPanel", Panels());
		Click("No");
		Assert.Equal("MainPanel", Panels());
	}

	[Fact]
	public void AudioMutesAndTheSettingOutlivesARestart() {
		Click("Audio");
		Assert.Equal(0, PlayerPrefs.GetInt("Audio"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.NotNull(Find("offAudio"));
		Launch();
		Assert.Equal(0f, AudioListener.volume);
		Click("Audio");
		Assert.Equal(1f, AudioListener.volume);
		Assert.Null(Find("offAudio"));
	}

	[Fact]
	public void StudioLinkOpensTheStorePage() {
		Click("Studio");
		Assert.Contains("open: https://play.google.com/store/apps/developer?id=example+studio", output.ToString());
	}

	[Fact]
	public void SingleGamePlaysToItsEndPanel() {
		Click("Single");
		Assert.True(Engine.Click("shapes"));
		while (Engine.scene != "loading") Engine.Frame();
		var bar = Find("bar").GetComponent<Image>();
		Engine.Run();
		Assert.Equal(1f, bar.fillAmount);
		Assert.Equal("gamePairs", Engine.scene);
		Assert.NotNull(Find("SingleGame"));
		Assert.Null(Find("ArcadeGame"));
		Assert.Equal(6, Tiles().Length);
		Assert.Equal("score: 0/10", Text("score"));
		Click(RightTile());
		Assert.Equal("score: 1/10", Text("score"));
		Click(WrongTile());
		Assert.Equal("score: 1/10", Text("score"));
		PlayRounds(8);
		Assert.Equal("score: 9/10", Text("EndScore"));
		Assert.Empty(Tiles());
		Click("Retry");
		Assert.Null(Find("SingleEnd"));
		Assert.Equal("score: 0/10", Text("score"));
		Assert.Equal(6, Tiles().Length);
		PlayRounds(10);
		Click("Back");
		Assert.Equal("gameMenu", Engine.scene);
	}

	[Fact]
	public void ArcadeSpendsStarsAndMovesThroughItsBoards() {
		Click("Arcade");
		Assert.NotNull(Find("ArcadeGame"));
		for (int lost = 1; lost <= 3; lost++) {
			Click(WrongTile());
			Assert.Equal(lost, StarsLost());
		}
		Assert.NotNull(Find("REPEAT"));
		Assert.Null(Find("NEXT"));
		Click("REPEAT");
		Assert.Equal(0, StarsLost());
		Assert.Equal("1", Text("board"));
		PlayRounds(10);
		Assert.Null(Find("REPEAT"));
		Click("NEXT");
		Assert.Equal("2", Text("board"));
		Assert.Equal(6, Tiles().Length);
		Assert.StartsWith("shapesB", Sprite("picture"));
		Assert.All(Tiles(), t => Assert.StartsWith("shapesA", Sprite(t)));
		PlayRounds(10);
		Click("NEXT");
		PlayRounds(10);
		Assert.NotNull(Find("ArcadeEnd"));
	}

	[Fact]
	public void EscapeInAGameReturnsToTheMenuThroughLoading() {
		StartGame("animals");
		Engine.held = KeyCode.Escape;
		// A single frame: Input.GetKey sees Escape only during it, because Frame clears held at
		// its end.
		Engine.Frame();
		Assert.Equal("loading", Engine.scene);
		Engine.Run();
		Assert.Equal("gameMenu", Engine.scene);
	}

	[Fact]
	public void YesPlaysTheClickThenTheFarewellThenQuits() {
		Click("Quit");
		Click("Yes");
		Assert.True(Engine.quit);
		Assert.EndsWith("sound: click" + Environment.NewLine + "sound: farewell" + Environment.NewLine, output.ToString());
	}

	[Fact]
	public void UnknownCategoryFallsBackToTheFirstBoard() {
		data_character.round_COUNT = 10;
		((Controller_gameMenu)UnityEngine.Object.FindObjectsOfType(typeof(Controller_gameMenu))[0]).Single_BTN("dinosaurs");
		Engine.Run();
		Assert.StartsWith("animalsA", Sprite("picture"));
		Assert.Equal("score: 0/10", Text("score"));
	}

	[Fact]
	public void AWrongTileCannotBeClickedAgainInTheSameRound() {
		Click("Arcade");
		string wrong = WrongTile();
		Click(wrong);
		Assert.False(Engine.Click(wrong));
		Assert.Equal(1, StarsLost());
	}

	[Fact]
	public void ASecondSoundManagerIsDestroyed() {
		var kept = UnityEngine.Object.FindObjectsOfType(typeof(dont)).Single();
		SceneManager.LoadScene("intro");
		// The first frame builds intro again, adding another dont; the second runs Awake and Start
		// on the new components.
		Engine.Frame();
		Engine.Frame();
		Assert.Same(kept, UnityEngine.Object.FindObjectsOfType(typeof(dont)).Single());
	}
}
