// The host's part: what the game's scene files would hold. Scene files can't be had here, so when the
// engine stand-in loads a scene, this builds its objects in code: names, tags, parents, components and
// the public fields the scripts use. Build order stands in for the scene's script order.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes {
    public static void Register() {
        EngineHost.scenes["Mainmenu"] = MainMenu;
        EngineHost.scenes["BusSelection"] = BusSelection;
        EngineHost.scenes["LevelSelection"] = LevelSelection;
        EngineHost.scenes["Environment Selection"] = () => { };
        for (int i = 1; i <= 15; i++) EngineHost.scenes["Level" + i] = Level;
    }

    // Loads a scene as the game does, then runs the frame that loads it and the one that starts it.
    public static void Load(string name) {
        Application.LoadLevel(name);
        EngineHost.Frame();
        EngineHost.Frame();
    }

    // A physics trigger: the trigger's scripts hear that `other` came in or went out.
    public static void Enter(GameObject trigger, GameObject other) { trigger.SendMessage("OnTriggerEnter", other.GetComponent<Collider>()); }
    public static void Exit(GameObject trigger, GameObject other) { trigger.SendMessage("OnTriggerExit", other.GetComponent<Collider>()); }

    // The passengers' walk (the path plug-in's part): each reaches the stop's door trigger and is counted.
    public static void Board(Transform stop) {
        for (int i = 0; i < 3; i++) Enter(stop.Find("Door").gameObject, stop.Find("Characters").GetChild(i).gameObject);
        EngineHost.Frame();
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged") {
        GameObject go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.SetParent(parent.transform);
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() {
        return Obj(name, parent, active).AddComponent<T>();
    }

    // A scripted object is built inactive, so its fields are set before Awake, as a scene file's are.
    static T Script<T>(string name, Action<T> fields) where T : MonoBehaviour, new() {
        GameObject go = Obj(name, active: false);
        T script = go.AddComponent<T>();
        fields(script);
        go.SetActive(true);
        return script;
    }

    static void MainMenu() {
        Script<MainMenuScriptNew>("MainMenu", s => {
            s.MainMenuButtons = Obj("MainMenuButtons");
            s.RateUsDialog = Obj("RateUsDialog");
            s.ExitDialog = Obj("ExitDialog");
            s.Loading = Obj("Loading", active: false);
        });
        Script<MainMenuAnimationScript>("Slideshow", s => {
            s.img1 = Obj("img1");
            s.img2 = Obj("img2");
            s.img3 = Obj("img3");
            s.img4 = Obj("img4");
        });
    }

    static void BusSelection() {
        Add<AudioSource>("buttonclick");
        Script<BusSelectionScriptNew>("BusSelection", s => {
            s.cashText = Add<Text>("Cash");
            s.BuyButton = Obj("BuyButton", active: false);
            s.Locked = Obj("Locked", active: false);
            s.busPrices = new[] { 1000, 2000, 3000 };
            s.BusPriceText = Add<Text>("BusPrice");
            s.BuyDialog = Obj("BuyDialog", active: false);
            s.NotEnoughCashDialog = Obj("NotEnoughCashDialog", active: false);
            s.leftButton = Obj("Left");
            s.rightButton = Obj("Right");
            s.VideoButton = Obj("Video");
            s.Bus5 = Obj("Bus1");
            s.Bus6 = Obj("Bus2");
            s.Bus7 = Obj("Bus3");
            s.Bus8 = Obj("Bus4");
            s.rewardedfailed = Obj("RewardedFailed", active: false);
            s.rewardedsucceded = Obj("RewardedSucceeded", active: false);
            s.pruchasecomplete = Obj("PurchaseComplete", active: false);
            s.Loading = Obj("Loading", active: false);
            s.unlockAll = Obj("UnlockAll");
        });
    }

    static void LevelSelection() {
        Add<AudioSource>("buttonclick");
        Script<LevelSelectionScript>("LevelSelection", s => {
            s.locks = new GameObject[15];
            for (int i = 0; i < 15; i++) s.locks[i] = Obj("Lock" + (i + 1));
            s.Loading = Obj("Loading", active: false);
        });
    }

    // A stop: child 0 a marker, "Characters" with three passengers, and the bus's door trigger.
    static GameObject Stop(string name, GameObject parent, Vector3 at, bool passengersShown) {
        GameObject stop = Obj(name, parent);
        stop.transform.position = at;
        stop.transform.rotation = Quaternion.Euler(0, 90, 0);
        stop.AddComponent<Collider>();
        Obj("Marker", stop);
        GameObject characters = Obj("Characters", stop, passengersShown);
        for (int i = 1; i <= 3; i++) {
            GameObject passenger = Obj("Passenger" + i, characters, tag: "passengers");
            passenger.AddComponent<Collider>();
            passenger.AddComponent<SWS.splineMove>().enabled = false;
            passenger.AddComponent<Animator>();
        }
        Obj("Door", stop).AddComponent<Collider>();
        return stop;
    }

    static void Level() {
        GameObject bus = Obj("Bus", tag: "Player");
        bus.AddComponent<Collider>();
        bus.AddComponent<Rigidbody>();
        bus.AddComponent<EVP.VehicleController>();
        bus.transform.position = new Vector3(0, 1, 0);
        GameObject mainCamera = Obj("Main Camera");
        GameObject parkingCamera = Obj("ParkingCamera", active: false);
        parkingCamera.AddComponent<Camera>();
        Image meter = Add<Image>("ParkingMeter", active: false);
        meter.fillAmount = 0;

        GameObject lights = Obj("LightParent");
        for (int i = 1; i <= 2; i++) {
            GameObject point = Obj("CheckPoint" + i, lights);
            point.transform.position = new Vector3(0, 0, 100 * i);
            point.AddComponent<PointHandler>();
            point.AddComponent<Collider>();
        }
        GameObject final = Stop("FinalPosition", lights, new Vector3(40, 0, 300), false);
        final.transform.Find("Door").gameObject.AddComponent<PassengerEndPositionFinalPosition>();
        FinalPositionScript finalStop = final.AddComponent<FinalPositionScript>();
        finalStop.parkingImage = meter;
        finalStop.MainCamera = mainCamera;
        finalStop.ParkingCamera = parkingCamera;
        finalStop.Buses = new[] { bus };
        finalStop.Characters = final.transform.Find("Characters").gameObject;

        GameObject busStop = Stop("BusStop", null, new Vector3(20, 0, 150), true);
        busStop.transform.Find("Door").gameObject.AddComponent<PassengerEndPosition>();
        ParkingPositionScript parking = busStop.AddComponent<ParkingPositionScript>();
        parking.parkingImage = meter;
        parking.MainCamera = mainCamera;
        parking.ParkingCamera = parkingCamera;
        parking.Buses = new[] { bus };
        parking.OpenGateButton = Obj("OpenGateButton", active: false);
        Add<RouteControlScript>("RouteControl");

        Obj("Arrow", tag: "Arrow").AddComponent<ArrowScript>();
        Add<EventTrigger>("EventTrigger");
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<MouseOrbitScript>().target = bus.transform;

        GameObject left = Obj("LeftButton"), right = Obj("RightButton"), steering = Obj("Steering");
        GameObject loading = Obj("Loading", active: false);
        GameObject complete = Obj("GameCompleteDialog", active: false);
        complete.AddComponent<GameCompleteScript>().Loading = loading;
        GameObject fail = Obj("GameFailDialog", active: false);
        fail.AddComponent<GameFailScript>();
        Script<GameplayScript>("Gameplay", s => {
            s.GameButtons = new[] { left, right, steering };
            s.TimeText = Add<Text>("TimeText");
            s.CompleteText = Add<Text>("CompleteText", complete);
            s.LevelTime = 125;
            s.GameCompleteDialog = complete;
            s.GameFailDialog = fail;
            s.Forward = Add<Image>("Forward").gameObject;
            s.Reverse = Add<Image>("Reverse").gameObject;
        });
        Script<ObjectiveDialogScript>("Objective", s => s.ObjectiveDialog = Obj("ObjectiveDialog"));
        Script<PauseMenuScript>("PauseMenu", s => {
            s.PauseDialog = Obj("PauseDialog", active: false);
            s.buttonschecked = Obj("ButtonsChecked");
            s.steeringchecked = Obj("SteeringChecked", active: false);
            s.tiltchecked = Obj("TiltChecked", active: false);
            s.Steering = steering;
            s.LeftButton = left;
            s.RightButton = right;
            s.Loading = loading;
        });
        GameObject indicators = Obj("Indicators");
        Script<IndicatorScript>("IndicatorButtons", s => {
            s.LeftBtn = Add<Image>("LeftIndicatorButton").gameObject;
            s.RighttBtn = Add<Image>("RightIndicatorButton").gameObject;
            s.CenterBtn = Add<Image>("HazardButton").gameObject;
            s.indicatorSound = Add<AudioSource>("IndicatorSound");
            Obj("LeftIndi", indicators);
            Obj("RightIndi", indicators);
            Add<AudioSource>("HORN", indicators);
            Add<Image>("headlightbtn", indicators);
            Obj("SpotLight", indicators);
        });
        Add<AudioSource>("LevelFailSound");
        Add<AudioSource>("LevelCompleteSound");
        Add<AudioSource>("buttonclick");
    }
}
