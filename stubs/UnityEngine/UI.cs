// Stand-in for Unity's UI, scene manager and Unity Ads, not Unity: only the members that src/ and
// example/ call. Clicks reach a button through Engine.Click.
using System;

namespace UnityEngine.UI {
	public class Image : Behaviour {
		public Sprite sprite;
		public Color color;
		public float fillAmount = 1f;
		public bool raycastTarget = true;
	}

	public class Text : Behaviour {
		public string text;
	}

	public class Button : Behaviour {
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent {
			Action listeners;

			public void AddListener(Action listener) => listeners += listener;

			public void Invoke() => listeners?.Invoke();
		}
	}
}

namespace UnityEngine.SceneManagement {
	/// <summary>
	/// The switch happens at the end of the frame; see Engine.Frame.
	/// </summary>
	public static class SceneManager {
		public static void LoadScene(string sceneName) => LoadSceneAsync(sceneName);

		public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.loading = new AsyncOperation { scene = sceneName };
	}
}

namespace UnityEngine.Advertisements {
	/// <summary>
	/// No ad network is reached from here: no ad is ever ready.
	/// </summary>
	public static class Advertisement {
		public static bool IsReady() => false;

		public static void Show() { }
	}
}
