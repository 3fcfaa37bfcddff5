/*
 * At scene start, hides the game buttons and freezes time until OK is clicked. OK restores the
 * time scale, shows the buttons and marks the game as started.
 */
using UnityEngine;

public class ObjectiveDialogScript : MonoBehaviour {

	public GameObject ObjectiveDialog;

	// Use this for initialization
	void Start () {
		FindObjectOfType<GameplayScript> ().HideGameButtons ();
		// A time scale of 0 stops physics and any deltaTime-driven motion until OkButtonClicked
		// sets it back to 1.
		Time.timeScale = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void ShowObjectiveDialog()
	{
		ObjectiveDialog.SetActive (true);
	}
	public void HideObjectiveDialog()
	{
		ObjectiveDialog.SetActive (false);
	}
	public void OkButtonClicked()
	{
		Time.timeScale = 1;
		FindObjectOfType<GameplayScript> ().ShowGameButtons ();
		GameplayScript.isGameStarted = true;
		HideObjectiveDialog ();
	}
}
