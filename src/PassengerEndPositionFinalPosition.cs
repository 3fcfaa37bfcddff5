using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Same as PassengerEndPosition but feeds FinalPositionScript's counter.
/// </summary>
public class PassengerEndPositionFinalPosition : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.GetComponent<Collider> ().tag.Equals ("passengers")) {
			FinalPositionScript.PassengerCount++;
			// Deactivating prevents a passenger counting twice.
			other.gameObject.SetActive (false);
		}
	}
}
