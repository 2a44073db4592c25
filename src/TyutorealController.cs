/*
 * Runs a click-through dialogue box: a help topic or a facility introduction picks a Japanese or
 * English string array, and Update shows it one entry at a time in a label with a typewriter
 * effect. A topic starts through one of the public entry methods, which load tmpText and call
 * ParamReset. Update then waits half a second, shows entry 0, and afterwards shows each entry that
 * a click requests through Clock. Clicks depend on the shared GlobalParam.clickFlg: when it is set
 * a click advances the dialogue, and otherwise the click finishes typing the current line. When
 * the requested index runs past the array, help topics return to the menu with a follow-up prompt,
 * while facility introductions signal a panel, show a button and save a PlayerPrefs flag.
 */
using UnityEngine;

public class TyutorealController : MonoBehaviour
{
    /////////////////////////////////////////////
    //■ メンバ変数
    /////////////////////////////////////////////

    [Header("Parameta")]
    public UILabel text;
    /// <summary>
    /// Clock hides this as soon as a click advances the dialogue; nothing in this class shows it
    /// again.
    /// </summary>
    public GameObject pointer;
    AudioListener lisner;
    /// <summary>
    /// False during the start-up delay after ParamReset. Update shows the first entry and sets this
    /// true once stanbyAddTime exceeds stanbyTime.
    /// </summary>
    private bool stanbyFlg = false;
    /// <summary>
    /// Delay in seconds before the first entry appears. The check is strictly greater-than, so with
    /// 0.5 the first line appears on the first frame after more than half a second has built up.
    /// </summary>
    private float stanbyTime = 0.5f;
    /// <summary>
    /// Seconds summed from Time.deltaTime since ParamReset zeroed it.
    /// </summary>
    private float stanbyAddTime = 0;
    public AudioSource mainCameraAudio;
    public GameObject mainCamera;
    public AudioClip lastBattle;
    /// <summary>
    /// Text arrays come in Japanese/English pairs per topic, and each array element is one
    /// click-through entry. Literals joined with + form a single entry, so HelpText0JP holds 15
    /// entries, and a dialogue built from it ends on the click made while index 14 is shown. Each
    /// language is measured on its own, so the two arrays of a pair need not be the same length.
    /// </summary>
    private string[] HelpText0JP = {
        "ユーリ：\n世界灯台の探索についてだな",
        "ユーリ：\n世界灯台の探索は基本的に自動で行うぜ",
        "ユーリ：\n団長は敵と戦うか逃げるか、宝箱を開けるか開けないか、といった" +
        "大まかな判断をするだけでいいんだ",
        "ユーリ：\nあとは俺たちが勝手にやるからさ",
        "ユーリ：\nっと、団長にはもう一つ重要な仕事があるんだった",
        "ユーリ：\nそれは俺たち聖杯の騎士達のHPを回復させることだ",
        "ユーリ：\nこの話を詳しく聞きたかったら「血の癒しについて」で話すよ",
        "ユーリ：\n探索は階段を見つければそこで終わり",
        "ユーリ：\nそれまでに見つけたゴールドとアイテムを持って帰れるんだ",
        "ユーリ：\nそのまま上の階に進むこともできるぜ",
        "ユーリ：\n上の階に進むときは全滅に注意してくれよ",
        "ユーリ：\nもし全滅しちまったらそこまでに手に入れたゴールドとアイテムは全部失うからな",
        "ユーリ：\nとはいえ、上の階のほうがいいアイテムが手に入りやすいし",
        "ユーリ：\nショートカットも開通できるから",
        "ユーリ：\nある程度強くなったらどんどん上の階を目指したほうがいいぜ"
    };
    private string[] HelpText1JP = {
        "ユーリ：\nパーティー編成についてだな",
        "ユーリ：\nパーティーには最大５人まで入れることができるぜ",
        "ユーリ：\nパーティーには前列と後列があって騎士はどちらかに配置されるんだ",
        "ユーリ：\n前列は敵から狙われやすく、後列は与えるダメージが減る代わりに" +
        "敵から受けるダメージも軽減されるぜ",
        "ユーリ：\n後列のダメージ軽減は前列に騎士が一人でもいれば全員に効果がある",
        "ユーリ：\n逆に言えば前列の騎士が全員やられたら、後列にいてもダメージ軽減はされないから" +
        "気をつけてくれよ\n",
        "ユーリ：\n前列はHPや防御力が高い騎士、後列は与えるダメージが減らない遠距離武器を装備できる" +
        "騎士がオススメだな",
        "ユーリ：\n前列と後列を入れ替えたいときは編成画面の黄色い矢印をタップすれば" +
        "入れ替わるからな",
        "ユーリ：\nただし、各列には３人までしか配置できないから誰を配置するかはよく考えてくれよ" +
        "\n"
    };
    private string[] HelpText2JP = {
        "ユーリ：\n血の癒しについてだな",
        "ユーリ：\nこれは団長だけが使える特殊な力なんだ",
        "ユーリ：\n団長と血の契約を交わした俺たち聖杯の騎士は、" +
        "団長の意思で生命力を増幅させられるんだ",
        "ユーリ：\nようは団長が好きな時に騎士のHPを回復させられるってこと",
        "ユーリ：\n回復したい騎士をタップすればそいつのHPを回復できるんだけど",
        "ユーリ：\n効果はそれだけじゃないぜ",
        "ユーリ：\n状態異常やステータスダウン効果もついでに治してくれるんだ",
        "ユーリ：\nさすが団長！\n頼れるねぇ！",
        "ユーリ：\n…と言いたいところだけど\nこの能力には使用回数に制限があるんだよなぁ",
        "ユーリ：\nでも使用回数やHP回復量はクラウス様の所に行けば増やしてもらえるぜ",
        "ユーリ：\nまぁ、それには新しいアイテムを見つけるとクラウス様からもらえる" +
        "勲章が必要なんだけどな",
        "ユーリ：\nとにかくこの力は世界灯台攻略にとっても重要だから、" +
        "しっかり使いこなしてくれよな"
    };
    private string[] HelpText3JP = {
        "ユーリ：\n仕掛け扉についてだな",
        "ユーリ：\n世界灯台の中で時々、罠が仕掛けられた扉を見つけることがるんだ",
        "ユーリ：\nこの扉は罠を解除できないと、扉を開くときに罠が動作して" +
        "いろいろ厄介なことになるんだ",
        "ユーリ：\n罠は「器用さ」が高い騎士ほど解除できる確率が高くなるぜ"
    };
    private string[] HelpText4JP = {
        "ユーリ：\n仕掛け宝箱についてだな",
        "ユーリ：\n世界灯台の中で時々、宝箱を見つけることがるんだ",
        "ユーリ：\nこの宝箱には罠が仕掛けてあって、うまく解除できないと罠が作動して" +
        "厄介なことになるだけじゃなく宝箱の中身も失うんだ",
        "ユーリ：\n罠は「器用さ」が高い騎士ほど解除できる確率が高くなるぜ",
        "ユーリ：\nそれから宝箱にはいくつか種類があって、オーラが大きいものほど" +
        "いいアイテムが出やすいんだ",
        "ユーリ：\nとくに金色のオーラの宝箱は絶対いいものがでるから何としても開けたいところだな",
        "ユーリ：\nまぁ、その分解除するのも難しいんだけどさ…"
    };
    private string[] HelpText5JP = {
        "ユーリ：\nショートカットについてだな",
        "ユーリ：\nショートカットってのは世界灯台の特定の階層に作られた、" +
        "入口との直通通路のことだよ",
        "ユーリ：\nこのショートカットを開通すると、以降からはその階から探索を始められるんだ",
        "ユーリ：\nただ、ショートカットに通じてる扉は必ずボスモンスターが守ってるから" +
        "、ショートカットを開通させに行くときは装備は万全にして行けよな"
    };
    private string[] HelpText6JP = {
        "ユーリ：\n序盤の攻略方法についてだな",
        "ユーリ：\nやっぱり最初はアイテム集めかな",
        "ユーリ：\n世界灯台の中にいる魔物や宝箱からは、いろいろなアイテムが手に入るんだ",
        "ユーリ：\nその中には装備品もたくさんあるから、まずは少しでも強い装備品を" +
        "見つけて装備していくのがいいと思うぜ",
        "ユーリ：\nそれに新しいアイテムを見つけてクラウス様の所へ持っていくと" +
        "、見つけたアイテムのレア度に応じて勲章がもらえるんだ",
        "ユーリ：\nもらった勲章を使えば「血の癒し」の使用回数やHPの回復量を増やすことができる" +
        "から探索がグッと楽になってくるぜ",
        "ユーリ：\nゴールドが溜まったら訓練場に行って俺かアメリアのレベルを上げるのもいいな",
        "ユーリ：\nある程度強くなったら３階まで上がってショートカットを開通させるんだ",
        "ユーリ：\nまぁ、そこにはボスモンスターもいるから" +
        "準備は万全で行くんだぜ"
    };
    private string[] HelpText7JP = {
        "ユーリ：\n各パラメータについてだな",
        "ユーリ：\n騎士のパラメータはHP・攻撃力・防御力・器用さの４つがあるんだ",
        "ユーリ：\nHPはダメージを受けると減っていって、0になると行動不能になる",
        "ユーリ：\n攻撃力は相手に与えるダメージに影響する",
        "ユーリ：\n防御力は相手から受けるダメージに影響する",
        "ユーリ：\n器用さは戦闘時の行動順番、" +
        "渾身の一撃が出る確率、攻撃がミスする確率、戦闘から逃げられる確率",
        "ユーリ：\nそれから仕掛け扉や仕掛け宝箱の罠を解除できる確率に影響するぜ",
        "ユーリ：\nそうそう、騎士はみんな固有のスキルを持っているんだ",
        "ユーリ：\nスキルは各自の判断で勝手に使うんだけど、一回使うとしばらくは使えなくなる",
        "ユーリ：\nどれくらいの間使えなくなるかは、スキルの説明に書いてある「クールダウン」" +
        "を見ればわかるからな"
    };
    /// <summary>
    /// Played with type 1, so when it finishes it signals panel 1 and saves TrainingTyutorealFlg1.
    /// </summary>
    private string[] ToraningTextJp = {
        "ゾルダン：\nよくきたのぉ、ヒヨッコ共が！",
        "ゾルダン：\nここは訓練場じゃ",
        "ゾルダン：\n金さえ払えばワシがお前たちをビシビシ鍛えてやるぞ！",
        "ゾルダン：\n強くなりたければワシの所へ来い！",
        "ゾルダン：\n以上じゃ！"
    };



    /// <summary>
    /// Played with type 2; its end saves TrainingTyutorealFlg2.
    /// </summary>
    private string[] CassleTextJp = {
        "クラウス：\nおお、君か",
        "クラウス：\nちょうどよかった\n一つ頼みごとをしたいのだが",
        "クラウス：\n今、聖杯の騎士団を立て直すために装備品を集めているだが、君も協力してくれないか？",
        "クラウス：\nなに、武器や防具を大量にかき集めてきてくれというわけではない",
        "クラウス：\n初めて見つけたアイテムがあれば、それを私に報告してくれるだけでいい",
        "クラウス：\nむろん報酬も用意している",
        "クラウス：\n報告してくれたアイテムのレア度に応じて勲章を授与しよう",
        "クラウス：\nこの勲章は「血の癒し」の力を強化したいときに使うといい",
        "クラウス：\nでは頼んだぞ\n"
    };

    /// <summary>
    /// Played with type 3; its end saves TrainingTyutorealFlg3.
    /// </summary>
    private string[] ShopTextJp = {
        "ニーナ:\nいらっしゃい！",
        "ニーナ:\nああ、もしかして聖杯の騎士団の人？",
        "ニーナ:\nうちではアイテムを買ったり売ったりできるんですよ",
        "ニーナ:\nいきなりですが、ひとつ私からアドバイスいいですかぁ？？",
        "ニーナ:\nいらないアイテムはすぐに売れ！",
        "ニーナ:\nはい、これ覚えておいてくださいね",
        "ニーナ:\n装備しなくなったアイテムなんかは持っていても邪魔なだけなので\nどんどん売ったほうがいいですよ",
        "ニーナ:\nあと、交易品は高値で売れるので見つけたらすぐに売ってください",
        "ニーナ:\nとにかくどんどん売ってください！",
        "ニーナ:\nじゃあ、そういうことで\nこれからよろしくお願いしますー！"
    };

    /// <summary>
    /// Played with type 4; its end saves the flag under the key TrainingTyutorealFlg7.
    /// </summary>
    private string[] TempleTextJp = {
        "サムエレ：\n幸薄き者よ、ようこそ我が寺院へ",
        "サムエレ：\nここはあなたのように幸の薄い者が訪れる寺院です",
        "サムエレ：\nふふ…\n幸が薄いと言って嘆くことはありません",
        "サムエレ：\n我が寺院に少しの寄付をしていただければ、その薄い幸に光をさして差し上げましょう",
        "サムエレ：\nどうです？\nさっそく寄付されてみては"
    };



    /// <summary>
    /// English counterpart of HelpText0JP, chosen whenever GlobalParam.langage is anything other
    /// than 0.
    /// </summary>
    private string[] HelpText0En = {
        "Juriy:\nLet me tell you about the quest for the Lighthouse of the World.",
        "Juriy:\nIn general, the quest for the Lighthouse of the World is gonna " +
        "happen automatically.",
        "Juriy:\nAll you need to do, Commander, is make the big decisions, like " +
        "whether to fight the enemy or run, or whether to open a Treasure Chest or not.",
        "Juriy:\nYou can leave the rest to us.",
        "Juriy:\nOh, I almost forgot, there's one more important job that we need " +
        "you to do, Commander.",
        "Juriy:\nAnd that's to restore HP for we the Order of the Holy Grail.",
        "Juriy:\nIf you want to hear more about this, I'll tell you in " +
        "'About the healing of blood.'",
        "Juriy:\nThe quest ends when you discover the stairs.",
        "Juriy:\nYou can take home all the Gold and Items you've discovered to that point.",
        "Juriy:\nYou can also advance to the next floor.",
        "Juriy:\nWhen advancing to higher floors you need to be careful of being " +
        "completely annihilated.",
        "Juriy:\nJust remember that if you're completely annihilated all the Gold " +
        "and Items you've acquired to that point will\u3000disappear.",
        "Juriy:\nBut still, it's easier to acquire good Items on the higher floors.",
        "Juriy:\nAnd you can open up shortcuts too.",
        "Juriy:\nWhen you've become relatively strong, go ahead and go for " +
        "the higher floors."
    };
    private string[] HelpText1En = {
        "Juriy:\nLet me tell you about the party formations.",
        "Juriy:\nYou can enter up to 5 knights into a party.",
        "Juriy:\nA party has a front row and a back row and the knights can be positioned in either one.",
        "Juriy:\nThe front row is susceptible to attack from enemies, while the back row inflicts " +
        "less damage on the enemy, but receives less damage as well.",
        "Juriy:\nTo lessen damage in the back row, having even 1 knight in the front row will have " +
        "an effect on the entire party.",
        "Juriy:\nOn the other hand, if all of the knights in the front row are defeated, even being in the " +
        "back row won't lessen the damage, so be careful.",
        "Juriy:\nI would recommend placing knights with high HP and defensive abilities in the front row, " +
        "and knights who can be equipped with long-distance weapons that won't lose their capabilities to " +
        "inflict damage in the back row.",
        "Juriy:\nWhen you want to switch knights between the front and back rows, just tap the yellow arrow " +
        "when in the edit screen and you'll be able to switch them out.",
        "Juriy:\nBut just remember, you can only position 3 knights per row, so think hard about " +
        "who you want to position and where."
    };
    private string[] HelpText2En = {
        "Juriy:\nLet me tell you about the healing of blood.",
        "Juriy:\nThis is a special power that only you, Commander, can wield.",
        "Juriy:\nBecause we order of the Holy Grail have signed a contract in blood with you, " +
        "you have the power to increase our life force.",
        "Juriy:\nIn other words, Commander, you have the power to increase our HP any time you like.",
        "Juriy:\nYou can just tap the Knight you want to heal to restore his HP.",
        "Juriy:\nBut that's not the only benefit.",
        "Juriy:\nYou can also fix any abnormalities or lowered statuses.",
        "Juriy:\nWay to go Commander!\nWe knew we could count on you!",
        "Juriy:\n… of course, there is a catch though There's a limit to how many times you can use this power.",
        "Juriy:\nBut if you go to Lord Klaus he will increase your usage capacity and HP restoration capacity.",
        "Juriy:\nBut actually, to do that, you'll need a Medal from Lord Klaus that you can receive when " +
        "discovering a new Item.",
        "Juriy:\nAnyway, this power is very important in capturing the Lighthouse of the World, so you’ll " +
        "need to get good at using it."
    };
    private string[] HelpText3En = {
        "Juriy:\nLet me tell you about trapdoors.",
        "Juriy:\nEvery so often inside the Lighthouse of the World, you can find trapdoors.",
        "Juriy:\nIf you don't deactivate the trapdoors before opening them, the trap will spring " +
        "and things will get messy.",
        "Juriy:\nThe more TEC your knight, the better your chances at deactivating the trap."
    };
    private string[] HelpText4En = {
        "Juriy:\nLet me tell you about booby-trapped Treasure Chests.",
        "Juriy:\nEvery so often inside the Lighthouse of the World, you can find treaure chests.",
        "Juriy:\nThese Treasure Chests are booby-trapped, so if you can't deactivate the trap not only " +
        "will things get messy, you'll lose whatever's inside the Treasure Chest.",
        "Juriy:\nThe more TEC your knight, the better your chances at deactivating the trap.",
        "Juriy:\nAnd also, there are a few different types of Treasure Chests, and ones with bigger " +
        "auras have the possibility of containing better Items.",
        "Juriy:\nAnd Treasure Chests with a golden aura absolutely have good stuff inside, so you'll " +
        "definitely want to open those.",
        "Juriy:\nBut then again, those are the hardest to deactivate..."
    };
    private string[] HelpText5En = {
        "Juriy:\nLet me tell you about shortcuts.",
        "Juriy:\nShortcuts are built into special floors inside the Lighthouse of the World, " +
        "and directly link to the entrance.",
        "Juriy:\nIf you open these shortcuts, the next time you start, you can begin your " +
        "quest from that floor.",
        "Juriy:\nBut just remember, every door connecting to a shortcut is always guarded by a " +
        "boss monster, so whenever you have your knights go and open a shortcut, make sure you've " +
        "armed them well."
    };
    private string[] HelpText6En = {
        "Juriy:\nLet me tell you about a good strategy for playing in the beginning.",
        "Juriy:\nThe first thing, after all, is collecting Items.",
        "Juriy:\nYou can get a lot of different Items from the demons and Treasure Chests inside " +
        "the Lighthouse of the World.",
        "Juriy:\nAnd there will be plenty of equipment in there, so I recommend that you get the most " +
        "powerful equipment you can.",
        "Juriy:\nAnd if you find new Items and take them to Lord Klaus, he'll give you Medals " +
        "according to how rare the Items are.",
        "Juriy:\nIf you use these Medals, you can increase the number of times and HP restoration " +
        "capacities of the `healing of blood,` and that will make your quest a lot easier.",
        "Juriy:\nIf you save enough Gold, it might be good to go to the training center and raise my " +
        "level or Amelia's.",
        "Juriy:\nWhen your knights become relatively strong, go to the third floor and open up a shortcut.",
        "Juriy:\nBut of course, there'll be a boss monster waiting for you, so just go in prepared."
    };
    private string[] HelpText7En = {
        "Juriy:\nLet me tell you about each parameter.",
        "Juriy:\nThere are 4 parameters to a knight: HP, ATK, DEF, and TEC.",
        "Juriy:\nHP will decrease with damage, and when it goes down to 0 you'll be unable to move.",
        "Juriy:\nATK affects the damage you can inflict on your opponent.",
        "Juriy:\nDEF affects the damage you can receive from your opponent.",
        "Juriy:\nTEC indicates the order of position in battle, the probability of inflicting a full-strength " +
        "attack, the probability of your attack missing its target, the probability of " +
        "being able to escape from battle.",
        "Juriy:\nAnd also, it will affect the probability of being able to deactivate trapdoors and " +
        "booby-trapped Treasure Chests.",
        "Juriy:\nOh yes, and knights each have their own unique skills.",
        "Juriy:\nThey each make their own decisions to use their skills, but once they use them, " +
        "they'll be immobilized for a while.",
        "Juriy:\nTo find out how long they'll be immobile, read the `Cooldown` instructions written in " +
        "the explanation of skills."
    };

    private string[] ToraningTextEn = {
        "Zordan:\nThank you for coming, young chicks!",
        "Zordan:\nThis is the training area",
        "Zordan:\nAs long as you pay money I'll train ya good and hard!",
        "Zordan:\nIf you want to get stronger you come to me!",
        "Zordan:\nThat's all!"
    };

    private string[] CassleTextEn = {
        "Klaus:\nAh, it's you.",
        "Klaus:\nYou came at the right time\nI have something to ask of you.",
        "Klaus:\nI'm assembling equipment in order to reorganize the Order of the Holy Grail, so why don't " +
        "you give me a hand?",
        "Klaus:\nOh don't worry, it's not like you need to find a huge supply of weapons or armor.",
        "Klaus:\nIf you discover an Item for the first time, you just have to report it to me, that's all.",
        "Klaus:\nOf course, there'll be a reward too.",
        "Klaus:\nAccording to the rarity of the Item you reported, I'll present you with an appropriate Medal.",
        "Klaus:\nYou can use these Medals to increase your power of the 'healing of blood.'",
        "Klaus:\nI'm counting on you."
    };

    private string[] ShopTextEn = {
        "Nina:\nWelcome!",
        "Nina:\nAh, are you by chance a Order of the Holy Grail?",
        "Nina:\nHere, you can buy or sell Items.",
        "Nina:\nI don't mean to impose, but may I offer some advice?",
        "Nina:\nIf you have any Items you don't need, you should sell them immediately!",
        "Nina:\nOkay, make sure you remember that.",
        "Nina:\nAny Items that you don't use to equip yourself with are just a burden, " +
        "so you should just sell them.",
        "Nina:\nOh, and trade Items can sell for a high price, so you should sell them" +
        " as soon as you find them.",
        "Nina:\nSo anyway, come and sell to me!",
        "Nina:\nSo, I hope we can have a fruitful friendship together."
    };

    private string[] TempleTextEn = {
        "Samuele:\nO unfortunate one, welcome to our temple.",
        "Samuele:\nThis temple awaits visits from unfortunate ones such as yourself.",
        "Samuele:\nHmph...\nBut there is no need to lament over your misfortune.",
        "Samuele:\nAt this temple, if you make a small donation, I can shine a bit of light onto " +
        "your misfortune.",
        "Samuele:\nHow about it?\nWhy don't you give a donation."
    };

    [Header("Button")]
    public GameObject menuButton;

    //会話文管理用
    private bool waitFlg = false;
    /// <summary>
    /// Index requested by the last advancing click, or 0 when no request is pending. An advance
    /// always sets it to NowNum + 1, which is at least 1, so 0 is free to mean no request. During
    /// the start-up delay it is also 0, which is the index of the first entry Update shows.
    /// </summary>
    private int nextNum = 0;
    /// <summary>
    /// Index of the entry currently in the label; Clock works out the next request from it.
    /// </summary>
    private int NowNum = 0;
    /// <summary>
    /// Entry count of tmpText, copied by ParamReset. A request at or past this value ends the
    /// dialogue.
    /// </summary>
    private int eventEndTextNum;

    /// <summary>
    /// True while a dialogue is running. Every entry method does nothing while it is set, so a
    /// second topic cannot replace the array partway through. Update clears it when the dialogue
    /// ends.
    /// </summary>
    private bool showHelpFlg = false;
    /// <summary>
    /// Indexed by type in Update's end-of-dialogue cases, so it needs elements at indices 1 through
    /// 4. Each of those receives a ShowText message, and Unity's SendMessage reports an error if
    /// the object has no receiver for it.
    /// </summary>
    public GameObject[] panel;
    /// <summary>
    /// Also indexed by type 1 through 4; the matching button is activated when its introduction
    /// finishes.
    /// </summary>
    public GameObject[] tyutorealMenuButton;

    /// <summary>
    /// 0 for help topics, which end by returning to the menu. 1 to 4 for the ToraningTyutoreal,
    /// CassleTyutoreal, ShopTyutoreal and TempleTyutoreal introductions, whose value picks the
    /// panel, button and saved key at the end.
    /// </summary>
    private int type;
    /// <summary>
    /// Array of the dialogue in progress. The entry methods point it at one of the text arrays
    /// above, and ParamReset reads its length.
    /// </summary>
    public string[] tmpText;
    /////////////////////////////////////////////
    //■ メソッド
    /////////////////////////////////////////////

    void Update()
    {
        // Click handling runs every frame, whether or not a dialogue is active.
        if (Input.GetMouseButtonDown(0))
        {
            //クリック可能状態
            if (GlobalParam.clickFlg)
            {
                // Advancing path: Clock records the request and clears clickFlg, and the dialogue
                // block below shows the requested line in this same Update call.
                Clock();
            }
            else
            {
                //文章まだ流れてる
                text.gameObject.GetComponent<TypewriterEffect>().Finish();
            }
        }

        // Dialogue state machine: the start-up delay first, then one shown entry per pending
        // request.
        if (showHelpFlg)
        {
            if (stanbyFlg)
            {
                // Nothing changes until a click sets a request.
                if (nextNum != 0)
                {
                    // Example with a 5-entry array: clicks move NowNum from 0 up to 4, and the
                    // click made on entry 4 sets nextNum to 5. That meets eventEndTextNum, so the
                    // dialogue ends instead of indexing past the array.
                    if (nextNum >= eventEndTextNum)
                    {
                        // After an end case runs, showHelpFlg is false and nextNum keeps its
                        // past-the-end value until the next ParamReset.
                        switch (type)
                        {
                            // Cases 1 to 4 differ only in the index used and the PlayerPrefs key.
                            // Save writes the flag to storage immediately, not just at quit.
                            case 1:
                                panel[type].SendMessage("ShowText");
                                tyutorealMenuButton[type].SetActive(true);
                                showHelpFlg = false;
                                PlayerPrefs.SetInt("TrainingTyutorealFlg1", 1);
                                PlayerPrefs.Save();

                                break;
                            case 2:
                                panel[type].SendMessage("ShowText");
                                tyutorealMenuButton[type].SetActive(true);
                                showHelpFlg = false;
                                PlayerPrefs.SetInt("TrainingTyutorealFlg2", 1);
                                PlayerPrefs.Save();

                                break;
                            case 3:
                                panel[type].SendMessage("ShowText");
                                tyutorealMenuButton[type].SetActive(true);
                                showHelpFlg = false;
                                PlayerPrefs.SetInt("TrainingTyutorealFlg3", 1);
                                PlayerPrefs.Save();

                                break;
                            case 4:
                                panel[type].SendMessage("ShowText");
                                tyutorealMenuButton[type].SetActive(true);
                                showHelpFlg = false;
                                // Type 4 stores its flag under the key ending in 7, so anything
                                // reading this flag must use that key.
                                PlayerPrefs.SetInt("TrainingTyutorealFlg7", 1);
                                PlayerPrefs.Save();
                                break;
                            // Help topics (type 0) return to the menu through ShowNextText.
                            default:
                                ShowNextText();
                                showHelpFlg = false;
                                break;
                        }
                    }
                    else
                    {
                        // Shows the requested entry and restarts the typewriter so it types from
                        // the first character.
                        text.text = tmpText[nextNum];
                        text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();
                        // Clearing nextNum after NowNum is updated is what makes each click show
                        // exactly one entry.
                        NowNum = nextNum;
                        nextNum = 0;
                    }
                }
            }
            else
            {
                // Start-up delay before the first entry.
                stanbyAddTime += Time.deltaTime;
                if (stanbyAddTime > stanbyTime)
                {
                    stanbyFlg = true;
                    // Enables the typewriter, then shows entry 0 (nextNum is still 0 from
                    // ParamReset) starting from its first character.
                    text.gameObject.GetComponent<TypewriterEffect>().enabled = true;
                    text.text = tmpText[nextNum];
                    text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();
                }
            }
        }
    }


    /// <summary>
    /// Turns a permitted click into a request for the next entry. Update calls it only when
    /// clickFlg is set, and the flag is checked again here.
    /// </summary>
    void Clock()
    {
        // Completes any typing still in progress before the request is recorded.
        text.gameObject.GetComponent<TypewriterEffect>().Finish();
        if (GlobalParam.clickFlg)
        {
            // Requests the entry after the one shown; Update either displays it or ends the
            // dialogue.
            nextNum = NowNum + 1;
            // Clearing the flag means further clicks only finish typing until clickFlg becomes
            // true again.
            GlobalParam.clickFlg = false;
            pointer.SetActive(false);
        }
    }

    /// <summary>
    /// Entry point for help topic 0; HelpButton1 to HelpButton7 repeat the same steps with their
    /// own arrays. Does nothing while a dialogue is running.
    /// </summary>
    public void HelpButton0()
    {
        if (!showHelpFlg)
        {
            // langage 0 selects Japanese; any other value selects English.
            if (GlobalParam.langage == 0)
            {
                tmpText = new string[HelpText0JP.Length];
                tmpText = HelpText0JP;
            }
            else
            {
                tmpText = new string[HelpText0En.Length];
                tmpText = HelpText0En;
            }
            // Plays the menu tween forward; ShowNextText plays it in reverse when the topic ends.
            menuButton.GetComponent<TweenPosition>().Play();
            // Must come after the array is chosen, because ParamReset reads tmpText.Length.
            ParamReset();
            // Type 0 makes the end of the dialogue return to the menu rather than take an
            // introduction case.
            type = 0;
        }
    }

    /// <summary>
    /// Same steps as HelpButton0, using HelpText1JP or HelpText1En.
    /// </summary>
    public void HelpButton1()
    {
        if (!showHelpFlg)
        {
            if (GlobalParam.langage == 0)
            {
                tmpText = new string[HelpText1JP.Length];
                tmpText = HelpText1JP;
            }
            else
            {
                tmpText = new string[HelpText1En.Length];
                tmpText = HelpText1En;
            }
            menuButton.GetComponent<TweenPosition>().Play();
            ParamReset();
            type = 0;
        }
    }

    /// <summary>
    /// Same steps as HelpButton0, using the HelpText2 pair.
    /// </summary>
    public void HelpButton2()
    {
        if (!showHelpFlg)
        {
            if (GlobalParam.langage == 0)
            {
                tmpText = new string[HelpText2JP.Length];
                tmpText = HelpText2JP;
            }
            else
            {
                tmpText = new string[HelpText2En.Length];
                tmpText = HelpText2En;
            }
            menuButton.GetComponent<TweenPosition>().Play();
            ParamReset();
            type = 0;
        }
    }

    /// <summary>
    /// Same steps as HelpButton0, using the HelpText3 pair.
    /// </summary>
    public void HelpButton3()
    {
        if (!showHelpFlg)
        {
            if (GlobalParam.langage == 0)
            {
                tmpText = new string[HelpText3JP.Length];
                tmpText = HelpText3JP;
            }
            else
            {
                tmpText = new string[HelpText3En.Length];
                tmpText = HelpText3En;
            }
            menuButton.GetComponent<TweenPosition>().Play();
            ParamReset();
            type = 0;
        }
    }

    /// <summary>
    /// Same steps as HelpButton0, using the HelpText4 pair.
    /// </summary>
    public void HelpButton4()
    {
        if (!showHelpFlg)
        {
            if (GlobalParam.langage == 0)
            {
                tmpText = new string[HelpText4JP.Length];
                tmpText = HelpText4JP;
            }
            else
            {
                tmpText = new string[HelpText4En.Length];
                tmpText = HelpText4En;
            }
            menuButton.GetComponent<TweenPosition>().Play();
            ParamReset();
            type = 0;
        }
    }

    /// <summary>
    /// Same steps as HelpButton0, using the HelpText5 pair.
    /// </summary>
    public void HelpButton5()
    {
        if (!showHelpFlg)
        {
            if (GlobalParam.langage == 0)
            {
                tmpText = new string[HelpText5JP.Length];
                tmpText = HelpText5JP;
            }
            else
            {
                tmpText = new string[HelpText5En.Length];
                tmpText = HelpText5En;
            }
            menuButton.GetComponent<TweenPosition>().Play();
            ParamReset();
            type = 0;
        }
    }

    /// <summary>
    /// Same steps as HelpButton0, using the HelpText6 pair.
    /// </summary>
    public void HelpButton6()
    {
        if (!showHelpFlg)
        {
            if (GlobalParam.langage == 0)
            {
                tmpText = new string[HelpText6JP.Length];
                tmpText = HelpText6JP;
            }
            else
            {
                tmpText = new string[HelpText6En.Length];
                tmpText = HelpText6En;
            }
            menuButton.GetComponent<TweenPosition>().Play();
            ParamReset();
            type = 0;
        }
    }

    /// <summary>
    /// Same steps as HelpButton0, using the HelpText7 pair.
    /// </summary>
    public void HelpButton7()
    {
        if (!showHelpFlg)
        {
            if (GlobalParam.langage == 0)
            {
                tmpText = new string[HelpText7JP.Length];
                tmpText = HelpText7JP;
            }
            else
            {
                tmpText = new string[HelpText7En.Length];
                tmpText = HelpText7En;
            }
            menuButton.GetComponent<TweenPosition>().Play();
            ParamReset();
            type = 0;
        }
    }

    /// <summary>
    /// Starts the training introduction with type 1. Unlike the help topics it does not play the
    /// menu tween. When it ends it signals panel 1, activates button 1 and saves
    /// TrainingTyutorealFlg1.
    /// </summary>
    public void ToraningTyutoreal()
    {
        if (!showHelpFlg)
        {
            if (GlobalParam.langage == 0)
            {
                tmpText = new string[ToraningTextJp.Length];
                tmpText = ToraningTextJp;
            }
            else
            {
                tmpText = new string[ToraningTextEn.Length];
                tmpText = ToraningTextEn;
            }
            // Here type is set before ParamReset; the order does not matter because ParamReset
            // never reads type.
            type = 1;
            ParamReset();
        }
    }

    /// <summary>
    /// Same steps as ToraningTyutoreal with the Cassle arrays and type 2.
    /// </summary>
    public void CassleTyutoreal()
    {
        if (!showHelpFlg)
        {
            if (GlobalParam.langage == 0)
            {
                tmpText = new string[CassleTextJp.Length];
                tmpText = CassleTextJp;
            }
            else
            {
                tmpText = new string[CassleTextEn.Length];
                tmpText = CassleTextEn;
            }
            type = 2;
            ParamReset();
        }
    }

    /// <summary>
    /// Same steps as ToraningTyutoreal with the shop arrays and type 3.
    /// </summary>
    public void ShopTyutoreal()
    {
        if (!showHelpFlg)
        {
            if (GlobalParam.langage == 0)
            {
                tmpText = new string[ShopTextJp.Length];
                tmpText = ShopTextJp;
            }
            else
            {
                tmpText = new string[ShopTextEn.Length];
                tmpText = ShopTextEn;
            }
            type = 3;
            ParamReset();
        }
    }

    /// <summary>
    /// Same steps as ToraningTyutoreal with the temple arrays and type 4.
    /// </summary>
    public void TempleTyutoreal()
    {
        if (!showHelpFlg)
        {
            if (GlobalParam.langage == 0)
            {
                tmpText = new string[TempleTextJp.Length];
                tmpText = TempleTextJp;
            }
            else
            {
                tmpText = new string[TempleTextEn.Length];
                tmpText = TempleTextEn;
            }
            type = 4;
            ParamReset();
        }
    }


    /// <summary>
    /// Returns the dialogue to its start: no pending request, entry 0 current, the end index taken
    /// from tmpText, the dialogue marked active and the start-up delay restarted. Must run after
    /// tmpText is set.
    /// </summary>
    void ParamReset()
    {
        nextNum = 0;
        NowNum = 0;
        eventEndTextNum = tmpText.Length;
        showHelpFlg = true;
        stanbyFlg = false;
        stanbyAddTime = 0;
    }

    /// <summary>
    /// Writes the opening prompt straight into the label, in Japanese when langage is 0 and English
    /// otherwise, without restarting the typewriter.
    /// </summary>
    void ShowWelcomText()
    {
        if (GlobalParam.langage == 0)
        {
            text.text = "ユーリ：\n何が聞きたいんだ？";
        }
        else
        {
            text.text = "Juriy:\nWhat do you want to ask?";
        }
    }

    /// <summary>
    /// Closes a help topic. It plays the menu tween in reverse and writes a follow-up prompt
    /// directly into the label, without the typewriter restart.
    /// </summary>
    void ShowNextText()
    {
        menuButton.GetComponent<TweenPosition>().PlayReverse();
        if (GlobalParam.langage == 0)
        {
            text.text = "ユーリ：\n他に聞きたいことはあるか？";
        }
        else
        {
            text.text = "Juriy:\nWhat else do you want to ask?";
        }
    }
}
