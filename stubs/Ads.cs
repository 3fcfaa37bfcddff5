// Stand-ins for the ad services (AdsController, AdmobScript, UnityAdsHelper): no ad is shown here, each
// call logs what was asked for. A rewarded video ends as watched and gives the bus selection its reward.
using UnityEngine;

public class AdsController {
    public static AdsController instance = new AdsController();
    public void ShowBannerTR() { Debug.Log("Ads: AdsController.ShowBannerTR"); }
    public void ShowIntertestial() { Debug.Log("Ads: AdsController.ShowIntertestial"); }
    public void ShowChartBoost() { Debug.Log("Ads: AdsController.ShowChartBoost"); }
    public void ShowUnityAds() { Debug.Log("Ads: AdsController.ShowUnityAds"); }
}

public class AdmobScript {
    public static AdmobScript instance = new AdmobScript();
    public void HideBannerView() { Debug.Log("Ads: AdmobScript.HideBannerView"); }
    public void ShowVideo() { Debug.Log("Ads: AdmobScript.ShowVideo"); Watched(); }

    internal static void Watched() {
        BusSelectionScriptNew.instance.rewardedsucceded.SetActive(true);
        BusSelectionScriptNew.instance.GiveReward();
    }
}

public class UnityAdsHelper {
    public static UnityAdsHelper instance = new UnityAdsHelper();
    public void ShowAd() { Debug.Log("Ads: UnityAdsHelper.ShowAd"); }
    public void ShowRewardedAd() { Debug.Log("Ads: UnityAdsHelper.ShowRewardedAd"); AdmobScript.Watched(); }
}
