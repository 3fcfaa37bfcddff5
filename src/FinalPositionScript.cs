/*
 * Acts as a parking trigger zone. While a Player-tagged collider stays inside, it fills a UI image
 * over about one second. When the image is full it snaps every bus to the zone, freezes their
 * physics and switches to the parking camera. After 1.5 s it sets three characters walking along
 * splines. The public static passenger counter is reset in Start and only read here; when it
 * equals 3, GameplayScript.ShowGameComplete ends the level.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinalPositionScript : MonoBehaviour
{
    /// <summary>
    /// True only while a Player-tagged collider is inside this trigger; set and cleared by the
    /// trigger callbacks.
    /// </summary>
    private bool isInParkingPosition;
    /// <summary>
    /// Latches once parking has run, so ActivateParking fires once per component lifetime and the
    /// fill stops.
    /// </summary>
    private bool isReadyTostartParking;
    public Image parkingImage;

    public GameObject MainCamera;
    public GameObject ParkingCamera;
    public GameObject[] Buses;

    public static int PassengerCount;

    /// <summary>
    /// Latch so the level-complete call happens once rather than on every frame while the count
    /// stays at 3.
    /// </summary>
    private bool isPassengerIsInTheBus;

    public GameObject Characters;
    // Use this for initialization
    void Start()
    {
        PassengerCount = 0;
        isPassengerIsInTheBus = false;
        isInParkingPosition = false;
        isReadyTostartParking = false;
    }

    // Update is called once per frame
    void Update()
    {
        // fillAmount runs 0 to 1 and gains deltaTime per frame, so about one second is needed; at
        // 60 fps each frame adds about 0.0167.
        if (isInParkingPosition && parkingImage.fillAmount < 1 && !isReadyTostartParking)
        {
            parkingImage.fillAmount = parkingImage.fillAmount + Time.deltaTime;
        }
        else if (isInParkingPosition && !isReadyTostartParking)
        {
            ActivateParking();
        }

        if (PassengerCount == 3 && !isPassengerIsInTheBus)
        {
            // Only an exact count of 3 triggers completion.
            DriveBusAgain();
        }
    }

    private void DriveBusAgain()
    {
        isPassengerIsInTheBus = true;

        FindObjectOfType<GameplayScript>().ShowGameComplete();
    }

    private void ActivateParking()
    {
        parkingImage.fillAmount = 0;
        isReadyTostartParking = true;

        foreach (GameObject bus in Buses)
        {
            // Keeps each bus's own height and takes x and z from the zone.
            bus.transform.position = new Vector3(transform.position.x, bus.transform.position.y, transform.position.z);
            bus.transform.rotation = transform.rotation;
            // Kinematic bodies are no longer moved by physics, so the snapped buses stay put.
            bus.GetComponent<Rigidbody>().isKinematic = true;
        }

        MainCamera.SetActive(false);
        ParkingCamera.SetActive(true);

        transform.GetChild(0).gameObject.SetActive(false);
        // Invoked by string name, so renaming DoorOpenButtonClicked stops this call without a
        // compile error.
        Invoke("DoorOpenButtonClicked", 1.5f);
    }

    public void DoorOpenButtonClicked()
    {
        Characters.SetActive(true);

        //bring people out   

        GameObject characterGroup = transform.Find("Characters").gameObject;

        // Needs at least three children under the child named "Characters"; each gets its spline
        // mover enabled and its walk animation started.
        characterGroup.transform.GetChild(0).GetComponent<SWS.splineMove>().enabled = true;
        characterGroup.transform.GetChild(1).GetComponent<SWS.splineMove>().enabled = true;
        characterGroup.transform.GetChild(2).GetComponent<SWS.splineMove>().enabled = true;

        characterGroup.transform.GetChild(0).GetComponent<Animator>().SetBool("walk", true);
        characterGroup.transform.GetChild(1).GetComponent<Animator>().SetBool("walk", true);
        characterGroup.transform.GetChild(2).GetComponent<Animator>().SetBool("walk", true);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Collider>().tag.Equals("Player"))
        {
            isInParkingPosition = true;
            parkingImage.gameObject.SetActive(true);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.GetComponent<Collider>().tag.Equals("Player"))
        {
            isInParkingPosition = false;
            // Leaving the zone drops the progress to zero, so parking must restart from empty.
            parkingImage.fillAmount = 0;
            parkingImage.gameObject.SetActive(false);
        }
    }
}
