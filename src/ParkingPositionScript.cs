/*
 * Runs a bus stop. While a Player-tagged collider stays inside the trigger, a radial image fills
 * over about one second. Once it is full, every bus is snapped onto this spot and made kinematic,
 * and the parking camera and the open-gate button appear. The button sets three passengers walking
 * along splines. When PassengerCount reaches 3, counted by PassengerEndPosition triggers, the
 * buses are released and the main camera returns.
 */
using UnityEngine;
using UnityEngine.UI;
using SWS;
public class ParkingPositionScript : MonoBehaviour {

	bool isInParkingPosition;
	public Image parkingImage;
	public GameObject MainCamera,ParkingCamera;
	public GameObject[] Buses;
	bool isReadyTostartParking;
	public GameObject OpenGateButton;
	/// <summary>
	/// This field is static so the PassengerEndPosition triggers can increment it without a
	/// reference. Start resets it to 0.
	/// </summary>
	public static int PassengerCount;
	bool isPassengerIsInTheBus;

	RouteControlScript routeObj;

	// Use this for initialization
	void Start () {
		routeObj = FindObjectOfType<RouteControlScript> ();
		PassengerCount = 0;
		isPassengerIsInTheBus = false;
		isInParkingPosition = false;
		isReadyTostartParking = false;
	}
	
	// Update is called once per frame
	void Update () {
		// fillAmount grows by deltaTime, so going from 0 to 1 takes about one second of continuous
		// presence. OnTriggerExit resets it to 0.
		if (isInParkingPosition && parkingImage.fillAmount < 1 && !isReadyTostartParking ) {
			parkingImage.fillAmount += Time.deltaTime;
		}
		else if(isInParkingPosition && !isReadyTostartParking )
		{
			ActivateParking();
		}
		// isPassengerIsInTheBus makes DriveBusAgain run once, not on every frame after the count
		// reaches 3.
		if(PassengerCount == 3 && !isPassengerIsInTheBus)
		{
			DriveBusAgain();
		}
	}
	void DriveBusAgain()
	{
		isPassengerIsInTheBus = true;
		MainCamera.SetActive (true);
		ParkingCamera.SetActive (false);
		for (int i = 0; i < Buses.Length; i++) {
			Buses [i].GetComponent<Rigidbody>().isKinematic = false;
		}
		FindObjectOfType<GameplayScript> ().ShowGameButtons ();
	}
	void ActivateParking()
	{
		parkingImage.fillAmount = 0;
		isReadyTostartParking = true;
		for (int i = 0; i < Buses.Length; i++) {
			// Each bus keeps its own height and takes its x, z and rotation from this marker.
			Buses [i].transform.position = new Vector3 (transform.position.x,Buses [i].transform.position.y,transform.position.z);
			Buses [i].transform.rotation = transform.rotation;
			Buses [i].GetComponent<Rigidbody> ().isKinematic = true;

		}
		MainCamera.SetActive (false);
		ParkingCamera.SetActive (true);
		OpenGateButton.SetActive (true);
		transform.GetChild (0).gameObject.SetActive (false);
	}
	public void DoorOpenButtonClicked()
	{
		// Needs a child named "Characters" with at least three children, each carrying a
		// splineMove and an Animator.
		GameObject passengers = transform.Find ("Characters").gameObject;
			passengers.transform.GetChild (0).GetComponent<splineMove> ().enabled = true;
			passengers.transform.GetChild (1).GetComponent<splineMove> ().enabled = true;
			passengers.transform.GetChild (2).GetComponent<splineMove> ().enabled = true;
			passengers.transform.GetChild (0).GetComponent<Animator> ().SetBool ("walk", true);
			passengers.transform.GetChild (1).GetComponent<Animator> ().SetBool ("walk", true);
			passengers.transform.GetChild (2).GetComponent<Animator> ().SetBool ("walk", true);
		OpenGateButton.SetActive (false);
	}
	void OnTriggerEnter(Collider other)
	{
		
		print ("ARRIVE");
		if (other.GetComponent<Collider> ().tag.Equals ("Player")) {
			isInParkingPosition = true;
			parkingImage.gameObject.SetActive (true);
		}
	}
	void OnTriggerExit(Collider other)
	{
		if (other.GetComponent<Collider> ().tag.Equals ("Player")) {
			isInParkingPosition = false;
			parkingImage.fillAmount = 0;
			parkingImage.gameObject.SetActive (false);
		}
	}
}
