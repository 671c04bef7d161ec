using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The engine's part: loads intro, then reads `click NAME` or `key Escape` and shows the screen as text.
Scenes.Register();
SceneManager.LoadScene("intro");
Engine.Run();
Show();
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null) {
	line = line.Trim();
	if (line.StartsWith("click ")) {
		string name = line.Substring(6).Trim();
		if (!Engine.Click(name)) {
			Console.WriteLine(name + " cannot be clicked now");
			continue;
		}
	}
	else if (line == "key Escape")
		Engine.held = KeyCode.Escape;
	else {
		Console.WriteLine("unknown command: " + line + " (click NAME, key Escape)");
		continue;
	}
	Engine.Run();
	if (!Engine.quit) Show();
}

/// Each object on screen that shows something: its text, its image's sprite, and [click] where it
/// is a button that can be clicked now.
static void Show() {
	Console.WriteLine("== " + Engine.scene + " ==");
	foreach (var go in Engine.objects) {
		if (!go.activeInHierarchy) continue;
		var parts = new List<string>();
		if (go.GetComponent<Text>() is Text text && text.enabled) parts.Add("\"" + text.text + "\"");
		if (go.GetComponent<Image>() is Image image && image.enabled && image.sprite != null) parts.Add(image.sprite.name);
		if (go.GetComponent<ParticleRenderer>() is ParticleRenderer particles) parts.Add(("particles " + particles.material?.name).Trim());
		if (go.GetComponent<Animator>() is Animator animator && animator.enabled) parts.Add("(animating)");
		if (Engine.Clickable(go)) parts.Add("[click]");
		else if (go.GetComponent<Button>() != null) parts.Add("(button)");
		if (parts.Count > 0) Console.WriteLine("  " + go.name + ": " + string.Join("  ", parts));
	}
}
