using UnityEngine;
using System.Collections;
using UnityEngine.UI;
#if UNITY_ADS
using UnityEngine.Advertisements;
#endif
using System;
public class BusSelectionScriptNew : MonoBehaviour {
	public Text cashText;
	public GameObject BuyButton;
	public GameObject Locked;
	public int[] busPrices;
	public Text BusPriceText;
	public GameObject BuyDialog;
	public GameObject NotEnoughCashDialog;
	public GameObject leftButton;
	public GameObject rightButton;
	public GameObject VideoButton;
	public GameObject Bus5;
	public GameObject Bus6;
	public GameObject Bus7;
	public GameObject Bus8;
	public GameObject rewardedfailed;
	public GameObject rewardedsucceded;
	public GameObject pruchasecomplete;
	public GameObject Loading;
	int i;
	int currentBus;
	public GameObject unlockAll;
	public static BusSelectionScriptNew instance;
	void Awake() {
		AdsController.instance.ShowBannerTR();
		instance = this;
		cashText.text = " " + PlayerPrefs.GetInt ("UserCash");

	}
	// Use this for initialization
	void Start () {
		currentBus = 1;
		if(PlayerPrefs.GetInt("Purchase")==1)
		{
			unlockAll.SetActive(false);
		}
		// setting time scale to 1
		Time.timeScale = 1f;
		HideAllBuses ();
		HideAllInfo ();
		Bus5.SetActive (true);
	}
	public void OnPurchaseComplete()
	{
		UnLockEveryThing ();
		pruchasecomplete.SetActive (false);

	}
	public void unlockAllButtonClicked()
	{
		InAppStore.instance.BuyProduct ("unlock_everything", OnPurchaseComplete);
	}
	public void UnLockEveryThing()
	{
		Social.ReportProgress ("ACHIEVEMENT_ID_PLACEHOLDER", 100.0f, (bool success) => {
			int cash = PlayerPrefs.GetInt ("UserCash");
			cash += 1000;
			PlayerPrefs.SetInt ("UserCash", cash);
			cashText.text = cash + "";
		});

		PlayerPrefs.SetInt ("Bus2Status", 1);
		PlayerPrefs.SetInt("Bus3Status",1);
		PlayerPrefs.SetInt("Bus4Status",1);
		PlayerPrefs.SetInt ("Purchase", 1);
 
		BusStatus (currentBus);
		unlockAll.SetActive (false);
	}
	void HideAllInfo()
	{

	}
	// Update is called once per frame
	void Update () {
		if (currentBus == 1) {
			leftButton.SetActive (false);
		}
		else
			leftButton.SetActive (true);

		if (currentBus == 4) {
			rightButton.SetActive (false);
		}
		else
			rightButton.SetActive (true);
	}
	public void BackButtonClicked()
	{
		AdmobScript.instance.HideBannerView ();
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Loading.SetActive (true);
		StartCoroutine ("Back");
	}
	IEnumerator Back()
	{
		yield return new WaitForSeconds (1);
		Application.LoadLevel("Mainmenu");
	}
	public void LeftButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();

		if (currentBus == 1) {
		} else if (currentBus == 2) {
			HideAllBuses ();
			Bus5.SetActive (true);
			HideAllInfo ();
		} else if (currentBus == 3) {
			HideAllBuses ();
			Bus6.SetActive (true);
			HideAllInfo ();
		} else if (currentBus == 4) {  
			HideAllBuses ();
			Bus7.SetActive (true);
			HideAllInfo ();
		}
		if (currentBus == 1)
			currentBus = 4;
		else
			currentBus--;
		BusStatus (currentBus);
	}
	void HideAllBuses()
	{
		Bus5.SetActive (false);
		Bus6.SetActive (false);
		Bus7.SetActive (false);
		Bus8.SetActive (false);
	}
	public void RightButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();

		if (currentBus == 1) {
			HideAllBuses ();
			Bus6.SetActive (true);
			HideAllInfo ();
		} else if (currentBus == 2) {
			HideAllBuses ();
			Bus7.SetActive (true);
			HideAllInfo ();
		} else if (currentBus == 3) {
			HideAllBuses ();
			Bus8.SetActive (true);
			HideAllInfo ();
		}
		if (currentBus == 4)
			currentBus = 1;
		else
			currentBus++;
		BusStatus (currentBus);
	}

	void BusStatus(int busNumber)
	{
		if (busNumber != 1) {
			int busStatus = PlayerPrefs.GetInt ("Bus" + busNumber + "Status");
			if (busStatus == 0) {
				Locked.SetActive (true);
				BuyButton.SetActive (true);
				BusPriceText.text = busPrices [busNumber - 2] + "XP";
			} else if (busStatus == 1) {
				Locked.SetActive (false);
				BuyButton.SetActive (false);
				BusPriceText.text = "";

			}
		} else if (busNumber == 1) {
			Locked.SetActive (false);
			BuyButton.SetActive (false);
			BusPriceText.text = "";
		}
	}
	public void BuyButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();

		int userCash = PlayerPrefs.GetInt ("UserCash");
		if (userCash >= busPrices [currentBus - 2]) {
			BuyDialog.SetActive (true);
			HideLockedButtons ();
		} else {
			NotEnoughCashDialog.SetActive (true);
			HideLockedButtons ();
		}
	}
	void HideLockedButtons()
	{
		BuyButton.SetActive (false);
		Locked.SetActive (false);
		leftButton.SetActive (false);
		rightButton.SetActive (false);
	}
	void ShowLockedButtons()
	{
		BuyButton.SetActive (true);
		Locked.SetActive (true);
		leftButton.SetActive (true);
		rightButton.SetActive (true);
	}
	public void OkButtonNotEnoughCash()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		NotEnoughCashDialog.SetActive (false);
		ShowLockedButtons ();
	}
	public void NoButtonClickedBuyDialog()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		BuyDialog.SetActive (false);
		ShowLockedButtons ();
	}
	public void YesButtonClickedBuyDialog()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();

		BuyDialog.SetActive (false);
		leftButton.SetActive (true);
		rightButton.SetActive (true);
		PlayerPrefs.SetInt ("Bus" + currentBus + "Status", 1);
		int userCash = PlayerPrefs.GetInt ("UserCash");
		userCash = userCash - busPrices [currentBus - 2];
		PlayerPrefs.SetInt ("UserCash", userCash);
		cashText.text = userCash + "";
	}
	public void nextButtonClicked()
	{
	}
	public void SelectButtonClicked()
	{
		AdmobScript.instance.HideBannerView ();
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		int busStatus = PlayerPrefs.GetInt ("Bus" + currentBus + "Status");
		if (busStatus == 1 || currentBus == 1) {
			PlayerPrefs.SetInt ("SelectedBus", currentBus);
			int level = PlayerPrefs.GetInt ("CurrentLevel");
			Debug.Log ("=========" + level);
			AdmobScript.instance.HideBannerView ();
			Loading.SetActive (true);
			Application.LoadLevel ("LevelSelection");
		} else {
			BuyButtonClicked ();
		}
	}
	public void VideoButtonClicked()
	{
		i =		UnityEngine.Random.Range (1, 3);
		if (i == 1) {
			UnityAdsHelper.instance.ShowRewardedAd ();
		} else if (i == 2) {
			AdmobScript.instance.ShowVideo ();
		}
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();

	}
	public void GiveReward()
	{
		int cashIcrease = PlayerPrefs.GetInt ("UserCash");
		cashIcrease += 100;
		PlayerPrefs.SetInt ("UserCash", cashIcrease);
		cashText.text = cashIcrease + "";
	}

}
