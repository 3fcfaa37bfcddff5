/*
 * Tests the main menu by loading the "Mainmenu" scene and driving its script through button
 * handlers, key presses and simulated time. Each test then checks logged platform calls,
 * PlayerPrefs values and which panels are active. Menu() gives every menu test a freshly loaded
 * scene.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class MainMenuTests : GameTest {
    /// <summary>
    /// The scene must load first so that FindObjectOfType can find the menu script it creates.
    /// </summary>
    static MainMenuScriptNew Menu() {
        Scenes.Load("Mainmenu");
        return Object.FindObjectOfType<MainMenuScriptNew>();
    }

    [Fact]
    public void J1_OpenMenu_AsksBannerSignsInAndCountsTheStart() {
        MainMenuScriptNew menu = Menu();
        Assert.True(Logged("Ads: AdsController.ShowBannerTR"));
        Assert.IsType<PlayGamesPlatform>(Social.Active);
        Assert.True(Logged("Login Success"));
        Assert.Equal("100", Shown(menu.MainMenuButtons, menu.RateUsDialog, menu.ExitDialog));
        // After the first opening the rate counter is 2, which matches the dialog first appearing
        // on the third opening in the next test.
        Assert.Equal(2, PlayerPrefs.GetInt("ShowRateDialog"));
    }

    [Fact]
    public void J1_RateDialog_OnEveryThirdOpeningUntilRated() {
        string shown = "";
        // Across six openings the dialog shows on the third. Setting AlreadyRated before the fifth
        // suppresses the sixth, which would otherwise be next in the cycle, so the result is
        // "001000".
        for (int opening = 1; opening <= 6; opening++) {
            if (opening == 5) PlayerPrefs.SetInt("AlreadyRated", 1);
            MainMenuScriptNew menu = Menu();
            shown += Shown(menu.RateUsDialog);
            if (menu.RateUsDialog.activeSelf) Assert.False(menu.MainMenuButtons.activeSelf);
        }
        Assert.Equal("001000", shown);
    }

    [Fact]
    public void J2_RateDialog_LaterCloses_LikeRatesAndOpensStorePage() {
        // Seeding the counter at 3 makes this single opening show the rate dialog.
        PlayerPrefs.SetInt("ShowRateDialog", 3);
        MainMenuScriptNew menu = Menu();
        menu.LaterButtonClicked();
        Assert.Equal("10", Shown(menu.MainMenuButtons, menu.RateUsDialog));
        Assert.Equal(0, PlayerPrefs.GetInt("AlreadyRated"));
        // Unlike Like, Later neither marks the game as rated nor opens a URL.
        Assert.DoesNotContain(Debug.log, l => l.StartsWith("Application.OpenURL"));
        menu.ShowRateDialog();
        menu.LikeButtonClicked();
        Assert.Equal(1, PlayerPrefs.GetInt("AlreadyRated"));
        Assert.Equal("10", Shown(menu.MainMenuButtons, menu.RateUsDialog));
        Assert.Contains(Debug.log, l => l.StartsWith("Application.OpenURL https://play.google.com/store/apps/details?id="));
    }

    [Fact]
    public void J3_Play_LoadsBusSelectionAfterOneSecond() {
        MainMenuScriptNew menu = Menu();
        menu.PlayButtonClicked();
        Assert.True(Logged("Ads: AdsController.ShowIntertestial"));
        Assert.True(Logged("Ads: AdmobScript.HideBannerView"));
        Assert.True(menu.Loading.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("ModeSelection"));
        // Splitting the second checks the delay: at 0.5 s the scene is unchanged, and it switches
        // only once the full second has passed.
        EngineHost.Run(0.5f);
        Assert.Equal("Mainmenu", Application.loadedLevelName);
        EngineHost.Run(0.5f);
        Assert.Equal("BusSelection", Application.loadedLevelName);
    }

    [Fact]
    public void J4_FreeMode_LoadsEnvironmentSelection() {
        // Seeding ModeSelection with 1 shows that free mode resets it to 0 rather than leaving it
        // as it was.
        PlayerPrefs.SetInt("ModeSelection", 1);
        Menu().FreeModeButtonClicked();
        EngineHost.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("ModeSelection"));
        Assert.Equal("Environment Selection", Application.loadedLevelName);
    }

    [Fact]
    public void J5_Exit_EscapeOrQuitOpensDialog_NoCloses_YesQuits() {
        MainMenuScriptNew menu = Menu();
        EngineHost.PressKey(KeyCode.Escape);
        EngineHost.Frame();
        Assert.Equal("01", Shown(menu.MainMenuButtons, menu.ExitDialog));
        menu.NoButtonClicked();
        Assert.Equal("10", Shown(menu.MainMenuButtons, menu.ExitDialog));
        menu.QuitButtonClicked();
        Assert.Equal("01", Shown(menu.MainMenuButtons, menu.ExitDialog));
        // Escape and the Quit button only open the confirm dialog; the application quits only
        // after Yes.
        Assert.False(Logged("Application.Quit"));
        menu.YesButtonClicked();
        Assert.True(Logged("Application.Quit"));
    }

    [Fact]
    public void J6_MoreApps_OpensDeveloperPage() {
        Menu().MoreAppsButtonClicked();
        Assert.Contains(Debug.log, l => l.StartsWith("Application.OpenURL https://play.google.com/store/apps/developer?id="));
    }

    [Fact]
    public void J7_LeaderboardAndAchievements_AskPlayGamesScreens() {
        MainMenuScriptNew menu = Menu();
        menu.ShowLeaderBoard();
        Assert.True(Logged("PlayGames: leaderboard UI"));
        menu.ShowAchievement();
        Assert.True(Logged("PlayGames: achievements UI"));
    }

    [Fact]
    public void J8_Slideshow_ShowsTheNextImageEverySixSeconds() {
        Scenes.Load("Mainmenu");
        MainMenuAnimationScript show = Object.FindObjectOfType<MainMenuAnimationScript>();
        // One frame lets the slideshow start before the first image is checked.
        EngineHost.Frame();
        foreach (string expected in new[] { "1000", "0100", "0010", "0001", "1000" }) {
            Assert.Equal(expected, Shown(show.img1, show.img2, show.img3, show.img4));
            // Each image must still show at 5.9 s and be replaced by 6.0 s. The last expected
            // value shows the cycle wrapping back to the first image.
            EngineHost.Run(5.9f);
            Assert.Equal(expected, Shown(show.img1, show.img2, show.img3, show.img4));
            EngineHost.Run(0.1f);
        }
    }
}
