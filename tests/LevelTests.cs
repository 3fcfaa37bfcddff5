/*
 * Plays a level scene through the scripts' handlers and checks the timer, checkpoints, bus stops,
 * final stop, completion and failure dialogs, pause menu, drive controls, indicators and camera
 * orbit. Play stores the level, loads its scene and keeps the GameplayScript and the Player-tagged
 * bus in fields. It then dismisses the objective dialog, which starts the level. Triggers are
 * played out with Scenes.Enter and Scenes.Exit, and boarding with Scenes.Board. Time moves through
 * EngineHost.Frame and Run at 1/64 s per frame, and Time.now stands still while timeScale is 0.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class LevelTests : GameTest {
    /// <summary>
    /// Both fields are set by Play and still point at the old objects after a test reloads the
    /// scene.
    /// </summary>
    GameplayScript game;
    GameObject bus;

    // Opens the level as LevelSelection does, and clicks the objective's OK.
    void Play(int level = 1) {
        // Set before the scene loads, as the level list would have stored it.
        PlayerPrefs.SetInt("CurrentLevel", level);
        Scenes.Load("Level" + level);
        game = Object.FindObjectOfType<GameplayScript>();
        bus = GameObject.FindGameObjectWithTag("Player");
        Object.FindObjectOfType<ObjectiveDialogScript>().OkButtonClicked();
    }

    /// <summary>
    /// The checkpoint lights. A passed light is gone after the next frame, so child 0 is the next
    /// checkpoint to enter.
    /// </summary>
    static Transform Lights { get { return GameObject.Find("LightParent").transform; } }

    static string LightsShown() {
        return Shown(Enumerable.Range(0, Lights.childCount).Select(i => Lights.GetChild(i).gameObject).ToArray());
    }

    // Drives through both checkpoints into the final stop.
    FinalPositionScript DriveToFinalStop() {
        // Two passes through child 0 cover both checkpoints; the frame after each lets the passed
        // light go, so the next one becomes child 0.
        for (int i = 0; i < 2; i++) {
            Scenes.Enter(Lights.GetChild(0).gameObject, bus);
            EngineHost.Frame();
        }
        FinalPositionScript stop = Object.FindObjectOfType<FinalPositionScript>();
        Scenes.Enter(stop.gameObject, bus);
        return stop;
    }

    GameCompleteScript Finish() {
        FinalPositionScript stop = DriveToFinalStop();
        // Run(2.6) is 166 frames, or 2.59375 s, which is past the 1 s park plus the 1.5 s door
        // delay timed in J24. Scenes.Board on the stop then brings up the complete dialog, as J24
        // checks.
        EngineHost.Run(2.6f);
        Scenes.Board(stop.transform);
        return game.GameCompleteDialog.GetComponent<GameCompleteScript>();
    }

    [Fact]
    public void J20_LevelStart_FreezesUnderObjectiveUntilOk() {
        // Loads without Play, so the objective dialog is still open.
        Scenes.Load("Level1");
        game = Object.FindObjectOfType<GameplayScript>();
        Assert.NotNull(GameObject.Find("SnowTerrain(Clone)"));
        // Only the first of the three checkpoint lights is on at the start.
        Assert.Equal("100", LightsShown());
        // The level waits frozen at timeScale 0, with every game button hidden, until OK is
        // clicked.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("000", Shown(game.GameButtons));
        Object.FindObjectOfType<ObjectiveDialogScript>().OkButtonClicked();
        Assert.Equal(1, Time.timeScale);
        Assert.True(GameplayScript.isGameStarted);
        Assert.Equal("110", Shown(game.GameButtons));
    }

    [Theory]
    [InlineData(2, "001")]
    [InlineData(3, "000")]
    public void J20_LevelStart_ControlsSettingChoosesGameButtons(int controls, string shown) {
        Scenes.Load("Level1");
        // Written after the scene loads but before OK, and the buttons follow it, so the setting
        // is read when OK is clicked. A value of 2 leaves only the third button, and 3 leaves
        // none.
        PlayerPrefs.SetInt("Controls", controls);
        Object.FindObjectOfType<ObjectiveDialogScript>().OkButtonClicked();
        Assert.Equal(shown, Shown(Object.FindObjectOfType<GameplayScript>().GameButtons));
    }

    [Fact]
    public void J21_Timer_CountsDown_StandsStillWhilePaused_FailsAtZero() {
        Play();
        // Run(56) is 3584 frames, exactly 56 s, and leaves 1 : 09. Together with the later checks,
        // this fits a 125 s limit for level 1.
        EngineHost.Run(56);
        Assert.Equal("1 : 09", game.TimeText.text);
        PauseMenuScript pause = Object.FindObjectOfType<PauseMenuScript>();
        // Pausing sets timeScale to 0, so deltaTime is 0, Time.now stops and the timer holds for
        // the 5 s run.
        pause.PauseButtonClicked();
        EngineHost.Run(5);
        Assert.Equal("1 : 09", game.TimeText.text);
        pause.ResumeButtonClicked();
        EngineHost.Run(59);
        Assert.Equal("0 : 10", game.TimeText.text);
        // Run(9.9) is 634 frames, or 9.90625 s, which brings unpaused time to 124.90625 s with no
        // failure yet. Run(0.2) adds 13 frames, or 0.203125 s, crossing 125 s.
        EngineHost.Run(9.9f);
        Assert.False(game.GameFailDialog.activeSelf);
        EngineHost.Run(0.2f);
        Assert.True(GameObject.Find("LevelFailSound").GetComponent<AudioSource>().isPlaying);
        Assert.True(game.GameFailDialog.activeSelf);
        Assert.Equal("000", Shown(game.GameButtons));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void J22_Checkpoint_SwitchesOnTheNextAndMovesTheArrow() {
        Play();
        Transform arrow = GameObject.FindGameObjectWithTag("Arrow").transform;
        Transform second = Lights.GetChild(1), final = Lights.GetChild(2);
        // Entering the first light counts one checkpoint, switches on the second and moves the
        // arrow onto it. The passed light only disappears with the next frame.
        Scenes.Enter(Lights.GetChild(0).gameObject, bus);
        Assert.Equal(1, PlayerPrefs.GetInt("CheckPointCount"));
        Assert.Equal("110", LightsShown());
        Assert.Equal(second.position, arrow.position);
        EngineHost.Frame();
        Assert.Equal("10", LightsShown());
        Scenes.Enter(second.gameObject, bus);
        Assert.Equal("11", LightsShown());
        Assert.Equal(final.position, arrow.position);
        EngineHost.Frame();
        // After the second checkpoint, the final light is the only one left, at index 0.
        Assert.Same(final, Lights.GetChild(0));
    }

    [Fact]
    public void J23_BusStop_LeavingEarlyEmptiesMeter_ParkingBoardsThreePassengers() {
        Play();
        ParkingPositionScript stop = Object.FindObjectOfType<ParkingPositionScript>();
        Rigidbody body = bus.GetComponent<Rigidbody>();
        Scenes.Enter(stop.gameObject, bus);
        // 32 frames of 1/64 s add up to exactly 0.5, so half a second fills half the meter and
        // Assert.Equal needs no tolerance.
        EngineHost.Run(0.5f);
        Assert.Equal(0.5f, stop.parkingImage.fillAmount);
        // Leaving before the meter is full empties and hides it.
        Scenes.Exit(stop.gameObject, bus);
        Assert.Equal(0, stop.parkingImage.fillAmount);
        Assert.False(stop.parkingImage.gameObject.activeSelf);
        Scenes.Enter(stop.gameObject, bus);
        // A full second of frames fills the meter, yet the parking itself only shows after one
        // more frame.
        EngineHost.Run(1);
        Assert.False(stop.OpenGateButton.activeSelf);
        EngineHost.Frame();
        // The bus is placed on the stop at height 1 with the stop's rotation and made kinematic,
        // while the parking camera takes over.
        Assert.Equal(new Vector3(stop.transform.position.x, 1, stop.transform.position.z), bus.transform.position);
        Assert.Equal(stop.transform.rotation, bus.transform.rotation);
        Assert.True(body.isKinematic);
        Assert.Equal("01", Shown(stop.MainCamera, stop.ParkingCamera));
        Assert.True(stop.OpenGateButton.activeSelf);
        // Opening the door starts the passengers walking; the check is made on the third of the
        // three.
        stop.DoorOpenButtonClicked();
        Transform passenger = stop.transform.Find("Characters").GetChild(2);
        Assert.True(passenger.GetComponent<SWS.splineMove>().enabled);
        Assert.True(passenger.GetComponent<Animator>().GetBool("walk"));
        Assert.False(stop.OpenGateButton.activeSelf);
        // Each passenger boards by entering the Door trigger, and then a frame runs; the parking
        // camera stays until all three are in. The third passenger ends up inactive rather than
        // gone, and GetChild(i) relies on the children keeping their places.
        for (int i = 0; i < 3; i++) {
            Assert.Equal("01", Shown(stop.MainCamera, stop.ParkingCamera));
            Scenes.Enter(stop.transform.Find("Door").gameObject, stop.transform.Find("Characters").GetChild(i).gameObject);
            EngineHost.Frame();
        }
        Assert.False(passenger.gameObject.activeSelf);
        // PassengerCount is static. Three boarded passengers end the stop and bring back the main
        // camera, physics and game buttons.
        Assert.Equal(3, ParkingPositionScript.PassengerCount);
        Assert.Equal("10", Shown(stop.MainCamera, stop.ParkingCamera));
        Assert.False(body.isKinematic);
        Assert.Equal("110", Shown(game.GameButtons));
    }

    [Fact]
    public void J24_FinalStop_DoorOpensItself1_5sAfterParking_ThreePassengersCompleteTheLevel() {
        Play();
        FinalPositionScript stop = DriveToFinalStop();
        // Run(1) plus one frame parks the bus at the final stop, as at a bus stop.
        EngineHost.Run(1);
        EngineHost.Frame();
        Assert.Equal("01", Shown(stop.MainCamera, stop.ParkingCamera));
        Assert.True(bus.GetComponent<Rigidbody>().isKinematic);
        // Run(1.4) is 90 frames, or 1.40625 s, still short of the door's 1.5 s. Run(0.1) adds 6
        // frames, reaching 96 frames, exactly 1.5 s.
        EngineHost.Run(1.4f);
        Assert.False(stop.Characters.activeSelf);
        EngineHost.Run(0.1f);
        Assert.True(stop.Characters.activeSelf);
        Assert.True(stop.Characters.transform.GetChild(0).GetComponent<Animator>().GetBool("walk"));
        Assert.False(game.GameCompleteDialog.activeSelf);
        // Nothing completes until the passengers board.
        Scenes.Board(stop.transform);
        Assert.True(game.GameCompleteDialog.activeSelf);
    }

    [Fact]
    public void J25_LevelComplete_FirstLevelPaysWithBonusAndUnlocks_HomeLoadsMenu() {
        PlayerPrefs.SetInt("UserCash", 100);
        // Starting from 100 cash, finishing level 1 unlocks level 2 and adds 2000, while
        // CompleteText shows 1000.
        Play(1);
        GameCompleteScript complete = Finish();
        Assert.True(GameObject.Find("LevelCompleteSound").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(2, PlayerPrefs.GetInt("totalLevels"));
        Assert.Equal(2100, PlayerPrefs.GetInt("UserCash"));
        Assert.Equal("1000", game.CompleteText.text);
        Assert.Equal(0, Time.timeScale);
        // Home restores timeScale and stores the next level as CurrentLevel, then loads Mainmenu 2
        // s later. Run(1.9) is 122 frames, or 1.90625 s, still on Level1; Run(0.1) brings it to
        // 128 frames, exactly 2 s.
        complete.HomeButtonClicked();
        Assert.True(Logged("Ads: UnityAdsHelper.ShowAd"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
        EngineHost.Run(1.9f);
        Assert.Equal("Level1", Application.loadedLevelName);
        EngineHost.Run(0.1f);
        Assert.Equal("Mainmenu", Application.loadedLevelName);
    }

    [Fact]
    public void J25_LevelComplete_ReplayUnlocksNothing_NextLoadsTheNextLevel() {
        // Level 14 is below the 15 already unlocked, so totalLevels stays 15 and 1000 is paid with
        // no bonus.
        PlayerPrefs.SetInt("totalLevels", 15);
        Play(14);
        GameCompleteScript complete = Finish();
        Assert.Equal(15, PlayerPrefs.GetInt("totalLevels"));
        Assert.Equal(1000, PlayerPrefs.GetInt("UserCash"));
        complete.NextButtonClicked();
        Assert.True(Logged("Ads: AdsController.ShowIntertestial"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(15, PlayerPrefs.GetInt("CurrentLevel"));
        // Next waits the same 2 s, here 122 and then 128 frames, before loading the following
        // level.
        EngineHost.Run(1.9f);
        Assert.Equal("Level14", Application.loadedLevelName);
        EngineHost.Run(0.1f);
        Assert.Equal("Level15", Application.loadedLevelName);
    }

    [Fact]
    public void J25_LevelComplete_LastLevelGivesAllLevelsBonus_NextGoesToMenu() {
        PlayerPrefs.SetInt("totalLevels", 15);
        Play(15);
        // Finishing the last of the 15 levels raises totalLevels to 16 and pays 2000. Next then
        // goes to the menu after a single frame, with no 2 s wait.
        Finish().NextButtonClicked();
        Assert.Equal(16, PlayerPrefs.GetInt("totalLevels"));
        Assert.Equal(2000, PlayerPrefs.GetInt("UserCash"));
        EngineHost.Frame();
        // The menu is spelled MainMenu here and Mainmenu after Home. Each test's loaded list
        // starts empty and keeps the first spelling, and Assert.Equal compares with case, so each
        // spelling is checked exactly as requested.
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void J26_LevelFailed_HomeLoadsMainMenu_RestartReloadsTheSameLevel() {
        Play(3);
        // 126 s is past level 3's time limit, so the fail dialog is open.
        EngineHost.Run(126);
        game.GameFailDialog.GetComponent<GameFailScript>().HomeButtonClicked();
        Assert.True(Logged("Ads: UnityAdsHelper.ShowAd"));
        Assert.Equal(1, Time.timeScale);
        EngineHost.Frame();
        Assert.Equal("Mainmenu", Application.loadedLevelName);
        Play(3);
        EngineHost.Run(126);
        // Kept so the test can show that the restart builds new objects rather than reusing these.
        GameplayScript failed = game;
        failed.GameFailDialog.GetComponent<GameFailScript>().RestartButtonClicked();
        Assert.True(Logged("Ads: AdsController.ShowIntertestial"));
        Assert.Equal(1, Time.timeScale);
        EngineHost.Frame();
        Assert.Equal("Level3", Application.loadedLevelName);
        Assert.NotSame(failed, Object.FindObjectOfType<GameplayScript>());
    }

    [Fact]
    public void J27_ForwardReverse_SetsDirectionAndDimsTheChosenButton() {
        Play();
        // The chosen direction's button is dimmed to alpha 0.5 and the other is set to 1; reverse
        // clears IsDriving.
        game.ReverseDrive();
        Assert.False(GameplayScript.IsDriving);
        Assert.Equal((1f, 0.5f), (game.Forward.GetComponent<Image>().color.a, game.Reverse.GetComponent<Image>().color.a));
        game.ForwardDrive();
        Assert.True(GameplayScript.IsDriving);
        Assert.Equal((0.5f, 1f), (game.Forward.GetComponent<Image>().color.a, game.Reverse.GetComponent<Image>().color.a));
    }

    [Fact]
    public void J28_ResetVehicle_StandsTheBusUprightKeepingItsHeading() {
        Play();
        // A pitch of 30 and a roll of 20 tip the bus over, and a yaw of 90 points it along +x.
        bus.transform.rotation = Quaternion.Euler(30, 90, 20);
        game.ResetVehicle1();
        // After the reset, the bus's up is world up and its forward stays +x, within Near's summed
        // tolerance of 0.01.
        Near(new Vector3(0, 1, 0), bus.transform.rotation * new Vector3(0, 1, 0));
        Near(new Vector3(1, 0, 0), bus.transform.rotation * new Vector3(0, 0, 1));
    }

    [Fact]
    public void J29_Indicators_BlinkUntilClickedAgainOrAnotherIsChosen() {
        Play();
        IndicatorScript indicators = Object.FindObjectOfType<IndicatorScript>();
        Transform lamps = GameObject.Find("Indicators").transform;
        GameObject left = lamps.Find("LeftIndi").gameObject, right = lamps.Find("RightIndi").gameObject;
        // Each blink cycle is 0.5 s off, then 0.5 s on, starting off, and the sound is enabled
        // while the lamp shows.
        indicators.LeftIndicatorButtonclicked();
        for (int blink = 0; blink < 2; blink++) {
            Assert.Equal("00", Shown(left, right));
            EngineHost.Run(0.5f);
            Assert.Equal("10", Shown(left, right));
            Assert.True(indicators.indicatorSound.enabled);
            EngineHost.Run(0.5f);
        }
        // Choosing the right indicator takes over from the left one without a second click.
        indicators.RightIndicatorButtonclicked();
        EngineHost.Run(0.5f);
        Assert.Equal("01", Shown(left, right));
        // Clicking the blinking side again stops it, and after a full second both lamps are off
        // and the sound is disabled.
        indicators.RightIndicatorButtonclicked();
        EngineHost.Run(1);
        Assert.Equal("00", Shown(left, right));
        Assert.False(indicators.indicatorSound.enabled);
        // The center button blinks both lamps together.
        indicators.CenterIndicatorButtonclicked();
        EngineHost.Run(0.5f);
        Assert.Equal("11", Shown(left, right));
    }

    [Fact]
    public void J29_HornSoundsWhileHeld_HeadlightSwitchesLightAndSprite() {
        Play();
        IndicatorScript indicators = Object.FindObjectOfType<IndicatorScript>();
        Transform lamps = GameObject.Find("Indicators").transform;
        AudioSource horn = lamps.Find("HORN").GetComponent<AudioSource>();
        Assert.False(horn.enabled);
        // The horn's AudioSource is enabled only while the button is held.
        indicators.HornButtonDown();
        Assert.True(horn.enabled);
        indicators.HornButtonUp();
        Assert.False(horn.enabled);
        Image button = lamps.Find("headlightbtn").GetComponent<Image>();
        // Each light click flips the spotlight and swaps the button sprite, which is named for the
        // opposite state.
        indicators.LightButtonClicked();
        Assert.True(lamps.Find("SpotLight").gameObject.activeSelf);
        Assert.Equal("lightoff", button.sprite.name);
        indicators.LightButtonClicked();
        Assert.False(lamps.Find("SpotLight").gameObject.activeSelf);
        Assert.Equal("lighton", button.sprite.name);
    }

    [Fact]
    public void J30_Pause_AlternatesAds_FreezesTimeUntilResume() {
        Play();
        PauseMenuScript pause = Object.FindObjectOfType<PauseMenuScript>();
        // The ShowAd counter picks the ad. The first pause shows Unity ads and leaves the counter
        // at 2; the next shows an interstitial and leaves it at 3.
        pause.PauseButtonClicked();
        Assert.True(Logged("Ads: AdsController.ShowUnityAds"));
        Assert.False(Logged("Ads: AdsController.ShowIntertestial"));
        Assert.Equal(2, PlayerPrefs.GetInt("ShowAd"));
        Assert.True(PauseMenuScript.isGamePaused);
        Assert.True(pause.PauseDialog.activeSelf);
        Assert.Equal(0, Time.timeScale);
        pause.ResumeButtonClicked();
        Assert.False(PauseMenuScript.isGamePaused);
        Assert.False(pause.PauseDialog.activeSelf);
        Assert.Equal(1, Time.timeScale);
        pause.PauseButtonClicked();
        Assert.True(Logged("Ads: AdsController.ShowIntertestial"));
        Assert.Equal(3, PlayerPrefs.GetInt("ShowAd"));
    }

    [Fact]
    public void J30_Pause_RestartReloadsAndHomeLoadsMenuTwoSecondsLater() {
        Play(2);
        PauseMenuScript pause = Object.FindObjectOfType<PauseMenuScript>();
        pause.PauseButtonClicked();
        // Restart puts timeScale back to 1 at once, so the 2 s reload delay can run. After 122
        // frames the same GameplayScript is still there, and at 128 frames Level2 is rebuilt.
        pause.RestartButtonClicked();
        Assert.Equal(1, Time.timeScale);
        Assert.True(pause.Loading.activeSelf);
        EngineHost.Run(1.9f);
        Assert.Same(game, Object.FindObjectOfType<GameplayScript>());
        EngineHost.Run(0.1f);
        Assert.Equal("Level2", Application.loadedLevelName);
        Assert.NotSame(game, Object.FindObjectOfType<GameplayScript>());
        // One frame lets the reloaded scene's behaviours run Start before its pause menu is used.
        EngineHost.Frame();
        Object.FindObjectOfType<PauseMenuScript>().HomeButtonClicked();
        EngineHost.Run(1.9f);
        Assert.Equal("Level2", Application.loadedLevelName);
        EngineHost.Run(0.1f);
        Assert.Equal("Mainmenu", Application.loadedLevelName);
    }

    [Fact]
    public void J30_PauseOptions_SetControlsAndShowTheirButtons() {
        Play();
        PauseMenuScript pause = Object.FindObjectOfType<PauseMenuScript>();
        // Shows Controls, then tiltEnabled, then the three option checkmarks, then the left, right
        // and steering controls, as 1/0 flags.
        string State() {
            return PlayerPrefs.GetInt("Controls") + " " + PlayerPrefs.GetInt("tiltEnabled") + " "
                + Shown(pause.buttonschecked, pause.steeringchecked, pause.tiltchecked) + " " + Shown(pause.LeftButton, pause.RightButton, pause.Steering);
        }
        // Steering stores 2 and shows only the wheel. Tilt stores 3 with tiltEnabled 1 and shows
        // no control. Buttons stores 1 and shows the two arrows.
        pause.SteeringOptionClicked();
        Assert.Equal("2 0 010 001", State());
        pause.TiltOptionClicked();
        Assert.Equal("3 1 001 000", State());
        pause.ButtonsOptionClicked();
        Assert.Equal("1 0 100 110", State());
    }

    [Fact]
    public void J31_CameraOrbit_DragTurnsAroundTheBus_PitchClamped_EndDragStops() {
        Play();
        Transform camera = GameObject.Find("Main Camera").transform;
        EventTrigger screen = Object.FindObjectOfType<EventTrigger>();
        // Dragging with Mouse X at 1 and Mouse Y at -10 for 1 s turns the camera, and its pitch
        // ends held at 80.
        screen.OnDrag(new PointerEventData());
        EngineHost.SetAxis("Mouse X", 1);
        EngineHost.SetAxis("Mouse Y", -10);
        EngineHost.Run(1);
        // The axes are never reset, so the unchanged angles after 2 s and another 1 s show that it
        // is ending the drag that stops the orbit.
        screen.OnEndDrag(new PointerEventData());
        EngineHost.Run(2);
        Near(new Vector3(80, 320, 0), camera.eulerAngles);
        // The camera sits 10 units back along its own view direction from the bus's position.
        Near(Quaternion.Euler(80, 320, 0) * new Vector3(0, 0, -10) + bus.transform.position, camera.position);
        EngineHost.Run(1);
        Near(new Vector3(80, 320, 0), camera.eulerAngles);
    }
}
