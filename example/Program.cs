// The host example: plays the engine's part (builds each scene, runs frames) and clicks through the game
// as a player would, printing what the game shows at each step.
using System;
using UnityEngine;
using Object = UnityEngine.Object;

Scenes.Register();
Scenes.Load("Mainmenu");
MainMenuScriptNew menu = Object.FindObjectOfType<MainMenuScriptNew>();
Say("menu buttons shown: " + menu.MainMenuButtons.activeSelf + ", rate dialog shown: " + menu.RateUsDialog.activeSelf);

Say("click Play");
menu.PlayButtonClicked();
Say("loading shown: " + menu.Loading.activeSelf + ", ModeSelection " + PlayerPrefs.GetInt("ModeSelection"));
EngineHost.Run(1);
EngineHost.Frame();
BusSelectionScriptNew buses = Object.FindObjectOfType<BusSelectionScriptNew>();
Say("cash text '" + buses.cashText.text + "', bus 1 shown: " + buses.Bus5.activeSelf);

Say("click Select");
buses.SelectButtonClicked();
EngineHost.Frame();
EngineHost.Frame();
Say("SelectedBus " + PlayerPrefs.GetInt("SelectedBus") + ", level 1 unlocked: " + !GameObject.Find("Lock1"));

Say("click level 1");
Object.FindObjectOfType<LevelSelectionScript>().LevelButtonClicked(0);
EngineHost.Frame();
EngineHost.Frame();
GameplayScript game = Object.FindObjectOfType<GameplayScript>();
Say("terrain: " + GameObject.Find("SnowTerrain(Clone)").name + ", objective shown, time scale " + Time.timeScale);
Object.FindObjectOfType<ObjectiveDialogScript>().OkButtonClicked();
EngineHost.Run(3);
Say("objective OK; after 3 s the timer shows " + game.TimeText.text);

GameObject bus = GameObject.FindGameObjectWithTag("Player");
GameObject arrow = GameObject.FindGameObjectWithTag("Arrow");
Scenes.Enter(GameObject.Find("CheckPoint1"), bus);
EngineHost.Frame();
Say("checkpoint 1 passed: CheckPointCount " + PlayerPrefs.GetInt("CheckPointCount") + ", arrow at z " + arrow.transform.position.z);

ParkingPositionScript busStop = Object.FindObjectOfType<ParkingPositionScript>();
Scenes.Enter(busStop.gameObject, bus);
EngineHost.Run(0.5f);
Say("at the bus stop: meter " + busStop.parkingImage.fillAmount);
EngineHost.Run(0.6f);
Say("parked: bus at x " + bus.transform.position.x + " z " + bus.transform.position.z + ", parking camera " + busStop.ParkingCamera.activeSelf + ", open-door button " + busStop.OpenGateButton.activeSelf);
busStop.DoorOpenButtonClicked();
Say("passengers walking: " + busStop.transform.Find("Characters").GetChild(0).GetComponent<Animator>().GetBool("walk"));
Scenes.Board(busStop.transform);
Say("passengers boarded: " + ParkingPositionScript.PassengerCount + ", main camera " + busStop.MainCamera.activeSelf);
Scenes.Exit(busStop.gameObject, bus);

Scenes.Enter(GameObject.Find("CheckPoint2"), bus);
EngineHost.Frame();
FinalPositionScript finalStop = Object.FindObjectOfType<FinalPositionScript>();
Say("checkpoint 2 passed: final stop shown, arrow at z " + arrow.transform.position.z);
Scenes.Enter(finalStop.gameObject, bus);
EngineHost.Run(1.1f);
Say("parked at the final stop, passengers out: " + finalStop.Characters.activeSelf);
EngineHost.Run(1.5f);
Say("1.5 s later the door is open, passengers out: " + finalStop.Characters.activeSelf);
Say("passengers walking: " + finalStop.Characters.transform.GetChild(0).GetComponent<Animator>().GetBool("walk"));
Scenes.Board(finalStop.transform);
Say("level complete: dialog " + game.GameCompleteDialog.activeSelf + ", cash won " + game.CompleteText.text + ", UserCash " + PlayerPrefs.GetInt("UserCash") + ", totalLevels " + PlayerPrefs.GetInt("totalLevels"));

Say("click Next");
game.GameCompleteDialog.GetComponent<GameCompleteScript>().NextButtonClicked();
EngineHost.Run(2);
EngineHost.Frame();
Say("CurrentLevel " + PlayerPrefs.GetInt("CurrentLevel") + ", objective shown, time scale " + Time.timeScale);

static void Say(string text) {
    Console.WriteLine("[" + Application.loadedLevelName + "] " + text);
}
