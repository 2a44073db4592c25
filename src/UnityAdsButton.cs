/*
 * Decides from times stored in PlayerPrefs whether reward-ad buttons may be shown. Start hides the
 * ad movie button, and a coroutine rechecks once a second. The first time CheckShowAdButtonEnable
 * passes, the button is shown and polling stops. The other two public checks use their own
 * cooldowns, one day for the battle button and one hour for the game-over button, and return true
 * when their key has never been stored.
 */
using UnityEngine;
using System.Collections;


[AddComponentMenu("Unity Ads Example/UnityAdsButton")]
public class UnityAdsButton : MonoBehaviour
{
    public ADController aDController;

    public SoundController soundControler;

    public string placementId = "rewardedVideo";

    string gameId = "YOUR_GAME_ID";


    void Awake()
    {
    }

    void Start()
    {
        aDController.setting.adMovieButton.SetActive(false);

        // Started by name so that CheckAdButton can stop it with the same string.
        StartCoroutine("CheckAdButtonCrutin");
    }

    IEnumerator CheckAdButtonCrutin()
    {
        while (true)
        {
            CheckAdButton();
            yield return new WaitForSeconds(1.0f);
        }
    }

    void CheckAdButton()
    {
        gameOverAdFlg = false;
        if (CheckShowAdButtonEnable())
        {
            aDController.setting.adMovieButton.SetActive(true);
            // Once shown, the button stays visible; nothing here hides it again.
            StopCoroutine("CheckAdButtonCrutin");
        }
        else
        {
            aDController.setting.adMovieButton.SetActive(false);
        }
    }

    bool gameOverAdFlg;
    /// <summary>
    /// Requires ClearDansion above 2, and GetInt returns 0 when that key is absent. With a stored
    /// time, the check passes after 12 whole minutes or from one hour on. For example, 11 min 59 s
    /// gives Minutes 11 and fails, 12 min passes, and 1 h 5 min passes through TotalHours even
    /// though Minutes is 5. The stored string must parse as a DateTime, or Parse throws.
    /// </summary>
    public bool CheckShowAdButtonEnable()
    {
        gameOverAdFlg = false;
        if (PlayerPrefs.GetInt("ClearDansion") > 2)
        {
            if (PlayerPrefs.HasKey("AdButtonTime"))
            {
                string str;
                str = PlayerPrefs.GetString("AdButtonTime");
                System.DateTime ADDateTime = System.DateTime.Parse(str);

                System.TimeSpan ts = System.DateTime.Now - ADDateTime;
                if (ts.Minutes > 11 || ts.TotalHours >= 1)
                {
                    gameOverAdFlg = true;
                }
            }
            else
            {
                gameOverAdFlg = true;
            }
        }
        return gameOverAdFlg;
    }

    public bool CheckShowBattleAdButtonEnable()
    {
        gameOverAdFlg = false;
        if (PlayerPrefs.HasKey("GetBattleShearButtonTime"))
        {
            string str;
            str = PlayerPrefs.GetString("GetBattleShearButtonTime");
            // The key holds DateTime ticks as a decimal string; Convert.ToInt64 throws if the
            // value is not one.
            long savedTime = System.Convert.ToInt64(str);
            // 経過時間を 分単位に変換
            long timer = (System.DateTime.Now.Ticks - savedTime)
                 / (System.TimeSpan.TicksPerSecond) / 60;

            // 24 * 60 minutes is one day. The integer division drops partial minutes, so 23 h 59
            // min 59 s gives 1439 and fails.
            if (timer >= 24 * 60)
            {
                gameOverAdFlg = true;
            }
        }
        else
        {
            gameOverAdFlg = true;
        }
        return gameOverAdFlg;
    }

    public bool CheckGameOverAdButton()
    {
        bool flg = false;
        if (PlayerPrefs.HasKey("GameOverAdButtonTime"))
        {
            string str;
            str = PlayerPrefs.GetString("GameOverAdButtonTime");
            System.DateTime ADDateTime = System.DateTime.Parse(str);
            System.TimeSpan ts = System.DateTime.Now - ADDateTime;

            // Passes from one full hour after the stored time; with no key stored it always
            // passes.
            if (ts.TotalHours >= 1)
            {
                flg = true;
            }

        }
        else
        {
            flg = true;
        }
        return flg;
    }

}
