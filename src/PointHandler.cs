/*
 * Checkpoint trigger. When the Player enters, it advances and saves the checkpoint count, enables
 * the next checkpoint and retargets the arrow. It then destroys itself so it is counted once.
 */
using UnityEngine;

public class PointHandler : MonoBehaviour {

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.GetComponentInChildren<Collider> ().tag.Equals ("Player")) {
			GameplayScript.checkPointCount++;
			PlayerPrefs.SetInt ("CheckPointCount",GameplayScript.checkPointCount);
			FindObjectOfType<GameplayScript> ().EnableNextCheckPoint ();
			GameObject.FindGameObjectWithTag ("Arrow").SendMessage ("ChangeTarget");
			Destroy (this.gameObject);
		}
	}

}
