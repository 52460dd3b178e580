// Stand-in for the AdsManager ad mediation plug-in (AdMob, Chartboost, Leadbolt, Heyzap, Unity Ads).
// It shows no ad and reaches no network: each call tells in one line what it would show or hide,
// and it keeps whether its banner is showing.
using System;

public class AdsManager
{
	static AdsManager shared;

	public string admobBannerID;
	public bool showBannerAtTop;
	public string admobIntertitialID;
	public bool bannerShowing;

	public static AdsManager SharedObject()
	{
		if (shared == null)
		{
			shared = new AdsManager();
		}
		return shared;
	}

	public void Initialize()
	{
		Console.WriteLine("ads: initialized with banner " + admobBannerID + " and interstitial " + admobIntertitialID);
	}

	public void ShowBanner()
	{
		bannerShowing = true;
		Console.WriteLine("ads: show banner " + admobBannerID + " at the " + (showBannerAtTop ? "top" : "bottom"));
	}

	public void HideBanner()
	{
		bannerShowing = false;
		Console.WriteLine("ads: hide banner " + admobBannerID);
	}

	public void ShowAdmobInterstitial()
	{
		Console.WriteLine("ads: show AdMob interstitial " + admobIntertitialID);
	}

	public void HideAdmobInterstitial()
	{
		Console.WriteLine("ads: hide AdMob interstitial " + admobIntertitialID);
	}

	public void ShowChartboostInterstitial()
	{
		Console.WriteLine("ads: show Chartboost interstitial");
	}

	public void ShowLeadboltInterstitial()
	{
		Console.WriteLine("ads: show Leadbolt interstitial");
	}

	public void ShowHeyzapInterstitial()
	{
		Console.WriteLine("ads: show Heyzap interstitial");
	}

	public void ShowUnityADS()
	{
		Console.WriteLine("ads: show Unity Ads video");
	}
}
