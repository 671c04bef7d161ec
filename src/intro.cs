using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class intro : MonoBehaviour
{
    // Start is called before the first frame update
    internal IEnumerator Start()
    {
        // The first launch has no stored Save flag, so sound is on by default.
        if(PlayerPrefs.GetInt("Save") == 0){
            PlayerPrefs.SetInt("Audio",1);
            PlayerPrefs.SetInt("Save",1);
        }

        yield return new WaitForSeconds(4.0f);
        
        data_character.roundLoad = "gameMenu";

        SceneManager.LoadSceneAsync("gameMenu");
    }

    // Update is called once per frame
    void Update()
    {
        // Applies the stored 0/1 audio flag as the volume on every frame of the intro.
        AudioListener.volume = PlayerPrefs.GetInt("Audio");
    }
}
