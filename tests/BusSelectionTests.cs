/*
 * Opens the bus shop scene, presses its buttons and checks the results: which bus is on display,
 * its lock and price, the dialogs, the stored cash and bus status keys, and the next scene. Each
 * test reopens the shop through Shop with a chosen cash balance and calls the script's button
 * handlers directly. It then reads PlayerPrefs, the active flags of the shop's objects and the
 * logged ad calls. A scene change only takes effect at the end of EngineHost.Frame, so tests run a
 * frame, or Run, before they check loadedLevelName.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class BusSelectionTests : GameTest {
    /// <summary>
    /// Stores the balance before the scene loads, so the tests can compare cashText with it without
    /// running a frame. Calling it again reopens the shop, and the tests rely on earlier keys such
    /// as Purchase and Bus2Status still being there.
    /// </summary>
    static BusSelectionScriptNew Shop(int cash) {
        PlayerPrefs.SetInt("UserCash", cash);
        Scenes.Load("BusSelection");
        return Object.FindObjectOfType<BusSelectionScriptNew>();
    }

    /// <summary>
    /// Four flags for Bus5 to Bus8, in that order; only the bus on display is expected to be 1, so
    /// "0001" means the last one.
    /// </summary>
    static string Buses(BusSelectionScriptNew shop) { return Shown(shop.Bus5, shop.Bus6, shop.Bus7, shop.Bus8); }

    [Fact]
    public void J9_Open_ShowsCashAndBusOne_UnlockAllHiddenOncePurchased() {
        // Starting at 0 shows that opening the shop puts timeScale back to 1.
        Time.timeScale = 0;
        BusSelectionScriptNew shop = Shop(500);
        Assert.True(Logged("Ads: AdsController.ShowBannerTR"));
        // The opening text has a leading space, unlike the "0" written after a purchase, so the
        // tests pin both formats exactly.
        Assert.Equal(" 500", shop.cashText.text);
        Assert.Equal("1000", Buses(shop));
        Assert.Equal(1, Time.timeScale);
        // On the first bus the left arrow is hidden and the right one is shown.
        Assert.Equal("01", Shown(shop.leftButton, shop.rightButton));
        Assert.True(shop.unlockAll.activeSelf);
        // With Purchase stored, a fresh open hides the unlock-all offer.
        PlayerPrefs.SetInt("Purchase", 1);
        Assert.False(Shop(500).unlockAll.activeSelf);
    }

    [Fact]
    public void J10_Browse_ShowsLockAndPriceOfLockedBusesOnly() {
        // Marks the third bus as owned, so browsing shows a lock and price only for the second and
        // fourth buses.
        PlayerPrefs.SetInt("Bus3Status", 1);
        BusSelectionScriptNew shop = Shop(0);
        shop.RightButtonClicked();
        Assert.Equal("0100", Buses(shop));
        Assert.Equal("11", Shown(shop.Locked, shop.BuyButton));
        Assert.Equal("1000XP", shop.BusPriceText.text);
        shop.RightButtonClicked();
        Assert.Equal("00", Shown(shop.Locked, shop.BuyButton));
        Assert.Equal("", shop.BusPriceText.text);
        shop.RightButtonClicked();
        EngineHost.Frame();
        Assert.Equal("0001", Buses(shop));
        Assert.Equal("3000XP", shop.BusPriceText.text);
        // On the last bus the right arrow hides and the left one stays.
        Assert.Equal("10", Shown(shop.leftButton, shop.rightButton));
        shop.LeftButtonClicked();
        Assert.Equal("0010", Buses(shop));
    }

    [Fact]
    public void J11_Buy_WithEnoughCash_NoRestores_YesUnlocksAndPays() {
        // 1000 is exactly the second bus's price: the edge where buying still succeeds, while 999
        // in the next test fails.
        BusSelectionScriptNew shop = Shop(1000);
        shop.RightButtonClicked();
        shop.BuyButtonClicked();
        Assert.True(shop.BuyDialog.activeSelf);
        // While the dialog is open the lock, buy and both arrow buttons hide; No brings all four
        // back.
        Assert.Equal("0000", Shown(shop.Locked, shop.BuyButton, shop.leftButton, shop.rightButton));
        shop.NoButtonClickedBuyDialog();
        Assert.False(shop.BuyDialog.activeSelf);
        Assert.Equal("1111", Shown(shop.Locked, shop.BuyButton, shop.leftButton, shop.rightButton));
        shop.BuyButtonClicked();
        shop.YesButtonClickedBuyDialog();
        Assert.False(shop.BuyDialog.activeSelf);
        // Buying writes the bus's status key and takes the price off the stored cash, here 1000 -
        // 1000 = 0.
        Assert.Equal(1, PlayerPrefs.GetInt("Bus2Status"));
        Assert.Equal(0, PlayerPrefs.GetInt("UserCash"));
        Assert.Equal("0", shop.cashText.text);
    }

    [Fact]
    public void J11_Buy_WithoutEnoughCash_OpensNotEnoughCashUntilOk() {
        BusSelectionScriptNew shop = Shop(999);
        shop.RightButtonClicked();
        shop.BuyButtonClicked();
        Assert.Equal("01", Shown(shop.BuyDialog, shop.NotEnoughCashDialog));
        shop.OkButtonNotEnoughCash();
        Assert.False(shop.NotEnoughCashDialog.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Bus2Status"));
        Assert.Equal(999, PlayerPrefs.GetInt("UserCash"));
    }

    [Fact]
    public void J12_Select_SavesBusAndLoadsLevelSelection_LockedBusGoesToBuy() {
        BusSelectionScriptNew shop = Shop(5000);
        shop.RightButtonClicked();
        // Selecting a locked bus opens the buy dialog instead of leaving; the frame that follows
        // shows that no scene load was queued.
        shop.SelectButtonClicked();
        Assert.True(shop.BuyDialog.activeSelf);
        EngineHost.Frame();
        Assert.Equal("BusSelection", Application.loadedLevelName);
        shop.YesButtonClickedBuyDialog();
        shop.SelectButtonClicked();
        // The saved value is the bus's 1-based number: 2 after one step to the right, and 1 for a
        // fresh shop on the first bus.
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedBus"));
        Assert.True(Logged("Ads: AdmobScript.HideBannerView"));
        Assert.True(shop.Loading.activeSelf);
        EngineHost.Frame();
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        // A fresh shop opens on the first bus, which needs no purchase, so selecting it goes
        // straight through even with 0 cash.
        Shop(0).SelectButtonClicked();
        EngineHost.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedBus"));
        Assert.Equal("LevelSelection", Application.loadedLevelName);
    }

    [Fact]
    public void J13_Back_LoadsMainMenuAfterOneSecond() {
        BusSelectionScriptNew shop = Shop(0);
        shop.BackButtonClicked();
        Assert.True(GameObject.Find("buttonclick").GetComponent<AudioSource>().isPlaying);
        Assert.True(shop.Loading.activeSelf);
        // At 1/64 s per frame, Run(0.9) is 58 frames, or 0.90625 s, just short of the one-second
        // delay. Run(0.1) adds 6 frames, making 64 frames, exactly 1 s.
        EngineHost.Run(0.9f);
        Assert.Equal("BusSelection", Application.loadedLevelName);
        EngineHost.Run(0.1f);
        Assert.Equal("Mainmenu", Application.loadedLevelName);
    }

    [Fact]
    public void J14_WatchVideo_Adds100Cash() {
        BusSelectionScriptNew shop = Shop(50);
        shop.VideoButtonClicked();
        // Either rewarded-ad path is accepted; both lead to the same 100 cash reward, so 50
        // becomes 150.
        Assert.True(Logged("Ads: UnityAdsHelper.ShowRewardedAd") || Logged("Ads: AdmobScript.ShowVideo"));
        Assert.True(shop.rewardedsucceded.activeSelf);
        Assert.Equal(150, PlayerPrefs.GetInt("UserCash"));
        Assert.Equal("150", shop.cashText.text);
    }

    [Fact]
    public void J15_UnlockAll_UnpaidChangesNothing_PaidUnlocksEverything() {
        string[] keys = { "Bus2Status", "Bus3Status", "Bus4Status", "Purchase" };
        BusSelectionScriptNew shop = Shop(0);
        shop.unlockAllButtonClicked();
        Assert.Equal(new[] { 0, 0, 0, 0 }, keys.Select(k => PlayerPrefs.GetInt(k)));
        Assert.True(shop.unlockAll.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("UserCash"));
        // EngineHost.Reset leaves InAppStore alone, so the flag is put back in finally even if the
        // call throws, which keeps later tests unpaid.
        InAppStore.instance.answersPaid = true;
        try {
            shop.unlockAllButtonClicked();
        } finally {
            InAppStore.instance.answersPaid = false;
        }
        // A paid unlock sets the three bus status keys and Purchase, hides the offer and adds 1000
        // cash.
        Assert.Equal(new[] { 1, 1, 1, 1 }, keys.Select(k => PlayerPrefs.GetInt(k)));
        Assert.False(shop.unlockAll.activeSelf);
        Assert.Equal(1000, PlayerPrefs.GetInt("UserCash"));
        Assert.Equal("1000", shop.cashText.text);
    }
}
