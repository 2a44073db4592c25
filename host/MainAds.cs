// The Main scene's ads: the rewarded-video offer (the ad button on the home panel, its window and
// loading marks), the check that shows the button, the interstitial count and the banner object.
using UnityEngine;
using static Build;

public static partial class Scenes
{
	public static ADController ads;

	static partial void AddAds(Town t)
	{
		ADController ad = ads = Obj<ADController>("ADController", t.root);
		ad.setting = setting;
		ad.homePanel = t.homePanel;
		ad.soundController = t.sound;
		ad.arrartWindow = arrat.gameObject;
		arrat.aDController = ad;

		// The banner: the plug-in's object receives HideBanner and ShowBanner.
		ad.adMob = t.home.admobObj;
		Add<GoogleMobileAdBanner>(ad.adMob);
		Button("HideAd", ad.adMob, ad);
		Button("ShowAd", ad.adMob, ad);

		// The offer window: its text, watch and close, and the marks shown while a video loads.
		ad.adWatchWindow = Obj("AdWatchWindow", t.root, false);
		ad.text = Label("AdWatchText", ad.adWatchWindow);
		Button("ShowAdMoviewButton", ad.adWatchWindow, ad);
		Button("CloseAdWatchWindow", ad.adWatchWindow, ad);
		ad.adLoadEff = Objs("AdLoadEff", ad.adWatchWindow, 2, false);
		Button("AdMoviewClose", ad.adLoadEff[1], ad);

		// The ad button on the home panel, shown or hidden by UnityAdsButton.
		setting.adMovieButton = Button("ShowAdWatchWindow", t.homePanel, ad).gameObject;
		UnityAdsButton check = ad.unityAdsButton = Add<UnityAdsButton>(ad.gameObject);
		check.aDController = ad;
		check.soundControler = t.sound;
	}
}
