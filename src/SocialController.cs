using UnityEngine;
using UnityEngine.SocialPlatforms;

public class SocialController : MonoBehaviour {
	/// <summary>
	/// Promotional message used only by PostLine and PostTwitter.
	/// </summary>
	private string postTextJp = "【聖杯の騎士団】１回５分のダンジョン探索！見つかるアイテムは1000種以上！";
	private string postTextEn = "[The Order of the Holy Grail] Search a dungeon for 5 minutes! Over 1000 Items to discover!";
	/// <summary>
	/// The ending texts end with a label, and the builders append the item count right after it.
	/// </summary>
	private string endingPostTextJp = "【聖杯の騎士団】全ダンジョン制覇完了！集めたアイテムの数 ";
	private string endingPostTextEn = "[The Order of the Holy Grail] All dungeons cleared! Number of Items you have gathered: ";

	/// <summary>
	/// The Japanese game-over text is placed after the location string, while the English one is a
	/// prefix placed before it, so the two languages assemble in different orders.
	/// </summary>
	private string gameOverPostTextJp = "で全滅してアイテムロスト！！\n[ロストしたもの]\n";
	private string gameOverPostTextEn = "[The Order of the Holy Grail] All item was lost in ";

    /// <summary>
    /// The hashtags have spaces on both sides so they stay apart from the text before them and the
    /// link after them.
    /// </summary>
    private string postHushJP = " #聖杯の騎士団 ";
    private string postHushEN = " #Order_of_the_Holy_Grail_Game ";
    private string postURL = "https://game-site.example/ja/";
    private string postURLEn = "https://game-site.example/en/";

    /// <summary>
    /// Both prefixes end where a query value begins, so the escaped message is appended directly
    /// with no separator.
    /// </summary>
    private string lineShareURL = "http://line.me/R/msg/text/?";
    private string twitterShareURL = "https://twitter.com/intent/tweet?text=";

    private string reviewURLiOS = "https://itunes.apple.com/us/app/the-order-of-the-holy-grail/id000000000";
    private string reviewURLAndroid = "https://play.google.com/store/apps/details?id=com.example.dungeongame";

    //ラインに投稿
    public void PostLine () {
        string EventUrl = string.Empty;

        // Only the value 0 selects Japanese; every other value falls through to English.
        if (GlobalParam.langage == 0) {
            EventUrl	= postTextJp + this.postHushJP;
        } else {
            EventUrl	= postTextEn + this.postHushEN;
        }
        // Escaping the whole message encodes the "#" of the hashtag, the spaces and any newlines;
        // otherwise the text from "#" onward would be read as a URL fragment. This LINE message
        // carries no site link, unlike the Twitter one.
        Application.OpenURL(lineShareURL + WWW.EscapeURL(EventUrl));
    }

    //twitterに投稿
    public void PostTwitter () {
        string EventUrl = string.Empty;

        if (GlobalParam.langage == 0) {
            // The Twitter variant adds the language-matched site link after the hashtag.
            EventUrl	= postTextJp + this.postHushJP + postURL;
        } else {
            EventUrl	= postTextEn + this.postHushEN + postURLEn;
        }
        Application.OpenURL(twitterShareURL + WWW.EscapeURL(EventUrl));
    }

    //ラインに投稿(エンディング)
    public void EndingPostLine () {
        string EventUrl = string.Empty;
        if (GlobalParam.langage == 0) {
            // PlayerPrefs.GetInt returns 0 when "GetItemNum" was never saved. For example, a count
            // of 250 gives the ending label, then 250, then the counter word 個, then the hashtag
            // and the link.
            EventUrl	= this.endingPostTextJp + PlayerPrefs.GetInt("GetItemNum") + "個" + this.postHushJP + this.postURL;
        } else {
            // The English message adds no counter word, so the number is followed directly by the
            // space-padded hashtag.
            EventUrl	= this.endingPostTextEn + PlayerPrefs.GetInt("GetItemNum") + this.postHushEN + this.postURLEn;
        }
        Application.OpenURL(lineShareURL + WWW.EscapeURL(EventUrl));
    }

    //twitterに投稿(エンディング)
    public void EndingPostTwitter () {
        string EventUrl = string.Empty;
        if (GlobalParam.langage == 0) {
            // Builds the same message as EndingPostLine; only the share prefix differs, so any
            // change to one should also be made in the other.
            EventUrl	= this.endingPostTextJp + PlayerPrefs.GetInt("GetItemNum") + "個" + this.postHushJP + this.postURL;
        } else {
            EventUrl	= this.endingPostTextEn + PlayerPrefs.GetInt("GetItemNum") + this.postHushEN + this.postURLEn;
        }
        Application.OpenURL(twitterShareURL + WWW.EscapeURL(EventUrl));
    }

    //ラインに投稿(ゲームオーバー)
    public void GameOverPostLine () {
        string EventUrl = string.Empty;

        if (GlobalParam.langage == 0) {
            string strLocation = string.Empty;
            // When DansionSpecialFlg is set, the location is the abyss corridor with totalDistance
            // in metres; otherwise it is the lighthouse floor.
            if (GlobalParam.DansionSpecialFlg == true) {
                strLocation	= "【聖杯の騎士団】深淵への回廊 " + GlobalParam.totalDistance.ToString () + "m";
            } else {
                // The floor shown is MissionID plus one, so MissionID 4 is posted as floor 5.
                strLocation	= "【聖杯の騎士団】世界灯台 " + ((GlobalParam.MissionID + 1).ToString()) + "階";
            }

            // Lost items are listed from the highest rarity down, and each line is added only when
            // its count is above zero. If nothing was lost and gold is 0, strLostItem stays empty
            // and the message goes straight from the game-over text to the hashtag.
            string strLostItem = string.Empty;
            if (GlobalParam.getRegendItemNum > 0) {
                strLostItem = strLostItem + "レジェンドアイテム" + GlobalParam.getRegendItemNum.ToString () + "個\n";
            }
            if (GlobalParam.getSRareItemNum > 0) {
                strLostItem = strLostItem + "Sレアアイテム" + GlobalParam.getSRareItemNum.ToString () + "個\n";
            }
            if (GlobalParam.getRareItemNum > 0) {
                strLostItem = strLostItem + "レアアイテム" + GlobalParam.getRareItemNum.ToString () + "個\n";
            }
            if (GlobalParam.getUncommonItemNum > 0) {
                strLostItem = strLostItem + "アンコモンアイテム" + GlobalParam.getUncommonItemNum.ToString () + "個\n";
            }
            if (GlobalParam.getcommonItemNum > 0) {
                strLostItem = strLostItem + "コモンアイテム" + GlobalParam.getcommonItemNum.ToString () + "個\n";
            }
            if (GlobalParam.getGold > 0) {
                // Gold is written as the number followed directly by "Gold", with no space, on its
                // own line.
                strLostItem = strLostItem + GlobalParam.getGold.ToString () + "Gold\n";
            }
            // Japanese order: location, game-over text with the lost-items header, item lines,
            // hashtag, link.
            EventUrl	= strLocation + this.gameOverPostTextJp + strLostItem + postHushJP + postURL;
        } else {
            string strLocation = string.Empty;
            if (GlobalParam.DansionSpecialFlg == true) {
                // In English the location string carries the "[lost items]" header, because the
                // game-over text comes before the location.
                strLocation	= "Corridor into the Abyss " + GlobalParam.totalDistance.ToString () + "m.\n[lost items]\n";
            } else {
                // The "th" suffix is fixed text added after the number whatever its value.
                strLocation	= "The Lighthouse of the World " + ((GlobalParam.MissionID + 1).ToString()) + "th floor.\n[lost items]\n";
            }

            string strLostItem = string.Empty;
            if (GlobalParam.getRegendItemNum > 0) {
                strLostItem = strLostItem + "Legend items " + GlobalParam.getRegendItemNum.ToString () + "\n";
            }
            if (GlobalParam.getSRareItemNum > 0) {
                strLostItem = strLostItem + "Super Rare items " + GlobalParam.getSRareItemNum.ToString () + "\n";
            }
            if (GlobalParam.getRareItemNum > 0) {
                strLostItem = strLostItem + "Rare items " + GlobalParam.getRareItemNum.ToString () + "\n";
            }
            if (GlobalParam.getUncommonItemNum > 0) {
                strLostItem = strLostItem + "Uncommon items " + GlobalParam.getUncommonItemNum.ToString () + "\n";
            }
            if (GlobalParam.getcommonItemNum > 0) {
                strLostItem = strLostItem + "Common items " + GlobalParam.getcommonItemNum.ToString () + "\n";
            }
            if (GlobalParam.getGold > 0) {
                strLostItem = strLostItem + GlobalParam.getGold.ToString () + "Gold\n";
            }
            // English order: game-over prefix, location with the header, item lines, hashtag,
            // link.
            EventUrl	= this.gameOverPostTextEn + strLocation + strLostItem + postHushEN + postURLEn;
        }
        Application.OpenURL(lineShareURL + WWW.EscapeURL(EventUrl));
    }

    //twitterに投稿(ゲームオーバー)
    public void GameOverPostTwitter () {
        // Builds exactly the same text as GameOverPostLine and differs only in the share prefix,
        // so edits must be mirrored between the two.
        string EventUrl = string.Empty;

        if (GlobalParam.langage == 0) {
            string strLocation = string.Empty;
            if (GlobalParam.DansionSpecialFlg == true) {
                strLocation	= "【聖杯の騎士団】深淵への回廊 " + GlobalParam.totalDistance.ToString () + "m";
            } else {
                strLocation	= "【聖杯の騎士団】世界灯台 " + ((GlobalParam.MissionID + 1).ToString()) + "階";
            }

            string strLostItem = string.Empty;
            if (GlobalParam.getRegendItemNum > 0) {
                strLostItem = strLostItem + "レジェンドアイテム" + GlobalParam.getRegendItemNum.ToString () + "個\n";
            }
            if (GlobalParam.getSRareItemNum > 0) {
                strLostItem = strLostItem + "Sレアアイテム" + GlobalParam.getSRareItemNum.ToString () + "個\n";
            }
            if (GlobalParam.getRareItemNum > 0) {
                strLostItem = strLostItem + "レアアイテム" + GlobalParam.getRareItemNum.ToString () + "個\n";
            }
            if (GlobalParam.getUncommonItemNum > 0) {
                strLostItem = strLostItem + "アンコモンアイテム" + GlobalParam.getUncommonItemNum.ToString () + "個\n";
            }
            if (GlobalParam.getcommonItemNum > 0) {
                strLostItem = strLostItem + "コモンアイテム" + GlobalParam.getcommonItemNum.ToString () + "個\n";
            }
            if (GlobalParam.getGold > 0) {
                strLostItem = strLostItem + GlobalParam.getGold.ToString () + "Gold\n";
            }
            // Same Japanese assembly order as the LINE variant.
            EventUrl	= strLocation + this.gameOverPostTextJp + strLostItem + postHushJP + postURL;
        } else {
            string strLocation = string.Empty;
            if (GlobalParam.DansionSpecialFlg == true) {
                strLocation	= "Corridor into the Abyss " + GlobalParam.totalDistance.ToString () + "m.\n[lost items]\n";
            } else {
                strLocation	= "The Lighthouse of the World " + ((GlobalParam.MissionID + 1).ToString()) + "th floor.\n[lost items]\n";
            }

            string strLostItem = string.Empty;
            if (GlobalParam.getRegendItemNum > 0) {
                strLostItem = strLostItem + "Legend items " + GlobalParam.getRegendItemNum.ToString () + "\n";
            }
            if (GlobalParam.getSRareItemNum > 0) {
                strLostItem = strLostItem + "Super Rare items " + GlobalParam.getSRareItemNum.ToString () + "\n";
            }
            if (GlobalParam.getRareItemNum > 0) {
                strLostItem = strLostItem + "Rare items " + GlobalParam.getRareItemNum.ToString () + "\n";
            }
            if (GlobalParam.getUncommonItemNum > 0) {
                strLostItem = strLostItem + "Uncommon items " + GlobalParam.getUncommonItemNum.ToString () + "\n";
            }
            if (GlobalParam.getcommonItemNum > 0) {
                strLostItem = strLostItem + "Common items " + GlobalParam.getcommonItemNum.ToString () + "\n";
            }
            if (GlobalParam.getGold > 0) {
                strLostItem = strLostItem + GlobalParam.getGold.ToString () + "Gold\n";
            }
            // Same English assembly order as the LINE variant.
            EventUrl	= this.gameOverPostTextEn + strLocation + strLostItem + postHushEN + postURLEn;
        }
        // The escaped message is appended to the Twitter intent prefix as its text parameter.
        Application.OpenURL(twitterShareURL + WWW.EscapeURL(EventUrl));
    }


    /****************************/
    /*  AndroidのStoreに        */
    /*  レビューを投稿          */
    /****************************/
    public void ReviewWebJump () {
        // Opens the Android store page whatever platform the game is running on, since the URL is
        // fixed.
        Application.OpenURL(reviewURLAndroid);
    }
}
