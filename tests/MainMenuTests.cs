using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class MainMenuTests : GameTest {
    [Fact]
    public void J3_Play_LoadsBusSelectionAfterOneSecond() {
        Scenes.Load("Mainmenu");
        MainMenuScriptNew menu = Object.FindObjectOfType<MainMenuScriptNew>();
        menu.PlayButtonClicked();
        Assert.True(Logged("Ads: AdsController.ShowIntertestial"));
        Assert.True(Logged("Ads: AdmobScript.HideBannerView"));
        Assert.True(menu.Loading.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("ModeSelection"));
        EngineHost.Run(0.5f);
        Assert.Equal("Mainmenu", Application.loadedLevelName);
        EngineHost.Run(0.5f);
        Assert.Equal("BusSelection", Application.loadedLevelName);
    }
}
