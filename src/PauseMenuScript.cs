/*
 * Pause menu. Pausing sets the time scale to 0 and picks an ad using a persisted ShowAd counter.
 * Resume sets the time scale back to 1. Restart and Home first restore the time scale, then show
 * the loading screen and load a scene after 2 seconds. The control options save Controls (1
 * buttons, 2 steering, 3 tilt) and tiltEnabled, and switch the matching check marks and input
 * widgets.
 */
using UnityEngine;
using System.Collections;

public class PauseMenuScript : MonoBehaviour {
	public GameObject PauseDialog;

	/// <summary>
	/// This field is static so other scripts can read the pause state without a reference.
	/// </summary>
	public static bool isGamePaused;
	public GameObject buttonschecked,steeringchecked,tiltchecked;
	public GameObject Steering,LeftButton,RightButton;
	public GameObject Loading;
	int busNo;
	void Start()
	{
		// Every scene load resets Controls to 1 (buttons), whatever option was chosen before.
		PlayerPrefs.SetInt ("Controls", 1);
		busNo = PlayerPrefs.GetInt ("SelectedBus", 1);
		isGamePaused = false;
	}
	public void ShowPauseDailog()
	{
		PauseDialog.SetActive (true);
		Time.timeScale = 0;
	}
	public void HidePauseDialog()
	{
		PauseDialog.SetActive (false);
		Time.timeScale = 1;
	}
	public void PauseButtonClicked()
	{
		// The default of 1 is odd, so the first pause shows a Unity ad and the second (2) an
		// interstitial. After that the two alternate.
		int show =	PlayerPrefs.GetInt ("ShowAd", 1);
	 	
		if (show % 2 == 0) {
			AdsController.instance.ShowIntertestial ();
		}
		else if (show % 2 != 0) {
			AdsController.instance.ShowUnityAds ();
		}
		PlayerPrefs.SetInt ("ShowAd", show+1);
		isGamePaused = true;
		ShowPauseDailog ();
		Time.timeScale = 0;
		print (Time.timeScale);
	}
	public void ResumeButtonClicked()
	{
		isGamePaused = false;
		HidePauseDialog ();
	}
	public void RestartButtonClicked()
	{
		AdsController.instance.ShowIntertestial ();
		isGamePaused = false;
		// The time scale has to be 1 before the coroutine starts: WaitForSeconds runs on scaled
		// time and would never finish at 0. The same applies to the Home button.
		Time.timeScale = 1f;

		Loading.SetActive (true);

		StartCoroutine ("Restart");
		 
	}
	IEnumerator Restart()
	{
		yield return new WaitForSeconds (2);
		Application.LoadLevel (Application.loadedLevel);
	}
	public void HomeButtonClicked()
	{
		AdsController.instance.ShowUnityAds ();
		AdmobScript.instance.HideBannerView ();
		isGamePaused = false;
		Time.timeScale = 1f;
		Loading.SetActive (true);
		StartCoroutine ("HomeButton");
	}
	IEnumerator HomeButton()
	{
		yield return new WaitForSeconds (2);
		UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("Mainmenu");
	}
	public void ButtonsOptionClicked()
	{
		PlayerPrefs.SetInt ("Controls", 1);
		PlayerPrefs.SetInt ("tiltEnabled",0);
		buttonschecked.SetActive (true);
		steeringchecked.SetActive (false);
		tiltchecked.SetActive (false);
			LeftButton.SetActive (true);
			RightButton.SetActive (true);
		Steering.SetActive (false);
	}
	public void SteeringOptionClicked()
	{
		PlayerPrefs.SetInt ("Controls", 2);
		PlayerPrefs.SetInt ("tiltEnabled",0);
		buttonschecked.SetActive (false);
		steeringchecked.SetActive (true);
		tiltchecked.SetActive (false);
		LeftButton.SetActive (false);
		RightButton.SetActive (false);
		Steering.SetActive (true);
	}
	public void TiltOptionClicked()
	{
		PlayerPrefs.SetInt ("Controls", 3);
		PlayerPrefs.SetInt ("tiltEnabled",1);
		buttonschecked.SetActive (false);
		steeringchecked.SetActive (false);
		tiltchecked.SetActive (true);
		Steering.SetActive (false);
		LeftButton.SetActive (false);
		RightButton.SetActive (false);
	}
}
