/*
 * Opens the level list and checks the locks, the CurrentLevel each button stores and the scene
 * each button loads. This is done for the main script and for a scroll variant that is built by
 * hand on top of the loaded scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class LevelSelectionTests : GameTest {
    static LevelSelectionScript Levels() {
        Scenes.Load("LevelSelection");
        return Object.FindObjectOfType<LevelSelectionScript>();
    }

    [Fact]
    public void J16_Open_UnlocksLevelsUpToTotalLevels() {
        // With totalLevels at 3, the first three of the fifteen locks are hidden: three zeros,
        // then twelve ones.
        PlayerPrefs.SetInt("totalLevels", 3);
        LevelSelectionScript levels = Levels();
        Assert.True(Logged("Ads: AdsController.ShowChartBoost"));
        Assert.Equal("000111111111111", Shown(levels.locks));
    }

    [Fact]
    public void J17_LevelButton_LoadsThatLevel() {
        LevelSelectionScript levels = Levels();
        // Buttons count from 0 and levels from 1, so button 4 stores level 5 and loads Level5
        // after one frame.
        levels.LevelButtonClicked(4);
        Assert.Equal(5, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.True(levels.Loading.activeSelf);
        Assert.True(Logged("Ads: AdmobScript.HideBannerView"));
        EngineHost.Frame();
        Assert.Equal("Level5", Application.loadedLevelName);
    }

    [Fact]
    public void J18_Back_LoadsMainMenu() {
        Levels().BackButtonClicked();
        EngineHost.Frame();
        Assert.Equal("Mainmenu", Application.loadedLevelName);
    }

    // The scroll variant's objects, as its scene would hold them: the script and an active Loading image.
    static (LevelSelectionScriptScroll, Image) ScrollVariant() {
        Levels();
        Image loading = new GameObject("Loading").AddComponent<Image>();
        // The image starts disabled, so the test can see the click enable it.
        loading.enabled = false;
        return (new GameObject("LevelScroll").AddComponent<LevelSelectionScriptScroll>(), loading);
    }

    [Fact]
    public void J19_ScrollVariant_LevelButtonLoadsEnvironmentSelection_BackLoadsMainMenu() {
        (LevelSelectionScriptScroll scroll, Image loading) = ScrollVariant();
        scroll.LevelButtonClicked(2);
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.True(loading.enabled);
        EngineHost.Frame();
        Assert.Equal("Environment Selection", Application.loadedLevelName);
        // Builds a fresh pair for the back button. Assert.Equal compares with case, and the loaded
        // list keeps the first spelling used. MainMenu wasn't loaded earlier in this test, so the
        // check pins the spelling the scroll variant asks for.
        ScrollVariant().Item1.BackButtonClicked();
        EngineHost.Frame();
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }
}
