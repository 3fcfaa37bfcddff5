/*
 * Buttons on the fail dialog. Both show an ad and set timeScale back to 1, because the fail screen
 * froze it at 0. One reloads the current scene; the other loads the menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameFailScript : MonoBehaviour {

    public void RestartButtonClicked()
    {
        AdsController.instance.ShowIntertestial();
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
    }

    public void HomeButtonClicked()
    {
        UnityAdsHelper.instance.ShowAd();
        Time.timeScale = 1;
        SceneManager.LoadSceneAsync("Mainmenu");
    }
}
