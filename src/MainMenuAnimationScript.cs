/*
 * Shows four menu images in turn, one at a time for six seconds each. It starts with img1 at once
 * and wraps back to it after img4.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuAnimationScript : MonoBehaviour
{


    public GameObject img1;
    public GameObject img2;
    public GameObject img3;
    public GameObject img4;

    int currentImg;
    // Use this for initialization
    void Start()
    {
        // Invoke timing follows scaled time, so timeScale is restored to 1 before the repeat
        // starts.
        Time.timeScale = 1;
        currentImg = 1;
        InvokeRepeating("playAnimation", 0f, 6f);
    }

    void playAnimation()
    {
        HideAll();
        if (currentImg == 1)
        {
            img1.SetActive(true);
        }
        else if (currentImg == 2)
        {
            img2.SetActive(true);
        }
        else if (currentImg == 3)
        {
            img3.SetActive(true);
        }
        else if (currentImg == 4)
        {
            img4.SetActive(true);
        }
        // Example: after img4 is shown the counter becomes 5 and wraps back to 1.
        currentImg++;
        if (currentImg > 4)
        {
            currentImg = 1;
        }
    }

    void HideAll()
    {
        img1.SetActive(false);
        img2.SetActive(false);
        img3.SetActive(false);
        img4.SetActive(false);
    }
    void Update()
    {

    }

}
