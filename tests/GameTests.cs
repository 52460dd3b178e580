using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: these run one at a time, each on scenes built by the example's loader.
public class GameTests
{
	/// <summary>
	/// Takes everything the stubs print, so tests can search for ad, share and URL lines.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		Console.SetOut(output);
		// The first touch of PlayerPrefs reads PlayerPrefs.txt, and clearing right away keeps
		// values from an earlier Save out of every test; the file itself stays.
		PlayerPrefs.DeleteAll();
		// Paused screens leave this at 0; Time.time is not reset, but Invoke due times are taken
		// from it, so only differences count.
		Time.timeScale = 1;
		stagsDestroy.count = 0;
		PlayerLoop.quit = false;
		// The shared AdsManager outlives each test; this sets bannerShowing false and prints one
		// line.
		AdsManager.SharedObject().HideBanner();
		PlayerLoop.loader = Game.Load;
	}

	static void Open(int level)
	{
		PlayerLoop.Load(level);
		// Load only builds the scene; this frame runs Start, Update and OnGUI, so prefs are set
		// and the first buttons recorded.
		PlayerLoop.Frame(null, false);
	}

	static void Wait(float seconds)
	{
		// Frames are 0.02 s each, so Wait(1) runs about 50 frames; with timeScale 0 they still run
		// but Time.time stands still.
		for (float t = 0; t < seconds; t += PlayerLoop.step)
		{
			PlayerLoop.Frame(null, false);
		}
	}

	static PlayerLoop.Drawn Drew(string name)
	{
		// Takes the latest call in the last frame whose style, texture or text matches; null means
		// nothing so named was drawn.
		return PlayerLoop.drawn.LastOrDefault(d => d.name == name || d.text == name);
	}

	// A tap in the middle of the button drawn last frame with that style, then one plain frame.
	static void Tap(string style)
	{
		// Last throws when no such button was drawn, failing the test; a rect (100, 200, 300, 50)
		// is tapped at (250, 225).
		Rect rect = PlayerLoop.drawn.Last(d => d.kind == "Button" && d.name == style).rect;
		PlayerLoop.Frame(new Vector2(rect.x + rect.width / 2, rect.y + rect.height / 2), false);
		// A LoadLevel during the tap frame replaces the scene at its end; this frame runs Start
		// there and draws it.
		PlayerLoop.Frame(null, false);
	}

	static void Escape()
	{
		// GetKeyUp(Escape) is true only in this frame.
		PlayerLoop.Frame(null, true);
		PlayerLoop.Frame(null, false);
	}

	static void Kill(int stags)
	{
		for (int i = 0; i < stags; i++)
		{
			// Each call removes the herd's last stag and adds one to deathCounter.deadStag; on an
			// empty herd it does nothing.
			Game.Kill();
		}
		Wait(0.1f);
	}

	static GamePlayGUI Gui()
	{
		return UnityEngine.Object.FindObjectOfType<GamePlayGUI>();
	}

	static MainMenu Menu()
	{
		return UnityEngine.Object.FindObjectOfType<MainMenu>();
	}

	[Fact]
	public void MenuStartNormalizesPrefsAndStartsAds()
	{
		PlayerPrefs.SetInt("TotalCash", 700);
		Open(0);
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
		for (int level = 2; level <= 6; level++)
		{
			Assert.Equal("False", PlayerPrefs.GetString("LEVEL" + level));
		}
		Assert.Equal(700, GamePlayGUI.totalCash);
		Assert.Equal("YOUR_ADMOB_BANNER_ID", AdsManager.SharedObject().admobBannerID);
		Assert.False(AdsManager.SharedObject().bannerShowing);
		Wait(1);
		Assert.True(AdsManager.SharedObject().bannerShowing);
		Assert.Contains("show AdMob interstitial YOUR_ADMOB_INTERSTITIAL_ID", output.ToString());
	}

	[Fact]
	public void MenuStartKeepsStoredChoices()
	{
		PlayerPrefs.SetString("SoundOn", "False");
		PlayerPrefs.SetString("LEVEL3", "True");
		// Any stored value other than "True" is expected to read back as "False".
		PlayerPrefs.SetString("LEVEL4", "yes");
		Open(0);
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		Assert.Equal("True", PlayerPrefs.GetString("LEVEL3"));
		Assert.Equal("False", PlayerPrefs.GetString("LEVEL4"));
	}

	[Fact]
	public void SoundButtonTogglesOnceATapAndAudioFollows()
	{
		Open(0);
		// Style names are the indices Art gave the skin's customStyles, "0" to "38".
		Tap("2");
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		Assert.False(Menu().audio.enabled);
		Tap("3");
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
		Assert.True(Menu().audio.enabled);
	}

	[Fact]
	public void QuitDialogHidesBannerAndQuits()
	{
		Open(0);
		// The banner must be up first, so the quit dialog can be seen to hide it.
		Wait(1);
		Escape();
		Assert.True(Menu().isQuit);
		Assert.False(AdsManager.SharedObject().bannerShowing);
		Assert.Null(Drew("1"));
		Tap("16");
		Assert.False(Menu().isQuit);
		Assert.True(AdsManager.SharedObject().bannerShowing);
		Escape();
		Tap("15");
		Assert.True(PlayerLoop.quit);
	}

	[Fact]
	public void LinksOpenAndShareHandsOnTheUrl()
	{
		Open(0);
		Tap("0");
		Tap("38");
		Tap("5");
		Tap("4");
		string said = output.ToString();
		Assert.Contains("open URL: https://privacy-policy.example/website", said);
		Assert.Contains("open URL: https://play.google.com/store/apps/details?id=com.norroto.sniper.deer.hunt2016", said);
		Assert.Contains("open URL: https://play.google.com/store/apps/developer?id=NorroTo", said);
		Assert.Contains("share: Sniper Deer Hunt 2016 https://play.google.com/store/apps/details?id=com.norroto.sniper.deer.hunt2016", said);
	}

	[Fact]
	public void LevelSelectLoadsOnlyUnlockedLevels()
	{
		Open(0);
		Tap("1");
		Assert.Equal(0, Time.timeScale);
		Tap("35");
		// A locked level's button leaves scene 0 loaded, even after Tap's two frames.
		Assert.Equal(0, Application.loadedLevel);
		Tap("33");
		Assert.True(Menu().isCashDlg);
		Tap("6");
		Assert.True(Menu().isMainMenu);
		Assert.Equal(1, Time.timeScale);
		PlayerPrefs.SetString("LEVEL3", "True");
		Tap("1");
		Tap("9");
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Open(0);
		Tap("1");
		Tap("7");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ShopSellsTheGunOnceForEnoughCash()
	{
		PlayerPrefs.SetInt("TotalCash", 500);
		Open(0);
		Tap("27");
		Assert.NotNull(Drew("No Enough Cash....!"));
		Tap("29");
		Assert.Equal(500, GamePlayGUI.totalCash);
		Assert.Equal("", PlayerPrefs.GetString("purchased"));
		Escape();
		Assert.True(Menu().isMainMenu);
		Assert.Equal(1, Time.timeScale);

		PlayerPrefs.SetInt("TotalCash", 2500);
		Open(0);
		Tap("27");
		Tap("29");
		// 2500 - 1000 = 1500, while 500 buys nothing.
		Assert.Equal(1500, GamePlayGUI.totalCash);
		Assert.Equal(1500, PlayerPrefs.GetInt("TotalCash"));
		Assert.Equal("yes", PlayerPrefs.GetString("purchased"));
		Assert.Null(Drew("29"));
		// The purchase must reach the file, not only memory.
		Assert.Contains("TotalCash=1500", File.ReadAllText("PlayerPrefs.txt"));
	}

	[Fact]
	public void HudCountsDownOnlyInTimedLevelsAndShowsTheHerd()
	{
		for (int level = 1; level <= 6; level++)
		{
			Open(level);
			Wait(1);
			bool timed = level == 2 || level == 3 || level == 5;
			// About 50 frames of 0.02 s take a counting timer from 60 to near 59, so only timed
			// levels drop below it.
			Assert.Equal(timed, Gui().myTimer < 59);
			Assert.Equal(timed, Drew("timerWindow") != null);
		}
		Open(2);
		Assert.Equal("00:59", Gui().textTime);
		Assert.NotNull(Drew("5/5"));
		Open(4);
		Game.Kill();
		Wait(0.1f);
		// Level 4's herd has six stags; one kill leaves "5/6".
		Assert.NotNull(Drew("5/6"));
	}

	[Fact]
	public void HerdGoneCompletesUnlessFiveWereDestroyed()
	{
		Open(1);
		Kill(5);
		Assert.True(Gui().isLevelComp);
		Assert.NotNull(Drew("LevelCompDialog"));
		// A count of 5 turns an emptied herd into a failure.
		stagsDestroy.count = 5;
		Open(2);
		Kill(5);
		Assert.True(Gui().isLevelFailed);
		Assert.NotNull(Drew("LevelFailDialog"));
	}

	[Fact]
	public void TimeoutCompletesWithEightDeadStags()
	{
		Open(5);
		// Level 5's herd has eight stags.
		Kill(8);
		Assert.NotNull(Drew("Deers to shoot= 0"));
		Wait(60);
		Assert.True(Gui().isLevelComp);
		Tap("13");
		Kill(7);
		Wait(60);
		Assert.True(Gui().isLevelFailed);
		Assert.False(Gui().isLevelComp);
	}

	[Fact]
	public void LevelCompleteUnlocksAndLeads()
	{
		string[] buttons = { "14", "11", "13" };
		// From level 1, these buttons are expected to load levels 2, 0 and 1.
		int[] loads = { 2, 0, 1 };
		for (int i = 0; i < buttons.Length; i++)
		{
			Open(1);
			GamePlayGUI gui = Gui();
			Kill(5);
			Assert.Equal(0, Time.timeScale);
			Assert.False(gui.fpsController.enabled);
			Assert.Equal("True", PlayerPrefs.GetString("LEVEL2"));
			Tap(buttons[i]);
			Assert.Equal(loads[i], Application.loadedLevel);
			Assert.Equal(1, Time.timeScale);
			Assert.True(gui.fpsController.enabled && gui.fpsInputController.enabled && gui.gunHandle.enabled);
		}
	}

	[Fact]
	public void FailedAndFinalScreensLeadToMenuOrRestart()
	{
		Open(2);
		Wait(60);
		Assert.NotNull(Drew("LevelFailDialog"));
		Tap("11");
		Assert.Equal(0, Application.loadedLevel);
		Open(2);
		Wait(60);
		Tap("17");
		Assert.Equal(2, Application.loadedLevel);
		Assert.False(Gui().isLevelFailed);
		Assert.Equal(1, Time.timeScale);

		Open(6);
		Gui().myTimer = 0;
		// Timeout with eight dead stags on level 6 completes, but no "14" button is drawn.
		deathCounter.deadStag = 8;
		Wait(0.1f);
		Assert.NotNull(Drew("LevelCompDialog"));
		Assert.Null(Drew("LevelFailDialog"));
		Assert.Null(Drew("14"));
		Tap("11");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void PauseStopsTimeWithOneAdAPause()
	{
		Open(2);
		GamePlayGUI gui = Gui();
		Tap("10");
		Assert.True(gui.isPause);
		Assert.Equal(0, Time.timeScale);
		Assert.False(gui.fpsController.enabled || gui.fpsInputController.enabled || gui.gunHandle.enabled);
		Assert.True(AdsManager.SharedObject().bannerShowing);
		// Hidden by hand, the banner must stay hidden while paused, so it is shown once a pause.
		AdsManager.SharedObject().HideBanner();
		Wait(0.1f);
		Assert.False(AdsManager.SharedObject().bannerShowing);
		Tap("12");
		Assert.False(gui.isPause);
		Assert.Equal(1, Time.timeScale);
		Assert.True(gui.fpsController.enabled && gui.fpsInputController.enabled && gui.gunHandle.enabled);
		Assert.Equal(2, Application.loadedLevel);
		Tap("10");
		Assert.True(AdsManager.SharedObject().bannerShowing);
		Escape();
		Assert.False(gui.isPause);
		Assert.Equal(1, Time.timeScale);
		Escape();
		Assert.True(gui.isPause);
		Escape();

		Open(1);
		Kill(5);
		// Escape on the completion screen does not pause.
		Escape();
		Assert.False(Gui().isPause);
	}

	[Fact]
	public void WeaponButtonSwapsTheBoughtGun()
	{
		Open(1);
		// The weapon button appears only once "purchased" is "yes".
		Assert.Null(Drew("32"));
		PlayerPrefs.SetString("purchased", "yes");
		Open(1);
		GunHanddle gun = Gui().gunHandle;
		Tap("32");
		Assert.False(gun.sniperBrown.activeSelf);
		Assert.True(gun.mSixteen.activeSelf);
		Tap("32");
		Assert.True(gun.sniperBrown.activeSelf);
	}

	[Fact]
	public void AdHandlersReachTheirAds()
	{
		Open(0);
		string[,] handlers =
		{
			{ "MediationAD", "heyzap: show mediation test suite" },
			{ "InterstitialAD", "heyzap: show interstitial default" },
			{ "Mediationbanner", "heyzap: show banner at the top" },
			{ "HideMediationbanner", "heyzap: hide banner" },
			{ "AdmobInterstital", "ads: show AdMob interstitial" },
			{ "HideAdmobInterstitial", "ads: hide AdMob interstitial" },
			{ "Admobbanner", "ads: show banner" },
			{ "HideAdmobbanner", "ads: hide banner" },
			{ "ChartboostInterstital", "ads: show Chartboost interstitial" },
			{ "LeadboltInterstital", "ads: show Leadbolt interstitial" },
			{ "HeyzapInterstital", "ads: show Heyzap interstitial" },
			{ "unityAd", "ads: show Unity Ads video" },
		};
		for (int i = 0; i < handlers.GetLength(0); i++)
		{
			// Clearing the captured output lets StartsWith see only this handler's line.
			output.GetStringBuilder().Clear();
			// Each name is looked up as a public method declared on the menu scene's behaviours
			// and invoked wherever found.
			Game.Send(handlers[i, 0]);
			Assert.StartsWith(handlers[i, 1], output.ToString());
		}
	}
}
