// Stand-in for the Heyzap ad plug-in: HeyzapAds, HZInterstitialAd, HZBannerAd. It shows no ad and
// reaches no network: each call tells in one line what it would show or hide.
using System;

public class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;

	public static void start(string publisherID, int options)
	{
		Console.WriteLine("heyzap: started for publisher " + publisherID + " with options " + options);
	}

	public static void showMediationTestSuite()
	{
		Console.WriteLine("heyzap: show mediation test suite");
	}
}

public class HZInterstitialAd
{
	public static void show(string tag)
	{
		Console.WriteLine("heyzap: show interstitial " + tag);
	}
}

public class HZBannerAd
{
	public const string POSITION_TOP = "top";

	public static void show(string position)
	{
		Console.WriteLine("heyzap: show banner at the " + position);
	}

	public static void hide()
	{
		Console.WriteLine("heyzap: hide banner");
	}
}
