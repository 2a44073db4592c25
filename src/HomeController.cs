/*
 * Runs the home screen of a Unity game built on NGUI. On scene start it restores any saved
 * starting party positions, resets the per-run GlobalParam flags and loads the saved game data. It
 * then either hands control to another scene (opening, story event or special event) or shows a
 * random character line with a portrait that slides in. The button handlers swap homePanel for one
 * sub-panel at a time, and each panel close that passes its guard calls ShowText, so a fresh line
 * appears on return. State is shared with other screens through PlayerPrefs keys, GlobalParam
 * statics and GetState's unit list.
 */
using UnityEngine;
//*********************キャラの掛け合いシーン************************//
public class HomeController : MonoBehaviour
{
    //***************************UI関連*****************************//
    public GameObject homePanel;
    public GameObject BarPanel;
    public GameObject dansionWindow;
    public GameObject traningPanel;
    public GameObject shopPanel;
    public GameObject CasselePanel;
    public GameObject TemplePanel;
    public GameObject tyutorealPanel;
    public UILabel text;
    public GameObject jugeButton;
    public GameObject socialWindow;
    public GameObject homeMenuButton;
    public GameObject admobObj;
    public GameObject AppEndWindow;
    /// <summary>
    /// Count of GetState.unitDataList, cached in Awake; ShowText draws a random list index in [0,
    /// unitNum), so the list must hold at least one unit.
    /// </summary>
    private int unitNum;
    /// <summary>
    /// Threshold compared against the "ClearDansion" pref: once that many clears are reached and
    /// the guide's flag is absent, Awake shows the social window once instead of a character line.
    /// </summary>
    private int socialWindowOpenNum = 8;

    //****************************テキスト設定 *********************//
    #region テキスト
    readonly private string[] CharaTextJp = new string[] {
        //ボルトン
		"ボルトン：\nワシを年寄りと甘く見んでくれよ\nまだまだ若い者に負けはせん！",
        "ボルトン：\nふむ、まだ暴れ足りんのう\n団長よ、次の出発はいつじゃ？",
        "ボルトン：\n武器と髭の手入れはかかさん\nドワーフの戦士として当たり前のことじゃ",
		//アメリア
		"アメリア：\n団長\n何としても世界灯台を奪還しましょう",
        "アメリア：\n聖杯の光が消えてるとやはり落ち着きませんね…",
        "アメリア：\n手に入れたアイテムはちゃんと装備してくださいね、団長",
		//レオン
		"レオン：\n団長、俺を囮にしてもらって構わないぞ\n防御には自信があるからな",
        "レオン：\n隊列を考えてパーティーを組んでいるか？俺のように守りの硬い騎士は前列に向いているぞ",
        "レオン：\nこの戦い負けるわけにはいかない\n戦い抜く覚悟はできているな？",
		//フィーネ
		"フィーネ：\n団長は私の後ろにいるんだぞ\n必ず守ってやるからな",
        "フィーネ：\nふぁぁ…眠い\n団長、出発しないなら寝ていいか？",
        "フィーネ：\n暗いのは好きじゃない\n早く聖杯の光を取り戻そう",
		//ユーリ
		"ユーリ：\n俺を前列なんかにしないでくれよ\n痛いの苦手なんだからさぁ",
        "ユーリ：\n仕掛け扉とか宝箱の解除なら俺に任せてくれよ、団長",
         "ユーリ：\n世界灯台を襲うとか、本当とんでも無いことしてくれたよなぁ…",
		//アヤメ
		"アヤメ：\n団長のことはいつも天井から見守っている。安心するがいい\n",
        "アヤメ：\n戦いは先手必勝\n我が太刀は誰よりも早く敵を切り裂くぞ",
        "アヤメ：\n光あるところに必ず闇がある。しかし闇があるところに必ず光があるわけではない…",
		//トリスタン
		"トリスタン：\n世界灯台は人々の希望です\n一刻も早く取り戻しましょう！",
         "トリスタン：\n団長殿と血の契約を結んだのは、あなたの中に大きな光を感じたから…\n団長殿、あなたならやれます",
         "トリスタン：\n力を強めた魔物達が人々を襲っています。なんとしても聖杯の光を取り戻さなければ…",
         //クローディア
		"クローディア:\n私は魔法の力を、団長様は血の契約の力を使って傷を癒すのですわ",
         "クローディア:\n貴族たちはその権力が通じない私たち聖杯の騎士団を嫌っていますのよ",
         "クローディア:\n団長様、疲れてませんか？\nお茶、入れてきますわね",
		//カルロス
		"カルロス：\n団長さん\nいつでも俺を頼ってくれていいんだぜ",
         "カルロス：\nこんなところでじっとしてたら腕がなまっちまう\n団長、さっさと行こうぜ",
         "カルロス：\n四大騎士団の借りは倍にして返す…\nそうだろ？団長",
		//デルフィナ
		"デルフィナ：\nふふ…団長さん\n私にできることがあればなんでも言ってね",
         "デルフィナ：\n弓には自信があるのよ\n子供の頃からずっとこれを使ってたから",
         "デルフィナ：\n世界の空気が重いわ…\n当然ね、聖杯の光が消えているんだから",
		//ドゥーガルド
		"ドゥーガルド：\nなにやら厄介そうじゃのう\n今回の任務は",
         "ドゥーガルド：\n昔はもっと魔法にキレがあったのじゃが…\nわしも歳をとったものじゃな",
         "ドゥーガルド：\n世界灯台から今まで感じたことのない邪悪な気を感じるわい",
		//キャス
		"キャス：\n団長と血の契約を結んだ私たちには団長の血も流れてるんだよねぇ…\nこれって家族ってことになるのかな？",
         "キャス：\nあーあ、おなかすいちゃったなぁ\n団長、ご飯まだ？",
         "キャス：\n聖杯の光を消すなんてひどいよね…\nそんなに人間が嫌いなのかなぁ\n"
	};

    /// <summary>
    /// Parallel to CharaTextJp and laid out the same way: each unit ID owns three consecutive
    /// entries starting at unitID*3. ShowText picks between the two tables with GlobalParam.langage
    /// (0 selects Japanese, anything else English). For example, unitID 4 can select entries 12, 13
    /// or 14.
    /// </summary>
    readonly private string[] CharaTextEn = new string[] {
        //Bolton
		"Bolton:\nDon't take me lightly just because I'm older\nI still can't be beat by younglings!",
        "Bolton:\nHrm, I still haven't had enough action\nHey Order Master, when do we head out?",
        "Bolton:\nMaintaining weapons and hair\nis obvious to a dwarven soldier.",
		//Amelia
		"Amelia:\nOrder Master\nWhatever it takes, let's take back the Lighthouse of the World.",
        "Amelia:\nWithout the light of the Holy Grail, I can't relax...",
        "Amelia:\nMake sure to equip us with the items we collect, Order Master.",
		//Leon
		"Leon:\nOrder Master, I don't mind if you use me as a decoy\nI'm confident in my defense.",
        "Leon:\nYou think marching in file is a party? Tough knights like me head to the front.",
        "Leon:\nWe cannot lose this battle\nDo you have the resolve to make it through the battle?",
		//Feeney
		"Feeney:\nThe Order Master is behind me\nsince the Order Master will always protect me.",
        "Feeney:\n*Yawn* ... I'm tired\nOrder Master, if we're not heading out, then is it OK if I sleep?",
        "Feeney:\nI don't like darkness\nLet's take back the light of the Holy Grail soon.",
		//Juriy
		"Juriy:\nDon't put me in the front\nbecause I don't deal well with pain.",
        "Juriy:\nWhen it comes to trapdoors and opening treasure chests, count on me, Order Master.",
        "Juriy: \nThe attack on Lighthouse of the World has really caused some big problems...",
		//Ayame
		"Ayame:\nOrder Master is always watching over from above. It's good to feel safe.",
        "Ayame:\nIn battle, the first move is certain victory\nMy long sword will cut through enemies faster than anyone else.",
        "Ayame:\nWhere there is light, there is always darkness. But wherever there is darkness, there is always light... .",
		//Tristan
		"Tristan:\nThe Lighthouse of the World is the hope of the people\nTake it back at once!",
        "Tristan:\nThe blood pact with the Order Master was made because you felt a bright light within... \nOrder Master, you can do it.",
        "Tristan:\nThe monsters that have grown stronger are attacking people. We must recapture the light of the Holy Grail no matter what...",
		//Claudia
		"Claudia:\nWith my magical powers, you can use the power of the blood pact to heal wounds.",
        "Claudia:\nThe nobility despise us, the Order of the Holy Grail, who lack their birthright.",
        "Claudia:\nOrder Master, are you tired?\nI'll return with some tea.",
		//Carlos
		"Carlos\nOrder Master\nyou can count on me anytime.",
        "Carlos\nIf I stay somewhere like this, my arm will get weak\nOrder Master, let's go now.",
        "Carlos\nWe'll pay them back in spades for the four great orders...\nRight, Order Master?",
		//Delphina
		"Delphina:\nHehe... Order Master\nLet me know if there's anything I can do.",
        "Delphina:\nI'm confident with my bow\nI've been using it since I was a child.",
        "Delphina:\nThere's a heavy air all over the world...\nObviously, since the light of the Holy Grail is gone.",
		//Douggard
		"Duggard:\nIs something wrong?\nWhat's the mission?",
        "Duggard:\nMy magic had a snap back in the day...\nbut I've grown old, eh.",
        "Duggard:\nI feel something serious coming from Lighthouse of the World that I've never felt before.",
		//Cath
		"Cath:\nSince we've made a blood pact with the Order Master, his blood flows through us too... \nDoes this mean we're family?",
        "Cath:\nAahh, I'm hungry\nOrder Master, when's mealtime?",
        "Cath:\nIt's dreadful that they turned off the light of the Holy Grail...\nDo they really hate humanity that much?"
    };

    /// <summary>
    /// Used instead of the normal tables once the "CheckSPEventID" pref is 1 or more. Here each
    /// unit ID owns two consecutive entries starting at unitID*2, so unitID 12 reads entries 24 or
    /// 25.
    /// </summary>
    readonly private string[] SPCharaTextJp = new string[] {
        //ボルトン
		"ボルトン：\n次は深淵じゃな！\nほれほれ！さっさと行くぞ！",
        "ボルトン：\n魔王などこの斧の前では赤子同然じゃ！そうじゃろ？団長！",
        //アメリア
		"アメリア：\nやはり世界灯台に聖杯の光が灯っていると心が落ち着きますね、団長",
        "アメリア：\n次は深淵ですね。\n行きましょう、団長！\n立ち止まっている暇はありませんよ",
        //レオン
		"レオン：\nあの不利な状況からよく世界灯台を奪還できたものだ。\nこれも団長の力があったからか",
        "レオン：\n深淵の魔物は魔界からの影響で\nかなり強化されている。\n油断は即命取りになるぞ",
        //フィーネ
		"フィーネ：\n深淵は暗いからな。\n眠くならないか心配だ",
        "フィーネ：\n魔王なんかよりネズミの方が恐ろしいぞ。あれは噛むからな。\n…うん、あれはダメだ",
        //ユーリ
		"ユーリ：\nやっと世界灯台取り返したのにさぁ…もう、ほんとなんだってんだよぉ",
         "ユーリ：\n俺だってやるときゃやるって！\n団長、俺のことあまり見くびらないでくれよ",
         //アヤメ
		"アヤメ：\n深淵か…\nあそこの闇だけはどうも好きになれぬ",
         "アヤメ：\n世界灯台の奪還は見事だったな、団長。共に戦えたことを誇りに思うぞ",
         //トリスタン
		"トリスタン：\n聖杯の光が戻って人々に笑顔が戻りました。団長、あなたがいたから取り戻せた笑顔です",
         "トリスタン：\n深淵の扉を閉じなければこの世界は魔物達に蹂躙されてしまいます。\n団長、必ず深淵の扉までたどり着きましょう",
         //クローディア
		"クローディア：\n団長様、あなたなら必ず聖杯の光を取り戻すと信じていました。\n私の目に狂いはないのですわ",
         "クローディア：\n私は傷を癒すことくらいしかできません。それでも受け入れてくれた皆さんのために私は戦いますわ",
         //カルロス
		"カルロス：\nったく、世界灯台取り戻してすぐこれかよ。まぁ、団長がやるってんなら俺もやるけどよ",
         "カルロス：\n深淵には相当なお宝が眠ってるらしいな。\n昔の血が騒いじまうぜ",
         //デルフィナ
		"デルフィナ：\n次から次へと問題ばかり起こるわね\nふふふ…退屈しないからいいけど",
         "デルフィナ：\n四大騎士団がいない今、私たちが筆頭騎士団ということになるわ。\n団長、それちゃんと自覚してる？",
        //ドゥーガルド
		"ドゥーガルド：\n深淵の魔獣の次は漆黒のアデュラとはな。\n悪い夢でも見ているようじゃわい",
         "ドゥーガルド：\nお主と最初に出会ったのはどれくらい前じゃったかのぉ…\nまったく…立派になりおって",
         //キャス
		"キャス：\n私って森に捨てられてたところを師匠に拾われたんだって。\nそんなこと全然覚えてないんだよねぇ",
         "キャス：\n今度は深淵かぁ。\nなんだかちょっとワクワクするよね、団長！",
        //ベアトリクス
		"ベアトリクス：\nあなたは騎士たちから本当に信頼されていますね。それがあなたの騎士団の強さなのでしょう",
         "ベアトリクス：\nかつて私が率いた騎士たちはもういません…。でもその志はこの時代まで受け継がれているのですね",
    };

    /// <summary>
    /// English counterpart of SPCharaTextJp with the same two-per-unit layout; ShowText indexes
    /// both tables with the same charaNum.
    /// </summary>
    readonly private string[] SPCharaTextEn = new string[] {
        //Bolton
		"Bolton:\nDevils will be a piece of cake to dispatch with this axe!\nRight? Order Master!",
        "Bolton:\nDevils will be a piece of cake to dispatch with this axe!\nRight? Order Master!",
		//Amelia
		"Amelia:\nIt calms the heart to see the light of the Holy Grail shine in the world's lighthouses again, doesn't it Order Master.",
        "Amelia:\nIt calms the heart to see the light of the Holy Grail shine in the world's lighthouses again, doesn't it Order Master.",
		//Leon
		"Leon:\nThe monsters of the abyss have grown considerably stronger through the power of hell\nBe on your guard.",
        "Leon:\nThe monsters of the abyss have grown considerably stronger through the power of hell\nBe on your guard.",
		//Feeney
		"Feeney:\nBecause it's so dark in the abyss\nI'm worried that we'll get sleepy.",
        "Feeney:\nBecause it's so dark in the abyss\nI'm worried that we'll get sleepy.",
		//Juriy
		"Juriy:\nEven I will do what's necessary when the time comes!\nDon't underestimate me too much Order Master.",
        "Juriy:\nEven I will do what's necessary when the time comes!\nDon't underestimate me too much Order Master.",
		//Ayame
		"Ayame:\nThe abyss...\nI never liked the darkness there.",
        "Ayame:\nThe abyss...\nI never liked the darkness there.",
		//Tristan
		"Tristan:\nPeople's smiles have returned with the return of the light of the Holy Grail. The smiles have returned because you are here Order Master.",
        "Tristan:\nPeople's smiles have returned with the return of the light of the Holy Grail. The smiles have returned because you are here Order Master.",
		//Claudia
		"Claudia:\nOrder Master, I always believed that you would bring back the light of the Holy Grail. \nI was right to have believed in you.",
        "Claudia:\nOrder Master, I always believed that you would bring back the light of the Holy Grail. \nI was right to have believed in you.",
		//Carlos
		"Carlos:\nIt seems there is considerable treasure buried in the abyss\nIt makes the old blood boil with excitement.",
        "Carlos:\nIt seems there is considerable treasure buried in the abyss\nIt makes the old blood boil with excitement.",
		//Delphina
		"Delphina:\nProblems just crop up one after another don't they\nHehehe... well, at least it's not boring.",
        "Delphina:\nProblems just crop up one after another don't they\nHehehe... well, at least it's not boring.",
		//Douggard
		"Duggard:\nI wonder how long ago it was that we first met...\nGood grief... you've turned out splendidly.",
        "Duggard:\nI wonder how long ago it was that we first met...\nGood grief... you've turned out splendidly.",
		//Cath
		"Cath:\nSo we're going to the abyss this time\nI don't know why but it's kind of exciting isn't it Order Master!",
        "Cath:\nSo we're going to the abyss this time\nI don't know why but it's kind of exciting isn't it Order Master!",
		//Beatrix
		"Beatrix:\nThe knights I once led are no longer with us... But their ambitions have been passed down and live on this era.",
        "Beatrix:\nThe knights I once led are no longer with us... But their ambitions have been passed down and live on this era."
    };
    #endregion
    //*********************キャラ画像関係*************************//
    private bool farstTextFlg;
    /// <summary>
    /// The portrait's world position, captured in Awake before any ShowSprite call. Every
    /// per-character offset in ShowSprite is applied to this saved value, not to the current
    /// position, so repeated calls don't drift.
    /// </summary>
    private Vector3 defaltSpriteVec;

    /// <summary>
    /// Atlas that ShowSprite reads the native size of "character_&lt;ID&gt;" sprites from before
    /// scaling them.
    /// </summary>
    public UIAtlas charaAtlas;
    public UISprite charaSprite;
    /// <summary>
    /// Two title objects for the dansion window: index 1 is played forward for the special listing
    /// and index 0 for the normal one, and the other is played in reverse.
    /// </summary>
    public GameObject[] dansionTitle;
    /// <summary>
    /// Side-panel portraits, each tweened in when its panel opens: 0 training, 1 shop, 2 castle, 3
    /// temple, 4 tutorial.
    /// </summary>
    public UISprite[] characterSprite;
    //******************チュートリアル　ボタン関係********************//
    public GameObject toreaningMenuButton;
    public GameObject shopMenuButton;
    public GameObject cassleMenuButton;
    public GameObject templeMenuButton;
    //********************メニューボタン関係************************//
    public GameObject levelUpWindow;
    public GameObject teamWindow;
    public GameObject tyutorealControoler;
    public GameObject optionWindow;
    /// <summary>
    /// Set once AppEnd has run, so a second call does not repeat the destroy and quit.
    /// </summary>
    private bool escapeButton;
    //***********************ホーム初期設定 ************************//
    void Awake()
    {
        // Time.timeScale is static and survives scene loads, so resetting it here keeps tweens and
        // time-based effects in this scene at normal speed whatever the previous scene left.
        Application.targetFrameRate = 60;
        Time.timeScale = 1;

        // A "StartParty" snapshot is consumed exactly once. It is copied into "MissionMember" and
        // then deleted, and this happens before GetState.GetMissionMember is called below.
        if (PlayerPrefs.HasKey("StartParty")){
            string startParty = PlayerPrefs.GetString("StartParty");
            PlayerPrefs.SetString("MissionMember", startParty);
            PlayerPrefs.DeleteKey("StartParty");
            // For each member slot i, "StartTeamPositon"+i is moved into "TeamPositon"+i and the
            // start key is deleted. A missing key reads as 0.
            int[] member = GetState.GetMissionMember();
            for (int i = 0; i < member.GetLength(0); i++) {
                int teamPos = PlayerPrefs.GetInt("StartTeamPositon" + i);
                PlayerPrefs.SetInt("TeamPositon" + i, teamPos);
                PlayerPrefs.DeleteKey("StartTeamPositon"+i);
                // Slots holding -1 are skipped. For an occupied slot, a position of 0 or 1 is
                // mirrored into "UnitPos"+memberID. Any other stored value leaves that unit's
                // UnitPos untouched.
                if (member[i] != -1){
                    if (PlayerPrefs.GetInt("TeamPositon" + i) == 0){
                        PlayerPrefs.SetInt("TeamPositon" + i, 0);
                        PlayerPrefs.SetInt("UnitPos" + member[i], 0);
                    }
                    else if (PlayerPrefs.GetInt("TeamPositon" + i) == 1){
                        PlayerPrefs.SetInt("TeamPositon" + i, 1);
                        PlayerPrefs.SetInt("UnitPos" + member[i], 1);
                    }
                }
            }
        }
        //双子見習い兄妹からのフラグを折る
        GlobalParam.DansionSpecialFlg = false;
        // The mission and special-dansion selections are cleared on every return home, so the
        // dansion window always starts from a clean choice.
        GlobalParam.MissionID = 0;
        GlobalParam.SpecialDansionID = 0;
        // Only the non-Japanese case is written. On a Japanese system, langage keeps whatever
        // value it already holds.
        if (Application.systemLanguage.ToString() != "Japanese")
            GlobalParam.langage = 1;

        // Without the opening-finished flag, the opening scene is loaded instead of the home
        // setup. Awake still continues to the data adjustment at its end, because LoadLevel does
        // not return early.
        if (PlayerPrefs.HasKey("OpningEvenEndFlg") == false){
            Application.LoadLevel("OpningEvent");
        }else{
            //初回起動時のみユニットデータが無いのでデータを作る
            if (PlayerPrefs.HasKey("GameDataInstance") == false){
                // The "GameDataInstance" key marks that initial data has been created. Without it,
                // GetState builds the data before the three loads below read it.
                GetState.GameDataInstance();
            }

            GetState.GetPlayerStatsu();
            GetState.GetItemData();
            GetState.GetUnitData();
            // A pending "MagicEffectDell" request resets "MagicEffect" to -1 and clears the
            // request. Both are saved immediately.
            if (PlayerPrefs.GetInt("MagicEffectDell") == 1){
                PlayerPrefs.SetInt("MagicEffect", -1);
                PlayerPrefs.SetInt("MagicEffectDell", 0);
                PlayerPrefs.Save();
            }
            //立ち絵の初期位置を保持しておく
            defaltSpriteVec = charaSprite.transform.position;
            //団長のデータを初期化
            GlobalParam.restartFlg = false;
            //ユニットの数を取得

            unitNum = GetState.unitDataList.Count;

            //キャラ同士の掛け合いシーンのフラグ
            int eventID = PlayerPrefs.GetInt("NextEventID");
            // Scene hand-off has a fixed priority: a pending story event ID first, then special
            // event 1 (requires "ClearSPDansion" equal to 32), then special event 2 (requires the
            // "DemonKingKillFlg62" key). Only when none applies does the home screen show a line.
            if (eventID != 0){
                GlobalParam.storyMissonID = eventID;
                Application.LoadLevel("Event");
            }else if (PlayerPrefs.GetInt("CheckSPEventID") == 1 && PlayerPrefs.GetInt("ClearSPDansion") == 32){
  				// Reached only when "NextEventID" is 0, so a pending story event always wins over
  				// this special event.
  				Application.LoadLevel("SPEvent");
            } else if (PlayerPrefs.GetInt("CheckSPEventID") == 2 && PlayerPrefs.HasKey("DemonKingKillFlg62")) {
                // The second special event needs only the presence of the "DemonKingKillFlg62"
                // key, not any particular value.
                Application.LoadLevel("SPEvent");
            } else {
                //未プレイ時のみソーシャルゲーム開始時の案内を表示する
                if (PlayerPrefs.HasKey("TrainingTyutorealFlg8") == false) {
                    // The social guide appears once: after it shows, "TrainingTyutorealFlg8" is
                    // set and later launches skip to ShowText. When the guide shows, ShowText is
                    // not called, so farstTextFlg stays false until the first line appears.
                    if (PlayerPrefs.GetInt("ClearDansion") >= socialWindowOpenNum) {
                        socialWindow.SetActive(true);
                        homeMenuButton.SetActive(false);
                        // The home menu button is hidden while the guide is up, so no panel can
                        // open over it.
                        socialWindow.SendMessage("ShowText0");
                        PlayerPrefs.SetInt("TrainingTyutorealFlg8", 1);
                    } else {
                        ShowText();
                    }
                } else {
                    ShowText();
                }
            }
        }
        //赤の輝石のデータ修正
        if (PlayerPrefs.HasKey("Unit12") == true &&
            PlayerPrefs.HasKey("HaveItem2090") == false) {
            // Runs once per save. If "Unit12" exists and "HaveItem2090" does not, the item flag is
            // set and "StanbyBloodNum" grows by 5. After that the flag's presence blocks any
            // repeat. For example, a stored 3 becomes 8.
            PlayerPrefs.SetInt("HaveItem2090", 1);
            int stanbyNum = PlayerPrefs.GetInt("StanbyBloodNum") + 5;
            PlayerPrefs.SetInt("StanbyBloodNum", stanbyNum);
        }

    }

    /// <summary>
    /// GetKey stays true for every frame the back key is held. The activeSelf check means the exit
    /// window is activated only on the first of those frames.
    /// </summary>
    void Update()
    {
        //バックキーで終了確認を表示する
        
        if (Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape) && AppEndWindow.activeSelf == false){

            AppEndWindow.SetActive(true);

        }

    }

    /// <summary>
    /// Picks a random owned unit and shows one of its lines with its portrait. The unit ID chooses
    /// a block in the text tables, and a random offset picks a line within that block. Every panel
    /// close calls this method to refresh the home screen.
    /// </summary>
    public void ShowText(){
        string Text = string.Empty;
        //ユニットをランダムで指定
        int unitIndex = Random.Range(0, unitNum);
        // The table block comes from the unit's ID, not from its list position. For example, if
        // list index 0 holds a unit with ID 7, the normal tables read entries 21 to 23.
        int unitID = GetState.unitDataList[unitIndex].ID;
        //掛け合いセリフはキャラID*３＋ランダム０～２
        int charaNum = Random.Range(0, 3) + unitID * 3;
        // On the first call nothing has played yet, so the typewriter is not finished or rewound.
        // Later calls finish the running line before the text is replaced.
        if (farstTextFlg == true)
            text.gameObject.GetComponent<TypewriterEffect>().Finish();

        // In special mode the three-per-unit index computed above is discarded and recomputed for
        // the two-per-unit special tables.
        if (PlayerPrefs.GetInt("CheckSPEventID") >= 1){
            //掛け合いセリフはキャラID*２＋ランダム０～１
            charaNum = Random.Range(0, 2) + unitID * 2;
            // langage 0 selects Japanese; any other value selects the English table at the same
            // index.
            if (GlobalParam.langage == 0)Text = SPCharaTextJp[charaNum];
            else Text = SPCharaTextEn[charaNum];
        }
        else {
            if (GlobalParam.langage == 0)Text = CharaTextJp[charaNum];
            else Text = CharaTextEn[charaNum];
        }
        // The portrait is updated before the label text changes, so both refer to the same unit.
        ShowSprite(unitID);
        text.text = Text;
        // Rewinding after the text is assigned makes the typewriter replay the new line from its
        // start. farstTextFlg is then set, so all later calls take the finish-and-rewind path.
        if (farstTextFlg == true)text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();
        farstTextFlg = true;
    }
    /// <summary>
    /// 立絵表示
    /// </summary>
    /// <param name="unitID">Unit I.</param>
    private void ShowSprite(int unitID){
        // Sizes, flips and places the portrait from the EventData.SpriteParam row for the unit,
        // then slides it in from the right. Column 0 is a scale percentage, column 1 a vertical
        // offset in hundredths, column 2 a flip switch and column 4 a horizontal offset in
        // hundredths.
        int height = 0;
        int width = 0;
        int ID = unitID;
        // Unit ID 12 uses the row and sprite of ID 16. The raw unitID is still checked further
        // down for its extra vertical offset.
        if (ID == 12)
            ID = 16;
        //立ち絵のサイズ調整
        float spriteScale = EventData.SpriteParam[ID,0] / 100f;
        // The portrait may have been hidden elsewhere, so it is reactivated before its sprite and
        // size are set.
        string spriteName = string.Empty;
        if (charaSprite.gameObject.activeSelf == false)
            charaSprite.gameObject.SetActive(true);

        spriteName = "character_" + ID;
        //スプライトのサイズ調整
        height = (int)(charaAtlas.GetSprite(spriteName).height * spriteScale);
        width = (int)(charaAtlas.GetSprite(spriteName).width *spriteScale);
        charaSprite.spriteName = spriteName;
        charaSprite.height = height;
        charaSprite.width = width;
        // Column 2 equal to 1 keeps the art as drawn; any other value mirrors it horizontally.
        if (EventData.SpriteParam[ID, 2] == 1) {
            charaSprite.flip = UIBasicSprite.Flip.Nothing;
        }else {
            charaSprite.flip = UIBasicSprite.Flip.Horizontally;
        }
        // Column 4 over 100 is subtracted from the saved x and column 1 over 100 is added to the
        // saved y. For example, 20 and 10 move the portrait 0.2 left and 0.1 up from its default
        // position.
        float spriteScaleX = EventData.SpriteParam[ID, 4] / 100f;
        // Positions are rebuilt from defaltSpriteVec each call, so the previous character's offset
        // never carries over.
        charaSprite.gameObject.transform.position = new Vector3(defaltSpriteVec.x - spriteScaleX,defaltSpriteVec.y + EventData.SpriteParam[ID,1] / 100f,defaltSpriteVec.z);
        //斬鉄剣の時は渡し舟の画像にあわせて立ち絵を下げる
        if (unitID == 12)charaSprite.gameObject.transform.position = new Vector3(
            charaSprite.gameObject.transform.position.x,
            charaSprite.gameObject.transform.position.y-0.05f,
            charaSprite.gameObject.transform.position.z);
        // The tween's end is set to the position just computed, so the slide finishes exactly at
        // the placed spot.
        charaSprite.gameObject.GetComponent<TweenPosition>().SetEndToCurrentValue();
        // The start point is the end point shifted 400 units along x. Combined with
        // ResetToBeginning and Play, this makes the portrait slide in from the right each time.
        charaSprite.gameObject.GetComponent<TweenPosition>().from = new Vector3(
            charaSprite.gameObject.GetComponent<TweenPosition>().to.x + 400,
            charaSprite.gameObject.GetComponent<TweenPosition>().to.y,
            charaSprite.gameObject.GetComponent<TweenPosition>().to.z);
        charaSprite.gameObject.GetComponent<TweenPosition>().ResetToBeginning();
        charaSprite.gameObject.GetComponent<TweenPosition>().Play();
    }

    /// <summary>
    /// Unlike the other panels, opening the bar neither stops the typewriter nor clears the home
    /// text.
    /// </summary>
    public void OpenBarWindow(){
        BarPanel.SetActive(true);
        homePanel.SetActive(false);
    }

    /// <summary>
    /// Closing the bar has no guard, so it always returns to the home panel with a new line.
    /// </summary>
    public void CloseBarPanel(){
        BarPanel.SetActive(false);
        homePanel.SetActive(true);
        ShowText();
    }

    /// <summary>
    /// The "PlaimaryDansion" pref chooses the listing. A value of 1 turns on
    /// GlobalParam.DansionSpecialFlg and asks the window for special plates; any other value asks
    /// for the normal unit plates. The matching title tweens in and the other tweens out.
    /// </summary>
    public void OpenDansionWindow(){

        dansionWindow.SetActive(true);
        homePanel.SetActive(false);
        if( PlayerPrefs.GetInt("PlaimaryDansion") == 1 ){
            GlobalParam.DansionSpecialFlg = true;
            dansionWindow.SendMessage("GenerateSPDansionPlate");
            dansionTitle[1].GetComponent<TweenPosition>().Play();
            dansionTitle[0].GetComponent<TweenPosition>().PlayReverse();
        }else{
            dansionWindow.SendMessage("generateUnitPlate");
            dansionTitle[0].GetComponent<TweenPosition>().Play();
            dansionTitle[1].GetComponent<TweenPosition>().PlayReverse();
        }
    }

    public void CloseDansionWindow(){
        // Closing is refused while GlobalParam.WindowOpenCount is non-zero, which keeps a window
        // stacked on the dansion list from being orphaned. A successful close clears the special
        // flag set on open.
        if (GlobalParam.WindowOpenCount == 0){
            GlobalParam.DansionSpecialFlg = false;
            dansionWindow.SetActive(false);
            homePanel.SetActive(true);
            ShowText();
        }
    }

    /// <summary>
    /// Opening the panel stops and blanks the home line, then either starts the training tutorial
    /// (first visit) or lets the panel show its own text.
    /// </summary>
    public void OpenTraningWindow(){
        traningPanel.SetActive(true);
        homePanel.SetActive(false);
            text.gameObject.GetComponent<TypewriterEffect>().Finish();
            text.text = string.Empty;
        // A missing "TrainingTyutorealFlg1" key means training has never been visited. The
        // tutorial controller is started and the menu button is hidden until the tutorial
        // finishes.
        if (PlayerPrefs.HasKey("TrainingTyutorealFlg1") == false){
            tyutorealControoler.SetActive(true);
            toreaningMenuButton.SetActive(false);
            tyutorealControoler.SendMessage("ToraningTyutoreal");   
        }else{
            traningPanel.SendMessage("ShowText");
        }
        // The training portrait is rewound before playing, so it slides in again on every open.
        characterSprite[0].gameObject.GetComponent<TweenPosition>().ResetToBeginning();
        characterSprite[0].gameObject.GetComponent<TweenPosition>().Play();
    }
    
    public void CloseTraningWindow(){
        // Closing is blocked while jugeButton is active. A successful close also hides the team
        // and level-up windows and resets the shared window counters and level-up effect flag, so
        // other screens start fresh.
        if (jugeButton.activeSelf == false){
            teamWindow.SetActive(false);
            levelUpWindow.SetActive(false);
            traningPanel.SetActive(false);
            homePanel.SetActive(true);
            GlobalParam.WindowOpenFlg = false;
            GlobalParam.WindowOpenCount = 0;
            GlobalParam.lvevelUpEffFlg = false;
            ShowText();
        }
    }

    /// <summary>
    /// Follows the same first-visit pattern as training, keyed on "TrainingTyutorealFlg3", with
    /// portrait 1.
    /// </summary>
    public void OpenShopWindow(){
        shopPanel.SetActive(true);
        homePanel.SetActive(false);
        text.gameObject.GetComponent<TypewriterEffect>().Finish();
        text.text = string.Empty;
        if (PlayerPrefs.HasKey("TrainingTyutorealFlg3") == false){
            tyutorealControoler.SetActive(true);
            shopMenuButton.SetActive(false);
            tyutorealControoler.SendMessage("ShopTyutoreal");
        }else{
            shopPanel.SendMessage("ShowText");
        }
        characterSprite[1].gameObject.GetComponent<TweenPosition>().ResetToBeginning();
        characterSprite[1].gameObject.GetComponent<TweenPosition>().Play();
    }

    public void CloseShopWindow(){
        // The shop close is gated by GlobalParam.WindowOpenCount rather than by jugeButton.
        if(GlobalParam.WindowOpenCount == 0){
            shopPanel.SetActive(false);
            homePanel.SetActive(true);
            ShowText();
        }
    }

    /// <summary>
    /// First visit is keyed on "TrainingTyutorealFlg2". After that, the panel is sent "CheckEvent"
    /// instead of "ShowText".
    /// </summary>
    public void OpenCasseleWindow(){
        CasselePanel.SetActive(true);
        homePanel.SetActive(false);
        text.gameObject.GetComponent<TypewriterEffect>().Finish();
        text.text = string.Empty;
        if (PlayerPrefs.HasKey("TrainingTyutorealFlg2") == false){
            tyutorealControoler.SetActive(true);
            cassleMenuButton.SetActive(false);
            tyutorealControoler.SendMessage("CassleTyutoreal");
            // Only in the tutorial branch is portrait 2 explicitly activated before its tween is
            // played.
            characterSprite[2].gameObject.SetActive(true);
        }else{
            CasselePanel.SendMessage("CheckEvent");
        }
        characterSprite[2].gameObject.GetComponent<TweenPosition>().ResetToBeginning();
        characterSprite[2].gameObject.GetComponent<TweenPosition>().Play();
    }

    public void CloseCasseleWindow(){
        // Closing is gated by jugeButton, the same as training and temple.
        if (jugeButton.activeSelf == false){
            CasselePanel.SetActive(false);
            homePanel.SetActive(true);
            ShowText();
        }
    }

    /// <summary>
    /// Follows the first-visit pattern with "TrainingTyutorealFlg7" and portrait 3.
    /// </summary>
    public void OpenTempleWindow(){
        TemplePanel.SetActive(true);
        homePanel.SetActive(false);
        text.gameObject.GetComponent<TypewriterEffect>().Finish();
        text.text = string.Empty;
        if (PlayerPrefs.HasKey("TrainingTyutorealFlg7") == false){
            tyutorealControoler.SetActive(true);
            templeMenuButton.SetActive(false);
            tyutorealControoler.SendMessage("TempleTyutoreal");
        }else{
            TemplePanel.SendMessage("ShowText");
        }
        characterSprite[3].gameObject.GetComponent<TweenPosition>().ResetToBeginning();
        characterSprite[3].gameObject.GetComponent<TweenPosition>().Play();
    }

    /// <summary>
    /// Closing is refused while jugeButton is active; otherwise the home panel returns with a new
    /// line.
    /// </summary>
    public void CloseTempleWindow(){
        if (jugeButton.activeSelf == false){
            TemplePanel.SetActive(false);
            homePanel.SetActive(true);
            ShowText();
        }
    }

    /// <summary>
    /// Opens the tutorial panel directly, with no flag check. The home line is finished but, unlike
    /// the other panels, not blanked.
    /// </summary>
    public void OpenTyutoealWindow(){
        text.gameObject.GetComponent<TypewriterEffect>().Finish();
        tyutorealPanel.SetActive(true);
        tyutorealControoler.SetActive(true);
        homePanel.SetActive(false);
        tyutorealControoler.SendMessage("ShowWelcomText");
        characterSprite[4].gameObject.GetComponent<TweenPosition>().ResetToBeginning();
        characterSprite[4].gameObject.GetComponent<TweenPosition>().Play();
    }

    /// <summary>
    /// Hides both the tutorial panel and its controller before restoring the home panel, so the
    /// controller cannot keep running hidden behind the home screen.
    /// </summary>
    public void CloseTyutorealWindow(){
        tyutorealPanel.SetActive(false);
        tyutorealControoler.SetActive(false);
        homePanel.SetActive(true);
        ShowText();
    }

    /// <summary>
    /// Only the menu button is hidden, so the home panel and its current line stay visible behind
    /// the options.
    /// </summary>
    public void OpenOptionWindow(){
        optionWindow.SetActive(true);
        homeMenuButton.SetActive(false);
    }

    public void CloseOptionWindow(){
        optionWindow.SetActive(false);
        homeMenuButton.SetActive(true);
    }


    /// <summary>
    /// The ad object is destroyed before Application.Quit is requested.
    /// </summary>
    public void AppEnd(){
        if(!escapeButton)
        {
            Destroy(admobObj);
            Application.Quit();
            escapeButton = true;
        }

    }

    /// <summary>
    /// Only hides the confirmation window. Update reopens it the next time the back key is pressed
    /// on Android.
    /// </summary>
    public void CloseAppEndWindow(){

        AppEndWindow.SetActive(false);

    }

}
