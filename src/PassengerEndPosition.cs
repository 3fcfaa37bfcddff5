/*
 * Each passenger-tagged object that enters this trigger adds one to
 * ParkingPositionScript.PassengerCount and is then hidden.
 */
using UnityEngine;
using UnityEngine.UI;
public class PassengerEndPosition : MonoBehaviour {
	void OnTriggerEnter(Collider other)
	{
		if (other.GetComponent<Collider> ().tag.Equals ("passengers")) {
			ParkingPositionScript.PassengerCount++;
			other.gameObject.SetActive (false);
		}
	}
}
