/*
 * Drives the home screen's ads through the Play harness: the rewarded video that grants a timed
 * gold boost, a video that fails to load, the interstitial on the ninth home arrival, the banner
 * toggle, and when the video button appears. Each test sets PlayerPrefs keys, restarts, taps
 * buttons by name and advances time with Play.Wait. It then checks saved keys, visible buttons and
 * screen text, and ends with Play.NoErrors.
 */
using System;
using UnityEngine;
using Xunit;

public class AdsTests
{
	// A save past the first dungeons, its last reward (if any) the given minutes ago.
	static void HomeWithProgress(int cleared, double rewardMinutesAgo = -1)
	{
		// Keys are written between Play.Home and Play.Restart, so the restarted home screen starts
		// with them. The default of -1 leaves AdButtonTime unset, as in a save that was never
		// rewarded.
		Play.Home();
		PlayerPrefs.SetInt("ClearDansion", cleared);
		if (rewardMinutesAgo >= 0) PlayerPrefs.SetString("AdButtonTime", DateTime.Now.AddMinutes(-rewardMinutesAgo).ToString());
		Play.Restart();
	}

	[Fact]
	public void WatchingTheVideoSavesTheGoldBoostAndShowsItsAlert()
	{
		HomeWithProgress(3);
		Play.Tap("ShowAdWatchWindow");
		Assert.Contains("Watch an ad to increase gold obtained by [ffcc00]3x[-] for 10 minutes", Play.Screen);
		Assert.False(Play.Shows("OpenDansionWindow"));
		// The two tick readings bracket the reward, so GoldBustTime, saved as a tick count in
		// text, must fall between them.
		long before = DateTime.Now.Ticks;
		Play.Tap("ShowAdMoviewButton");
		// The load effect is on right after the tap, before any time passes.
		Assert.True(Scenes.ads.adLoadEff[0].activeSelf);
		Play.Wait(0.1f);
		long after = DateTime.Now.Ticks;
		Assert.Equal(1, PlayerPrefs.GetInt("GoldBust"));
		Assert.InRange(Convert.ToInt64(PlayerPrefs.GetString("GoldBustTime")), before, after);
		Assert.Contains("For the next ten minutes, gold gained increase by three!", Play.Screen);
		Assert.False(Play.Shows("ShowAdWatchWindow"));
		Assert.False(Play.Shows("ShowAdMoviewButton"));
		Play.Tap("CloseWindow");
		Assert.Equal(0, GlobalParam.WindowOpenCount);
		Assert.True(Play.Shows("OpenDansionWindow"));
		Assert.False(Play.Shows("ShowAdWatchWindow"));
		Play.NoErrors();
	}

	[Fact]
	public void AVideoThatFailsToLoadShowsTheFailureAndReturnsHome()
	{
		HomeWithProgress(3);
		Play.Tap("ShowAdWatchWindow");
		// This is set after the window opens, so only the video load fails. The retry below loads
		// and rewards, so the flag covers just the next load.
		GoogleMobileAd.FailNextLoad = true;
		Play.Tap("ShowAdMoviewButton");
		Play.Wait(0.1f);
		Assert.Contains("Video could not be loaded correctly.", Play.Screen);
		Assert.False(Scenes.ads.adLoadEff[0].activeSelf);
		Play.Tap("CloseWindow");
		Assert.True(Play.Shows("OpenDansionWindow"));
		Assert.False(Play.Shows("ShowAdMoviewButton"));
		Assert.True(Play.Shows("ShowAdWatchWindow"));
		Assert.False(PlayerPrefs.HasKey("GoldBust"));
		Assert.Equal(0, GlobalParam.WindowOpenCount);

		// A new try loads and rewards.
		Play.Tap("ShowAdWatchWindow");
		Play.Tap("ShowAdMoviewButton");
		Play.Wait(0.1f);
		Assert.Equal(1, PlayerPrefs.GetInt("GoldBust"));
		Play.NoErrors();
	}

	[Fact]
	public void EachHomeArrivalCountsAndTheNinthShowsAnInterstitial()
	{
		Play.Home();
		Assert.Equal(1, PlayerPrefs.GetInt("ADCount"));
		// The count is read after Play.Home because it is shared across tests. Arrivals two to
		// eight show none.
		int shown = GoogleMobileAd.InterstitialCount;
		for (int i = 2; i <= 8; i++) Play.Restart();
		Assert.Equal(8, PlayerPrefs.GetInt("ADCount"));
		Assert.Equal(shown, GoogleMobileAd.InterstitialCount);
		// The ninth arrival shows one and leaves ADCount at 1, starting the next run.
		Play.Restart();
		Assert.Equal(shown + 1, GoogleMobileAd.InterstitialCount);
		Assert.Equal(1, PlayerPrefs.GetInt("ADCount"));

		// Past eight dungeons, an arrival that goes on to a story before the guide has shown is not counted.
		PlayerPrefs.SetInt("ClearDansion", 8);
		PlayerPrefs.SetInt("NextEventID", 1);
		Play.Restart();
		Assert.Equal("Event", Play.Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("ADCount"));
		Play.NoErrors();
	}

	[Fact]
	public void BannerHidesAndShows()
	{
		Play.Home();
		GoogleMobileAdBanner banner = Scenes.town.home.admobObj.GetComponent<GoogleMobileAdBanner>();
		Play.Tap("HideAd");
		Assert.False(banner.visible);
		Play.Tap("ShowAd");
		Assert.True(banner.visible);
		Play.NoErrors();
	}

	[Fact]
	public void AdButtonNeedsThreeDungeonsAndTwelveMinutesSinceTheLastReward()
	{
		HomeWithProgress(2);
		Assert.False(Play.Shows("ShowAdWatchWindow"));
		HomeWithProgress(3);
		Assert.True(Play.Shows("ShowAdWatchWindow"));
		// A reward 11.5 minutes ago hides the button. Moving the key to 12.5 minutes and waiting
		// 1.1 s brings it back without a restart.
		HomeWithProgress(3, 11.5);
		Assert.False(Play.Shows("ShowAdWatchWindow"));
		PlayerPrefs.SetString("AdButtonTime", DateTime.Now.AddMinutes(-12.5).ToString());
		Play.Wait(1.1f);
		Assert.True(Play.Shows("ShowAdWatchWindow"));
		HomeWithProgress(3, 12.5);
		Assert.True(Play.Shows("ShowAdWatchWindow"));
		HomeWithProgress(3, 65);
		Assert.True(Play.Shows("ShowAdWatchWindow"));
		// With two dungeons cleared the button stays hidden, however long ago the reward was.
		HomeWithProgress(2, 65);
		Assert.False(Play.Shows("ShowAdWatchWindow"));
		Play.NoErrors();
	}

	[Fact]
	public void RewardHoldsTheButtonBackAndTheNextVideoRestartsTheBoost()
	{
		HomeWithProgress(3);
		Play.Tap("ShowAdWatchWindow");
		Play.Tap("ShowAdMoviewButton");
		Play.Wait(0.1f);
		Play.Tap("CloseWindow");
		Play.Restart();
		Assert.False(Play.Shows("ShowAdWatchWindow"));

		// Thirteen minutes on, the last boost has run out and the button offers a new one, counted from now.
		DateTime last = DateTime.Now.AddMinutes(-13);
		PlayerPrefs.SetString("GoldBustTime", last.Ticks.ToString());
		PlayerPrefs.SetInt("GoldBust", 0);
		PlayerPrefs.SetString("AdButtonTime", last.ToString());
		Play.Restart();
		long before = DateTime.Now.Ticks;
		Play.Tap("ShowAdWatchWindow");
		Play.Tap("ShowAdMoviewButton");
		Play.Wait(0.1f);
		Assert.Equal(1, PlayerPrefs.GetInt("GoldBust"));
		// The new GoldBustTime falls between this tap and now, not thirteen minutes back, so the
		// boost counts from this video.
		Assert.InRange(Convert.ToInt64(PlayerPrefs.GetString("GoldBustTime")), before, DateTime.Now.Ticks);
		Play.NoErrors();
	}
}
