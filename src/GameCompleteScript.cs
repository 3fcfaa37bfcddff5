using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GooglePlayGames.BasicApi;
using GooglePlayGames;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine.SocialPlatforms;

public class GameCompleteScript : MonoBehaviour
{
    public GameObject Loading;
    void OnEnable()
    {
        // Runs each time the dialog is enabled and reads CurrentLevel before either button raises
        // it. The cash bonus is added in the callback whatever the success flag says.
        if (PlayerPrefs.GetInt("CurrentLevel") == 1)
        {
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_FIRST_LEVEL", 100.0f, (bool success) =>
            {
                int userCash = PlayerPrefs.GetInt("UserCash");
                userCash = userCash + 1000;
                PlayerPrefs.SetInt("UserCash", userCash);
            });
        }
        if (PlayerPrefs.GetInt("CurrentLevel") == 15)
        {
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_ALL_LEVELS", 100.0f, (bool success) =>
            {
                int userCash = PlayerPrefs.GetInt("UserCash");
                userCash = userCash + 1000;
                PlayerPrefs.SetInt("UserCash", userCash);
            });
        }
    }

    public void NextButtonClicked()
    {
        AdsController.instance.ShowIntertestial();
        // ShowGameComplete set timeScale to 0. It must be 1 again before the coroutine, or
        // WaitForSeconds never ends.
        Time.timeScale = 1;
        int currentLevel = PlayerPrefs.GetInt("CurrentLevel", 1);

        // Home raises CurrentLevel the same way, so either button moves on to the next level.
        currentLevel++;

        PlayerPrefs.SetInt("CurrentLevel", currentLevel);
        // After level 15 this goes to the menu, and CurrentLevel stays at 16.
        if (currentLevel <= 15)
        {
            Loading.SetActive(true);
            StartCoroutine("Next");
        }
        else
        {
            Loading.SetActive(true);
            Application.LoadLevel("MainMenu");
        }
    }

    IEnumerator Next()
    {
        yield return new WaitForSeconds(2f);
        int currentLevel = PlayerPrefs.GetInt("CurrentLevel", 1);
        // Scenes "Level1" to "Level15" must be in the build.
        Application.LoadLevel("Level" + currentLevel);
    }

    public void HomeButtonClicked()
    {
        UnityAdsHelper.instance.ShowAd();
        Time.timeScale = 1;
        int currentLevel = PlayerPrefs.GetInt("CurrentLevel", 1);

        currentLevel++;

        PlayerPrefs.SetInt("CurrentLevel", currentLevel);

        Loading.SetActive(true);
        StartCoroutine("Home");
    }

    IEnumerator Home()
    {
        yield return new WaitForSeconds(2f);
        Application.LoadLevel("Mainmenu");
    }
}
