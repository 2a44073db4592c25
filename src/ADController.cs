/*
 * Runs the scene's ads. Each Start may advance a PlayerPrefs counter that shows an interstitial on
 * every eighth count. Banner visibility is forwarded to the adMob object by SendMessage. In the
 * rewarded-video flow, ShowAdMoviewButton requests a load, the loaded event shows the video at
 * once, the reward event stores a gold-boost start time and flag, and the close or failure events
 * reset the in-progress flag. Event handlers are attached in OnEnable and detached in OnDisable,
 * so callbacks reach only enabled instances.
 */
using UnityEngine;

public class ADController : MonoBehaviour
{
    private bool ShowAdFlg;
    private bool HideAdFlg;
    private bool PopFlg;
    private bool escapeButton;

    public GameObject adMob;
    public UnityAdsButton unityAdsButton;
    /// <summary>
    /// True from the load request until the video closes or fails to load; it blocks duplicate load
    /// requests meanwhile.
    /// </summary>
    private bool adMovierShow;
    public GameObject[] adLoadEff;


    public SettingManerger setting;
    public GameObject homePanel;
    public SoundController soundController;

    public GameObject adWatchWindow;
    public GameObject arrartWindow;
    public UILabel text;

    /// <summary>
    /// Compared against the ClearDansion count while the TrainingTyutorealFlg8 key is absent.
    /// </summary>
    private int socialWindowOpenNum = 8;

    void OnEnable()
    {
        GoogleMobileAd.OnRewardedVideoLoaded += AdLoadOKFlg;
        GoogleMobileAd.OnRewarded += GetAdReword;
        GoogleMobileAd.OnRewardedVideoAdClosed += AdMoviewClose;
        GoogleMobileAd.OnRewardedVideoAdFailedToLoad += AdMovieLoadDeald;

        Debug.Log("インサート" + this);

    }

    void OnDisable()
    {
        GoogleMobileAd.OnRewardedVideoLoaded -= AdLoadOKFlg;
        GoogleMobileAd.OnRewarded -= GetAdReword;
        GoogleMobileAd.OnRewardedVideoAdClosed -= AdMoviewClose;
        GoogleMobileAd.OnRewardedVideoAdFailedToLoad -= AdMovieLoadDeald;

        Debug.Log("デリート" + this);
    }

    void Start()
    {
        // Without that key, the counter advances only while ClearDansion (0 if unset) is below 8;
        // with it, every Start advances it.
        if (!PlayerPrefs.HasKey("TrainingTyutorealFlg8"))
        {
            if (PlayerPrefs.GetInt("ClearDansion") < socialWindowOpenNum)
            {
                //アドモヴ
                InterStatiol();
            }
        }
        else
            InterStatiol();

    }

    public void HideAd()
    {
        adMob.SendMessage("HideBanner");
    }

    public void ShowAd()
    {
        adMob.SendMessage("ShowBanner");

    }

    //広告の締結
    void InterStatiol()
    {
        // Starts at 0 with no saved value, so the first call stores 1. Calls 1–8 store 1–8, call 9
        // reads 8, shows the ad and stores 1, and then every eighth call shows one.
        int _ADCountFlg = 0;

        if (PlayerPrefs.HasKey("ADCount"))
            _ADCountFlg = PlayerPrefs.GetInt("ADCount");

        if (_ADCountFlg > 7)
        {
            GoogleMobileAd.StartInterstitialAd();

            _ADCountFlg = 0;

        }

        _ADCountFlg++;
        PlayerPrefs.SetInt("ADCount", _ADCountFlg);

    }


    public void ShowAdMoviewButton()
    {
        if (!adMovierShow)
        {
            GoogleMobileAd.LoadRewardedVideo();

            adMovierShow = true;

            // Both indexes are used, so adLoadEff needs at least two elements.
            adLoadEff[0].SetActive(true);
            adLoadEff[1].SetActive(true);
        }
    }

    //******************************************************
    //ここから先はアドモブのサット広告１３を見せるため広告
    //******************************************************
    //ロードが完了した
    void AdLoadOKFlg()
    {
        //ロードしたものを見せるコング
        GoogleMobileAd.ShowRewardedVideo();
    }

    void GetAdReword(string str, int num)
    {
        GetReword();
        // The reward also hides the settings ad button and records the local time as a
        // current-culture DateTime string.
        setting.adMovieButton.SetActive(false);

        System.DateTime date = System.DateTime.Now;
        PlayerPrefs.SetString("AdButtonTime", date.ToString());
    }

    public void AdMoviewClose()
    {
        //ADがとじたので、各種設定に戻す
        adMovierShow = false;
        CloseAdWatchWindow();
    }

    //私はやることを失敗した
    void AdMovieLoadDeald(int type)
    {
        ShowAdWachDefeatWindow();

        adMovierShow = false;
        adLoadEff[0].SetActive(false);
        adLoadEff[1].SetActive(false);
        adWatchWindow.SetActive(false);
    }

    void GetReword()
    {
        soundController.SoundPlay(38);

        arrartWindow.SetActive(true);
        arrartWindow.GetComponent<ArratWindow>().ShowText(5);

        // Ticks are saved as a decimal string beside GoldBust = 1, marking when the boost began.
        long data = System.DateTime.Now.Ticks;
        PlayerPrefs.SetString("GoldBustTime", (data).ToString());
        PlayerPrefs.SetInt("GoldBust", 1);

        GlobalParam.WindowOpenCount++;
    }

    public void ShowAdWatchWindow()
    {
        homePanel.SetActive(false);
        adWatchWindow.SetActive(true);

        // Language 0 gets Japanese text and any other value English; [ffcc00]…[-] is NGUI colour
        // markup for the multiplier.
        if (GlobalParam.langage == 0)
        {
            text.text = "今広告を見ると10分間、モンスターがドロップするゴールドが[ffcc00]3倍[-]になります\n\n広告を見てみますか？";
        }
        else
        {
            text.text = "Watch an ad to increase gold obtained by [ffcc00]3x[-] for 10 minutes\n\nWatch ad?";
        }

    }

    public void CloseAdWatchWindow()
    {
        homePanel.SetActive(true);
        adWatchWindow.SetActive(false);

        adLoadEff[0].SetActive(false);
        adLoadEff[1].SetActive(false);
    }

    /// <summary>
    /// Shares the alert window with GetReword but with text index 4, and also increments
    /// WindowOpenCount.
    /// </summary>
    void ShowAdWachDefeatWindow()
    {
        arrartWindow.SetActive(true);
        arrartWindow.GetComponent<ArratWindow>().ShowText(4);
        adMovierShow = false;

        GlobalParam.WindowOpenCount++;
    }


}
