/*
 * Level picker that stores the chosen level as index plus one and opens the environment selection
 * scene instead of the level itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionScriptScroll : MonoBehaviour
{


    void Start()
    {
        Time.timeScale = 1;
        int totalLevels = PlayerPrefs.GetInt("totalLevels", 1);

    }

    public void LevelButtonClicked(int level)
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("CurrentLevel", level + 1);
        // The loading overlay is found by the name "Loading" and shown by enabling its Image.
        GameObject.Find("Loading").GetComponent<Image>().enabled = true;
        Application.LoadLevel("Environment Selection");
    }


    public void BackButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        Application.LoadLevel("MainMenu");
    }
}
