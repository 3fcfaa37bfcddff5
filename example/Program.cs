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
Say("SelectedBus " + PlayerPrefs.GetInt("SelectedBus"));

static void Say(string text) {
    Console.WriteLine("[" + Application.loadedLevelName + "] " + text);
}
