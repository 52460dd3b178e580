/*
 * Sets up Heyzap and the AdsManager at startup, then shows an AdMob interstitial and banner one
 * second later. Each public method makes a single ad call, either straight to Heyzap or through
 * AdsManager.SharedObject().
 */
using UnityEngine;


public class MediationADS : MonoBehaviour
{

    AdsManager manager;


    // Use this for initialization
    void Start()
    {

        HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
        // The IDs and the bottom banner placement are set on the manager before Initialize is
        // called.
        manager = AdsManager.SharedObject();
        manager.admobBannerID = "YOUR_ADMOB_BANNER_ID";
        manager.showBannerAtTop = false;
        manager.admobIntertitialID = "YOUR_ADMOB_INTERSTITIAL_ID";
        manager.Initialize();
        // Unity's Invoke finds the method by its string name and waits one second, so renaming
        // adsShowNow breaks this call without any compile error.
        Invoke("adsShowNow",1);
    }

    void adsShowNow()
    {
        AdsManager.SharedObject().ShowAdmobInterstitial();
        AdsManager.SharedObject().ShowBanner();
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void MediationAD()
    {

        HeyzapAds.showMediationTestSuite();
    }     
    public void InterstitialAD()
    {

        HZInterstitialAd.show("default");
    }

    public void Mediationbanner()
    {
        // The Heyzap banner goes at the top whatever showBannerAtTop was set to above.
        HZBannerAd.show(HZBannerAd.POSITION_TOP);

    }

    public void HideMediationbanner()
    {

        HZBannerAd.hide();
    }

    public void AdmobInterstital()
    {

        AdsManager.SharedObject().ShowAdmobInterstitial();
    }

    public void HideAdmobInterstitial()
    {
        AdsManager.SharedObject().HideAdmobInterstitial();

    }

    public void Admobbanner()
    {
        AdsManager.SharedObject().ShowBanner();

    }

    public void HideAdmobbanner()
    {
        AdsManager.SharedObject().HideBanner();
    }

    public void ChartboostInterstital()
    {

        AdsManager.SharedObject().ShowChartboostInterstitial();
    }

    public void LeadboltInterstital()
    {

        AdsManager.SharedObject().ShowLeadboltInterstitial();
    }


    public void HeyzapInterstital()
    {

        AdsManager.SharedObject().ShowHeyzapInterstitial();
    }

    public void unityAd()
    {
        AdsManager.SharedObject().ShowUnityADS();
        
    }
}
