/*
 * Shows an ad if one is ready, waits two seconds, then loads the scene named in
 * data_character.roundLoad while filling the bar with its progress; activation is held back until
 * loading reaches 0.9, so a progress of 0.45 fills half the bar.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class _loading : MonoBehaviour {
	public Image loadingScree_SCROLLBAR;

	void Start() {
		loadingScree_SCROLLBAR.fillAmount = 0f;
		ShowAd();
		StartCoroutine(wait());
	}

	public void ShowAd() {
		if (Advertisement.IsReady()) {
			Advertisement.Show();
		}
	}

	IEnumerator wait() {
		yield return new WaitForSeconds(2.0f);
		StartCoroutine(AsynchronousLoad());
	}

	IEnumerator AsynchronousLoad() {
		AsyncOperation async = SceneManager.LoadSceneAsync(data_character.roundLoad);
		async.allowSceneActivation = false;//automatyczne przejście do nowego pliku
		while (!async.isDone) {
			// [0; 0.9] > [0; 1]
			loadingScree_SCROLLBAR.fillAmount = Mathf.Clamp01(async.progress / 0.9f);
			if (async.progress == 0.9f) {
				async.allowSceneActivation = true;
			}
			yield return null;
		}
	}
}
