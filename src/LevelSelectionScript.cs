/*
 * Level selection screen. Every lock starts shown, then the first totalLevels locks are hidden.
 * Picking a button stores CurrentLevel and loads that level's scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelectionScript : MonoBehaviour {

    public GameObject[] locks;
    public GameObject Loading;
    private void Awake()
    {
        AdsController.instance.ShowChartBoost();
	}
    // Use this for initialization
    void Start () {
        Time.timeScale = 1;              
        int totalLevels = PlayerPrefs.GetInt("totalLevels",1);
        // Expects at least 15 entries in locks.
        for(int i = 0; i < 15; i++)
        {
            locks[i].SetActive(true);
        }
        // Example: totalLevels 4 unlocks indices 0 to 3; the loop also stops at locks.Length.
        for (int i = 0; i < totalLevels && i < locks.Length; i++)
        {
            locks[i].SetActive(false);
        }        
    }
	
    public void LevelButtonClicked(int level)
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        // Button indices are zero-based, so index 0 stores level 1 and loads "Level1".
        PlayerPrefs.SetInt("CurrentLevel",level+1);
        Loading.SetActive(true);
        AdmobScript.instance.HideBannerView();
        AdsController.instance.ShowChartBoost();      

        Application.LoadLevel("Level" + (level + 1));
    }


    public void BackButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        AdsController.instance.ShowChartBoost();
        SceneManager.LoadSceneAsync("Mainmenu");
    }
}
