/*
 * Main menu. It activates Google Play Games and signs in asynchronously, then shows the menu
 * buttons. The rate and exit dialogs swap places with the buttons. Play stores ModeSelection 1 and
 * loads bus selection after a one-second delay. Free mode stores 0 and opens environment
 * selection. A launch counter in prefs shows the rate dialog on every third start until the user
 * taps Like.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class MainMenuScriptNew : MonoBehaviour
{
    public GameObject MainMenuButtons;
    public GameObject RateUsDialog;
    public GameObject ExitDialog;
    public GameObject Loading;
    private void Awake() {
        AdsController.instance.ShowBannerTR();
	}
    void Start()
    {
        Time.timeScale = 1;
        PlayGamesPlatform.Activate();
        // The callback runs later. The cast to PlayGamesPlatform relies on Activate having made it
        // the active social platform.
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                Debug.Log("Login Success");
                ((PlayGamesPlatform)Social.Active).SetGravityForPopups(GooglePlayGames.BasicApi.Gravity.BOTTOM);
            }
            else
            {
                Debug.Log("Login Failed");
            }
        });

        RateUsDialog.SetActive(false);
        ExitDialog.SetActive(false);
        MainMenuButtons.SetActive(true);

        // The counter defaults to 1, so the dialog appears when the stored value is 3, 6, 9 and so
        // on. Example: a stored value of 3 shows the dialog and saves 4.
        int showDialogRate = PlayerPrefs.GetInt("ShowRateDialog", 1);
        int alredyRated = PlayerPrefs.GetInt("AlreadyRated");
        if (alredyRated == 0 && (showDialogRate % 3) == 0)
        {
            ShowRateDialog();
        }
        showDialogRate++;
        PlayerPrefs.SetInt("ShowRateDialog", showDialogRate);
    }
	public void ShowLeaderBoard()
	{
		Social.ShowLeaderboardUI ();
	}

	public void ShowAchievement(){
		Debug.Log ("Achievements");
		Social.ShowAchievementsUI ();
	}


    public void FreeModeButtonClicked()
    {        
        PlayerPrefs.SetInt("ModeSelection", 0);
        Application.LoadLevel("Environment Selection");      
    }

    public void PlayButtonClicked()
    {        
        AdsController.instance.ShowIntertestial();
        AdmobScript.instance.HideBannerView();
        PlayerPrefs.SetInt("ModeSelection", 1);
        Loading.SetActive(true);
        StartCoroutine("Play");        
    }

    IEnumerator Play()
    {        
        yield return new WaitForSeconds(1);
        Application.LoadLevel("BusSelection");
        
    }
    void Update()
    {
        // On Android, Unity maps the back button to Escape.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ShowExitDialog();            
        }
    }

    public void ShowRateDialog()
    {
        RateUsDialog.SetActive(true);
        MainMenuButtons.SetActive(false);
    }

    public void LikeButtonClicked()
    {
        // Saving AlreadyRated stops the dialog for good; Later leaves it, so the dialog returns on
        // a later multiple of three.
        PlayerPrefs.SetInt("AlreadyRated",1);
        RateUsDialog.SetActive(false);
        MainMenuButtons.SetActive(true);  
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.passenger.bus.snow.mountains.drive");      
    }

    public void LaterButtonClicked()
    {        
        RateUsDialog.SetActive(false);
        MainMenuButtons.SetActive(true);
    }


    public void ShowExitDialog()
    {
        MainMenuButtons.SetActive(false);
        ExitDialog.SetActive(true);
    }

    public void YesButtonClicked()
    {
        // Application.Quit has no effect in the editor.
        Application.Quit();        
    }

    public void NoButtonClicked()
    {
        MainMenuButtons.SetActive(true);
        ExitDialog.SetActive(false);
    }

    public void QuitButtonClicked()
    {
        ShowExitDialog();
    }

    public void MoreAppsButtonClicked()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
}
