/*
 * Drives the turn signals, hazards, horn and headlight. Each indicator button clears the other two
 * flags and stops every coroutine via DisableAllIndicator, then toggles its own flag. If the flag
 * is now on, it starts a coroutine that blinks the lamp object and dims the button in half-second
 * steps. Each blink coroutine starts a fresh copy of itself, so it loops until StopAllCoroutines,
 * which means only one blink loop runs at a time. Lamps, horn and light are found by name in
 * Start, so those scene objects must exist and be active then.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class IndicatorScript : MonoBehaviour {
    public GameObject  LeftBtn;
    public GameObject  RighttBtn;
    public GameObject  CenterBtn;
    public AudioSource  indicatorSound;
    

    private Image L_Btn;
    private Image R_Btn;
    private Image Centr_Btn;
    private GameObject LeftIndicator;
    private GameObject RightIndicator;
    private GameObject Horn;

    private bool isLeft;
    private bool isRight;
    private bool isCenter;

    private GameObject MyLight;
    private Image HeadLight;
    private bool islight;

    void Awake()
    {
        // Button images are cached in Awake so they are ready before any click or Start.
        L_Btn = LeftBtn.GetComponent<Image>();
        R_Btn = RighttBtn.GetComponent<Image>();
        Centr_Btn = CenterBtn.GetComponent<Image>();
    }

    // Use this for initialization
    void Start () {
        // GameObject.Find returns only active objects, so these must start active; they are hidden
        // just below.
        LeftIndicator = GameObject.Find("LeftIndi");
        RightIndicator = GameObject.Find("RightIndi");
        Horn = GameObject.Find("HORN");
        HeadLight = GameObject.Find("headlightbtn").GetComponent<Image>();
        MyLight = GameObject.Find("SpotLight");
        LeftIndicator.SetActive(false);
        RightIndicator.SetActive(false);        
        isLeft = false;
        isRight = false;
        isCenter = false;
        islight = false;
        // The horn and indicator sounds are switched by enabling and disabling their AudioSource
        // components.
        Horn.GetComponent<AudioSource>().enabled = false;
        MyLight.SetActive(false);        
    }

    /// <summary>
    /// One cycle: lamp off with the button dimmed for 0.5 s, then lamp on with the button full for
    /// 0.5 s, then a new copy starts.
    /// </summary>
    IEnumerator LeftIndicatorCoroutine()
    {
        LeftIndicator.SetActive(false);
        L_Btn.color = new Color(1,1,1,0.5f);
        yield return new WaitForSeconds(0.5f);
        // The tick sound is enabled on each on-phase and only disabled again by
        // DisableAllIndicator.
        indicatorSound.GetComponent<AudioSource>().enabled = true;
        LeftIndicator.SetActive(true);
        L_Btn.color = new Color(1,1,1,1);
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(LeftIndicatorCoroutine());
    }
    IEnumerator RightIndicatorCoroutine()
    {
        RightIndicator.SetActive(false);
        R_Btn.color = new Color(1,1,1,0.5f);
        yield return new WaitForSeconds(0.5f);
        indicatorSound.GetComponent<AudioSource>().enabled = true;
        RightIndicator.SetActive(true);
        R_Btn.color = new Color(1,1,1,1);
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(RightIndicatorCoroutine());
    }
    /// <summary>
    /// The hazard cycle blinks both lamps together and leaves the tick sound as it is.
    /// </summary>
    IEnumerator CenterIndicatorCoroutine()
    {
        RightIndicator.SetActive(false);
        LeftIndicator.SetActive(false);
        Centr_Btn.color = new Color(1,1,1,0.5f);
        yield return new WaitForSeconds(0.5f);
        Centr_Btn.color = new Color(1,1,1,1);

        LeftIndicator.SetActive(true);
        RightIndicator.SetActive(true);        
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(CenterIndicatorCoroutine());
    }

    public void LeftIndicatorButtonclicked()
    {        
        isRight = false;
        isCenter = false;
        // Stopping every coroutine first ensures the previous blink loop cannot keep running
        // alongside the new one.
        DisableAllIndicator();
        LeftIndicator.SetActive(true);
        // A second left click turns the signal off. Clicking right or centre clears isLeft, so the
        // next left click turns it on again.
        isLeft = !isLeft;
        if (isLeft)
        {
            StartCoroutine(LeftIndicatorCoroutine());
        }
        else
        {
            DisableAllIndicator();
        }
    }

    public void RightIndicatorButtonclicked()
    {
        isLeft = false;
        isCenter = false;
        DisableAllIndicator();
        RightIndicator.SetActive(true);
        isRight = !isRight;
        if (isRight)
        {
            StartCoroutine(RightIndicatorCoroutine());
        }
        else
        {
            DisableAllIndicator();
        }
    }

    public void CenterIndicatorButtonclicked()
    {
        isRight = false;
        isLeft = false;
        DisableAllIndicator();
        LeftIndicator.SetActive(true);
        RightIndicator.SetActive(true);
        isCenter = !isCenter;

        if (isCenter)
        {
            StartCoroutine(CenterIndicatorCoroutine());
        }
        else
        {
            DisableAllIndicator();
        }
    }

    void DisableAllIndicator()
    {
        // StopAllCoroutines ends every coroutine on this component, which is how any blink loop is
        // halted.
        StopAllCoroutines();
        LeftIndicator.SetActive(false);
        RightIndicator.SetActive(false);	
        L_Btn.color = new Color(1,1,1,1);
        R_Btn.color = new Color(1,1,1,1);
        Centr_Btn.color =new Color(1,1,1,1);
        indicatorSound.GetComponent<AudioSource>().enabled = false;
    }

    public void HornButtonDown()
    {
        Horn.GetComponent<AudioSource>().enabled = true;
    }
    public void HornButtonUp()
    {
        Horn.GetComponent<AudioSource>().enabled = false;
    }

    public void LightButtonClicked()
    {
        // The sprite loaded is the one named for the opposite state: "lightoff" while the light is
        // on.
        islight = !islight;
        if (islight)
        {
            MyLight.SetActive(true);
            HeadLight.sprite = Resources.Load<Sprite>("lightoff"); 
      
        }
        else
        {
            MyLight.SetActive(false);
            HeadLight.sprite = Resources.Load<Sprite>("lighton"); 
      
        }
    }
}
