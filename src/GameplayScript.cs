/*
 * Runs a level. It spawns the snow terrain and leaves only the first child of "LightParent"
 * active. Once isGameStarted is set, it counts LevelTime down into a minutes:seconds label. It
 * then shows the fail or complete dialog; both freeze time with timeScale 0 and hide the drive
 * buttons. Static flags (isGameStarted, isGameComplete, IsDriving, checkPointCount) let other
 * scripts read and drive the state. Completing the highest unlocked level raises totalLevels,
 * which the level selection screen uses to unlock buttons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameplayScript : MonoBehaviour {
    public GameObject[] GameButtons;
    public static bool isGameStarted;
    public static bool isGameComplete;
    public static int CashAmount =1000;
    public Text TimeText;
    public float LevelTime;
    public Text CompleteText;
    private float currentTime;
    public GameObject GameCompleteDialog;
    public GameObject GameFailDialog;
    public static bool IsDriving=true;
    public GameObject Forward;
    public GameObject Reverse;

    private GameObject CheckPoints;
    public static int checkPointCount;
    private bool isFinalPointActivated;
    /// <summary>
    /// Awake runs before Start on this object, so the checkpoints are ready before the timer is set
    /// up.
    /// </summary>
    void Awake()
    {
        // Loads the "SnowTerrain" prefab from a Resources folder by name.
        UnityEngine.Object.Instantiate(Resources.Load("SnowTerrain", typeof(GameObject)));

        checkPointCount = 0;
        PlayerPrefs.SetInt("CheckPointCount", checkPointCount);
        CheckPoints = GameObject.Find("LightParent");
        isFinalPointActivated = false;

        DisableAllCheckPoints();
        // Every checkpoint is disabled first and then child 0 is enabled, so LightParent needs at
        // least one child.
        CheckPoints.transform.GetChild(checkPointCount).gameObject.SetActive(true);
    }

    private void ActivateFinalPoint()
    {
        isFinalPointActivated = true;
    }

    public void EnableNextCheckPoint()
    {
        CheckPoints.transform.GetChild(checkPointCount).gameObject.SetActive(true);
        checkPointCount--;
    }

    void DisableAllCheckPoints()
    {
        int totalChilds = CheckPoints.transform.childCount;
        for (int i = 0; i < totalChilds; i++)
        {
            CheckPoints.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    public void ResetVehicle1()
	{
		FindObjectOfType<EVP.VehicleController> ().ResetVehicle ();
	}
	void Start () {
        isGameStarted = false;
        isGameComplete = false;
        HideGameButtons();
        currentTime = LevelTime;
    }
    public void HideGameButtons()
    {
        foreach(GameObject bt in GameButtons)
        {
            bt.SetActive(false);
        }
    }

    public void ShowGameButtons()
    {
        foreach (GameObject bt in GameButtons)
        {
            bt.SetActive(true);
        }

        // 1 hides button 2; 2 hides buttons 0 and 1; 3 hides all three; any other value leaves
        // every button shown. GameButtons needs at least three entries.
        int controlSelected = PlayerPrefs.GetInt("Controls", 1);

        if (controlSelected == 1)
        {
            GameButtons[2].SetActive(false);
        }
        else if (controlSelected == 2)
        {
            GameButtons[1].SetActive(false);
            GameButtons[0].SetActive(false);
        }
        else if (controlSelected == 3)
        {
            GameButtons[1].SetActive(false);
            GameButtons[0].SetActive(false);
            GameButtons[2].SetActive(false);
        }
    }
	// Update is called once per frame
	void Update () {
        if (!isFinalPointActivated && CheckPoints.transform.childCount == 0)
        {
            ActivateFinalPoint();
        }

        // The timer only runs while started and unpaused. When it reaches zero, the else branch
        // calls ShowGameOver once, since that sets isGameComplete.
        if (isGameStarted && currentTime > 0 && !PauseMenuScript.isGamePaused)
        {
            currentTime -= Time.deltaTime;
            TimeText.text = ToMinuteSeconds(currentTime);
        }
        else if (isGameStarted && !isGameComplete && currentTime <= 0 && !PauseMenuScript.isGamePaused)
        {            
            ShowGameOver();
        }
       
    }
    public void ShowGameOver()
    {
        GameObject.Find("LevelFailSound").GetComponent<AudioSource>().Play();
        isGameComplete = true;
        HideGameButtons();
        GameFailDialog.SetActive(true);
        // Time is frozen here; the dialog buttons restore timeScale to 1.
        Time.timeScale = 0;
        print("GameOver");
    }



    public void ForwardDrive()
    {
        IsDriving =true;
        // The selected direction's button is drawn half transparent.
        Forward.GetComponent<Image>().color = new Color(1,1,1,0.5f);
        Reverse.GetComponent<Image>().color = new Color(1,1,1,1);
    }
    public void ReverseDrive()
    {
        IsDriving =false;
        Forward.GetComponent<Image>().color = new Color(1,1,1,1);
        Reverse.GetComponent<Image>().color = new Color(1,1,1,0.5f);
    }
    public void ShowGameComplete()
    {
        GameObject.Find("LevelCompleteSound").GetComponent<AudioSource>().Play();
        // Example: totalLevels 3 and CurrentLevel 3 raises totalLevels to 4 and unlocks level 4;
        // replaying level 2 leaves it at 3.
        int totalLevel = PlayerPrefs.GetInt("totalLevels", 1);
        int currentLevel = PlayerPrefs.GetInt("CurrentLevel", 1);
        if (currentLevel == totalLevel)
        {
            totalLevel++;
            PlayerPrefs.SetInt("totalLevels", totalLevel);
        }
        isGameComplete = true;
        HideGameButtons();
        GameCompleteDialog.SetActive(true);       
        Time.timeScale = 0;
        // Every completion adds the same static CashAmount to the saved cash.
        AddCash(CashAmount);
        CompleteText.text = "" + CashAmount;
    }

    void AddCash(int cashWin)
    {
        int userCash = PlayerPrefs.GetInt("UserCash");
        userCash = userCash + cashWin;
        PlayerPrefs.SetInt("UserCash", userCash);
    }
    string ToMinuteSeconds(float time)
    {
        // The cast applies before the division. Example: 125.7 becomes 125, giving 2 minutes and 5
        // seconds, shown as "2 : 05".
        int mint = (int)time / 60;
        int sec = (int)time % 60;

        if (sec < 10)
        {
            return mint + " : 0" + sec;
        }
        else
        {
            return mint + " : " + sec;
        }
    }
}
