// Stand-in for the ad plug-in: its static class GoogleMobileAd (rewarded video, interstitial) and the
// banner object's receiver. No real ads and no network: a requested video loads, and a shown one rewards
// and then closes. As with the plug-in, an answer never comes inside the call that asked for it: it comes
// in the next Update of a listener object kept across scenes.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GoogleMobileAd
{
	public static event Action OnRewardedVideoLoaded;
	public static event Action<int> OnRewardedVideoAdFailedToLoad;
	public static event Action<string, int> OnRewarded;
	public static event Action OnRewardedVideoAdClosed;

	// Set by a test: the next video request fails to load.
	public static bool FailNextLoad;
	// Full-screen ads shown so far; the host and tests read it.
	public static int InterstitialCount;

	// The plug-in's "no ad to show" error code.
	const int NoFillError = 3;

	static GoogleMobileAdListener listener;

	public static void LoadRewardedVideo()
	{
		if (FailNextLoad)
		{
			FailNextLoad = false;
			Later(delegate { if (OnRewardedVideoAdFailedToLoad != null) OnRewardedVideoAdFailedToLoad(NoFillError); });
		}
		else
			Later(delegate { if (OnRewardedVideoLoaded != null) OnRewardedVideoLoaded(); });
	}

	public static void ShowRewardedVideo()
	{
		Later(delegate
		{
			if (OnRewarded != null) OnRewarded("Reward", 1);
			if (OnRewardedVideoAdClosed != null) OnRewardedVideoAdClosed();
		});
	}

	public static void StartInterstitialAd()
	{
		InterstitialCount++;
	}

	static void Later(Action answer)
	{
		if (listener == null)
		{
			GameObject go = new GameObject("GoogleMobileAd");
			UnityEngine.Object.DontDestroyOnLoad(go);
			listener = go.AddComponent<GoogleMobileAdListener>();
		}
		listener.pending.Add(answer);
	}
}

// The plug-in's listener object: delivers the answers queued before its Update.
class GoogleMobileAdListener : MonoBehaviour
{
	internal readonly List<Action> pending = new List<Action>();

	void Update()
	{
		Action[] due = pending.ToArray();
		pending.Clear();
		foreach (Action answer in due) answer();
	}
}

// Receiver on the banner object (the scene's ad object): ADController sends it HideBanner and ShowBanner.
public class GoogleMobileAdBanner : MonoBehaviour
{
	public bool visible = true;

	void HideBanner()
	{
		visible = false;
	}

	void ShowBanner()
	{
		visible = true;
	}
}
