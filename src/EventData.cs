using UnityEngine;

/// <summary>
/// Story and special-event tables read by EventController, and the portrait table read by the
/// home, event and unit windows.
/// </summary>
public class EventData : MonoBehaviour {

	/// <summary>
	/// 立ち絵のパラメータ。Row = sprite ID ("character_"+ID); unit IDs 0-11, 12-15 other
	/// characters, 16 unit 12.
	/// [表示倍率%, Y座標の補正(1/100), 向き(1 = 反転), 詳細ウィンドウの倍率%, X座標の補正(1/100)]
	/// </summary>
	public static int[,] SpriteParam = new int[,] {
		{ 90, -5, 0, 80, 0},	//0 ボルトン
		{100,  0, 0, 90, 0},	//1 アメリア
		{105,  3, 1, 95, 5},	//2 レオン
		{100,  0, 0, 90, 0},	//3 フィーネ
		{100,  0, 1, 90, 0},	//4 ユーリ
		{ 95, -2, 0, 85, 3},	//5 アヤメ
		{105,  3, 0, 95, 0},	//6 トリスタン
		{100,  0, 1, 90, 0},	//7 クローディア
		{105,  3, 0, 95, 5},	//8 カルロス
		{100,  0, 0, 90, 0},	//9 デルフィナ
		{ 90, -5, 1, 80, 0},	//10 ドゥーガルド
		{ 95, -2, 0, 85, 0},	//11 キャス
		{110,  5, 0,100, 0},	//12 門番
		{105,  3, 1, 95, 0},	//13 影の司祭
		{100,  5, 0, 90, 0},	//14 塔の精霊
		{130, 10, 0,110, 10},	//15 堕ちた神
		{100,  0, 0, 90, 0},	//16 ベアトリクス(ユニット12)
	};

	/// <summary>
	/// 物語イベントの管理。Row = story event ID (GlobalParam.storyMissonID).
	/// [最初のテキストの要素, 終了時に仲間になるユニットID(-1 = なし), そのレベル, 背景("back_"+N), イベントが起こるミッションID]
	/// An event's text runs up to the next row's first text. The mission is the boss mission whose
	/// first clear moves the story from event ID-1 to ID (BattleControoler reads row CurrentEvent+1).
	/// Row 15 has no story of its own: it closes event 14's text and, when the last mission (76)
	/// is cleared after event 14, sends the player to the first special event.
	/// </summary>
	public static int[,] eventCntorrolData = new int[,] {
		{ 0, -1,  0,  0, -1},	//0 オープニング
		{ 4,  3,  3,  1,  2},	//1 フィーネ
		{ 8,  4,  5,  2,  5},	//2 ユーリ
		{12,  5,  7,  3,  8},	//3 アヤメ
		{16, -1,  0,  4, 11},	//4 影の司祭
		{20,  6, 10,  5, 14},	//5 トリスタン
		{24,  7, 12,  6, 17},	//6 クローディア
		{28, -1,  0,  7, 20},	//7 影の司祭
		{32,  8, 15,  8, 23},	//8 カルロス
		{36, -1,  0,  9, 29},	//9 塔の精霊
		{39,  9, 18, 10, 37},	//10 デルフィナ
		{43, -1,  0, 11, 45},	//11 影の司祭の最期
		{47, 11, 22, 12, 53},	//12 キャス
		{51, -1,  0, 13, 65},	//13 頂の扉
		{55, 10, 25, 14, 75},	//14 神殺し
		{59, -1,  0, 14, 76},	//15 (終端)
	};

	/// <summary>
	/// 物語のテキスト [テキスト, 話し手 "0":右 "1":左 "2":ナレーション]
	/// </summary>
	public static string[,] eventTextJp = new string[,] {
		//0
		{"灯台の火が消えた夜、塔は魔物の巣になった。", "2"},
		{"アメリア：\n団長、騎士団の出発の準備ができました。", "0"},
		{"ボルトン：\nワシの斧もまだ錆びてはおらんぞ。", "1"},
		{"アメリア：\n塔を登り、火を取り戻しましょう。", "0"},
		//1
		{"崩れた回廊に、傷ついた剣士が倒れていた。", "2"},
		{"フィーネ：\n…助けてくれたのか。礼を言う。", "0"},
		{"アメリア：\n傷が癒えるまで、私たちと来ませんか？", "1"},
		{"フィーネ：\nいいだろう。この剣を騎士団に預けよう。", "0"},
		//2
		{"罠だらけの階で、ひとりの男が宝箱をいじっていた。", "2"},
		{"ユーリ：\nおっと、斬らないでくれよ。敵じゃない。", "0"},
		{"レオン：\n怪しい男だ。だが腕は確かなようだな。", "1"},
		{"ユーリ：\n決まりだな。罠と鍵は俺に任せてくれ。", "0"},
		//3
		{"突然、塔全体が大きく揺れた。", "2"},
		{"？？？：\n侵入者どもよ、ここから先へは進ませぬ。", "2"},
		{"アヤメ：\n今の声は影の司祭。私は奴を追っている。", "0"},
		{"アメリア：\nならば目的は同じです。共に行きましょう。", "1"},
		//4
		{"闇の中から、黒い衣の男が現れた。", "2"},
		{"影の司祭：\n灯台の火は我が主に捧げた。二度と戻らぬ。", "0"},
		{"レオン：\n取り戻してみせる。騎士の名にかけて。", "1"},
		{"男の姿は、霧のように消えていった。", "2"},
		//5
		{"塔の外から、無数の翼の音が近づいてくる。", "2"},
		{"トリスタン：\n魔物の群れが空から来ます！伏せて！", "0"},
		{"アメリア：\n助かりました。あなたも騎士なのですか？", "1"},
		{"トリスタン：\n血の契約を結んだ者です。力を貸しましょう。", "0"},
		//6
		{"暗い階の奥で、祈りの声が響いていた。", "2"},
		{"クローディア：\nまあ、騎士団の方々ですわね。お怪我はなくて？", "0"},
		{"フィーネ：\n癒し手がいると心強い。来てくれるか？", "1"},
		{"クローディア：\nええ、喜んで。…あら、灯りが消えましたわ。", "0"},
		//7
		{"塔の中ほどで、影の司祭が再び道をふさいだ。", "2"},
		{"影の司祭：\nここで朽ちるがいい、騎士どもよ。", "0"},
		{"ボルトン：\n年寄りを甘く見るでないぞ！", "1"},
		{"傷を負った司祭は、上の階へ逃げ去った。", "2"},
		//8
		{"焼け落ちた野営地に、ひとりの傭兵が残っていた。", "2"},
		{"カルロス：\n雇い主に逃げられてな。次の仕事を探してたところだ。", "0"},
		{"ユーリ：\n団長、こいつは腕が立つぜ。", "1"},
		{"カルロス：\n報酬は後払いでいい。よろしく頼むぜ。", "0"},
		//9
		{"塔の上から、歪んだ光が降りそそいだ。", "2"},
		{"アメリア：\nこの光…灯台の火が穢されています！", "0"},
		{"塔の精霊：\n騎士よ、頂に座す者を止めておくれ。", "1"},
		//10
		{"封じられた書庫で、ひとりの魔術師が目を覚ました。", "2"},
		{"デルフィナ：\n長い眠りだったわ。外はまだ夜なのね。", "0"},
		{"トリスタン：\nその夜を終わらせるため、あなたの力が要ります。", "1"},
		{"デルフィナ：\nいいわ。ちょうど退屈していたところよ。", "0"},
		//11
		{"追いつめられた影の司祭が、主の名を口にした。", "2"},
		{"影の司祭：\n我が主は神の座にある。お前たちには届かぬ。", "0"},
		{"レオン：\n神であろうと、斬るまでだ。", "1"},
		{"司祭は崩れ落ち、灰になった。", "2"},
		//12
		{"頂へ続く橋の上で、笑い声が響いた。", "2"},
		{"キャス：\nあんたたちが噂の騎士団？思ったより地味ね。", "0"},
		{"橋の下から、魔物の群れが舞い上がる！", "2"},
		{"フィーネ：\n話は後だ。手を貸してくれ！", "1"},
		//13
		{"頂の扉の前で、騎士たちは足を止めた。", "2"},
		{"アメリア：\nこの先に、灯台の火を奪った神がいます。", "0"},
		{"ボルトン：\n神殺しか。ドワーフの歌にもない大仕事じゃ。", "1"},
		{"扉が開き、あたりは闇に沈んだ。", "2"},
		//14
		{"闇の奥に、堕ちた神の姿が浮かびあがった。", "2"},
		{"堕ちた神：\n小さき者よ、なぜ火を求める。", "0"},
		{"ドゥーガルド：\n人の世を照らすためじゃ。わしも共に戦おう。", "1"},
		{"騎士たちは、最後の戦いに挑む。", "2"},
	};

	/// <summary>
	/// 物語のテキスト(英語)。Same rows as eventTextJp; the speaker column is read from the JP table.
	/// </summary>
	public static string[,] eventTextEn = new string[,] {
		//0
		{"The night the beacon went out, the tower became a nest of monsters.", "2"},
		{"Amelia:\nCommander, the order is ready to set out.", "0"},
		{"Bolton:\nMy axe has not rusted yet.", "1"},
		{"Amelia:\nLet us climb the tower and take the flame back.", "0"},
		//1
		{"A wounded swordswoman lay in the ruined hall.", "2"},
		{"Feeney:\n...You saved me. My thanks.", "0"},
		{"Amelia:\nWill you come with us until your wounds heal?", "1"},
		{"Feeney:\nVery well. My sword is yours.", "0"},
		//2
		{"On a floor full of traps, a man was picking at a chest.", "2"},
		{"Juriy:\nWhoa, don't cut me down. I'm no enemy.", "0"},
		{"Leon:\nA shady one. But his hands are skilled.", "1"},
		{"Juriy:\nThen it's settled. Leave traps and locks to me.", "0"},
		//3
		{"Suddenly the whole tower shook.", "2"},
		{"???:\nIntruders, you will go no further.", "2"},
		{"Ayame:\nThat voice was the Shadow Priest. I am hunting him.", "0"},
		{"Amelia:\nThen we share a goal. Let us go together.", "1"},
		//4
		{"A man in black robes stepped out of the dark.", "2"},
		{"Shadow Priest:\nThe flame was given to my master. It will never return.", "0"},
		{"Leon:\nWe will take it back, on our honor as knights.", "1"},
		{"The man faded away like mist.", "2"},
		//5
		{"The beating of countless wings drew near outside the tower.", "2"},
		{"Tristan:\nA swarm is coming from the sky! Get down!", "0"},
		{"Amelia:\nThank you. Are you a knight as well?", "1"},
		{"Tristan:\nOne bound by the blood pact. I will lend you my strength.", "0"},
		//6
		{"Deep in a dark floor, a voice was praying.", "2"},
		{"Claudia:\nOh, knights of the order. Are you hurt?", "0"},
		{"Feeney:\nA healer would help us. Will you come?", "1"},
		{"Claudia:\nGladly. ...Oh, the lights have gone out.", "0"},
		//7
		{"Halfway up the tower, the Shadow Priest barred the way again.", "2"},
		{"Shadow Priest:\nRot here, knights.", "0"},
		{"Bolton:\nDo not take this old dwarf lightly!", "1"},
		{"Wounded, the priest fled to the floors above.", "2"},
		//8
		{"One mercenary remained in the burned-out camp.", "2"},
		{"Carlos:\nMy employer ran off. I was looking for new work.", "0"},
		{"Juriy:\nCommander, this one can fight.", "1"},
		{"Carlos:\nYou can pay me later. Glad to be aboard.", "0"},
		//9
		{"A twisted light poured down from above.", "2"},
		{"Amelia:\nThis light... the beacon's flame has been defiled!", "0"},
		{"Tower Spirit:\nKnights, stop the one who sits at the summit.", "1"},
		//10
		{"In a sealed library, a sorceress awoke.", "2"},
		{"Delphina:\nWhat a long sleep. It is still night outside.", "0"},
		{"Tristan:\nWe need your power to end that night.", "1"},
		{"Delphina:\nFine. I was getting bored anyway.", "0"},
		//11
		{"Cornered, the Shadow Priest spoke his master's name.", "2"},
		{"Shadow Priest:\nMy master sits on a god's throne. You cannot reach him.", "0"},
		{"Leon:\nGod or not, we will cut him down.", "1"},
		{"The priest crumbled into ash.", "2"},
		//12
		{"Laughter rang out on the bridge to the summit.", "2"},
		{"Cath:\nSo you're the famous order? Plainer than I thought.", "0"},
		{"A swarm of monsters rose from beneath the bridge!", "2"},
		{"Feeney:\nTalk later. Lend us a hand!", "1"},
		//13
		{"Before the summit gate, the knights halted.", "2"},
		{"Amelia:\nBeyond here waits the god who stole the flame.", "0"},
		{"Bolton:\nSlaying a god? Not even dwarf songs tell of such a deed.", "1"},
		{"The gate opened, and all sank into darkness.", "2"},
		//14
		{"Deep in the dark, the fallen god appeared.", "2"},
		{"Fallen God:\nLittle ones, why do you seek the flame?", "0"},
		{"Duggard:\nTo light the world of men. I will fight beside you.", "1"},
		{"The knights stepped into the final battle.", "2"},
	};

	/// <summary>
	/// 物語のイベント演出。Rows sorted by column 0.
	/// [発生するテキストの要素, 種類, パラメータ, 1 = テキスト非表示, 値]
	/// 種類: 0 右に立ち絵表示(パラメータ = 立ち絵ID) 1 右の立ち絵を消す 2 左に立ち絵表示 3 左の立ち絵を消す
	/// 8 仲間が加わる(パラメータ = ユニットID, 値 = レベル) 9 フラッシュ 10 スローフラッシュ 11 暗転
	/// Effects (9, 10, 11) are used at most once each per event and never on an event's first line.
	/// </summary>
	public static int[,] exEventNum = new int[,] {
		//0
		{ 1,  0,  1, 0,  0},
		{ 2,  2,  0, 0,  0},
		//1
		{ 5,  0,  3, 0,  0},
		{ 6,  2,  1, 0,  0},
		//2
		{ 9,  0,  4, 0,  0},
		{10,  2,  2, 0,  0},
		{11,  8,  4, 0,  5},
		//3
		{13,  9,  0, 0,  0},
		{14,  0,  5, 0,  0},
		{15,  2,  1, 0,  0},
		//4
		{17,  0, 13, 0,  0},
		{18,  2,  2, 0,  0},
		{19,  1,  0, 0,  0},
		{19,  3,  0, 0,  0},
		//5
		{21,  0,  6, 0,  0},
		{21, 10,  0, 0,  0},
		{22,  2,  1, 0,  0},
		//6
		{25,  0,  7, 0,  0},
		{26,  2,  3, 0,  0},
		{27, 11,  0, 0,  0},
		//7
		{29,  0, 13, 0,  0},
		{30,  2,  0, 0,  0},
		{31,  1,  0, 0,  0},
		//8
		{33,  0,  8, 0,  0},
		{34,  2,  4, 0,  0},
		{35,  8,  8, 0, 15},
		//9
		{37,  0,  1, 0,  0},
		{37,  9,  0, 0,  0},
		{38,  2, 14, 0,  0},
		//10
		{40,  0,  9, 0,  0},
		{41,  2,  6, 0,  0},
		//11
		{44,  0, 13, 0,  0},
		{45,  2,  2, 0,  0},
		{46,  1,  0, 0,  0},
		{46,  3,  0, 0,  0},
		//12
		{48,  0, 11, 0,  0},
		{49, 10,  0, 0,  0},
		{50,  2,  3, 0,  0},
		//13
		{52,  0,  1, 0,  0},
		{53,  2,  0, 0,  0},
		{53,  9,  0, 0,  0},
		{54, 11,  0, 0,  0},
		//14
		{56,  0, 15, 0,  0},
		{57,  2, 10, 0,  0},
		{57,  8, 10, 0, 25},
	};

	/// <summary>
	/// 特別イベントの管理。Row = PlayerPrefs "CheckSPEventID" (0-2), columns as eventCntorrolData;
	/// only columns 0 and 3 (event 0 only) are read.
	/// </summary>
	public static int[,] SPEventCntorrolData = new int[,] {
		{ 0, -1, 0, 15, -1},	//0 深淵への回廊
		{ 4, -1, 0, 15, -1},	//1 血の扉
		{ 8, -1, 0, 15, -1},	//2 ベアトリクス
	};

	/// <summary>
	/// 特別イベントのテキスト [テキスト, 話し手 "0":右 "1":左 "2":ナレーション]
	/// </summary>
	public static string[,] SPEventTextJP = new string[,] {
		//0
		{"神は倒れ、灯台に火が戻った。", "2"},
		{"アメリア：\n終わりましたね、団長。", "0"},
		{"だが塔の底から、新たな光が立ちのぼった。", "2"},
		{"塔の精霊：\n深淵への回廊が開いた。底に眠るものに気をつけよ。", "1"},
		//1
		{"深淵の中ほどに、古い門が口を開けていた。", "2"},
		{"門番：\nこの先は血の扉。戻れぬ覚悟はあるか。", "0"},
		{"フィーネ：\n覚悟ならとうにできている。", "1"},
		{"重い門が、ゆっくりと閉じていった。", "2"},
		//2
		{"魔王を討った騎士たちの前に、ひとりの女が立っていた。", "2"},
		{"ベアトリクス：\n魔王を討ったのは、あなたたちね。", "0"},
		{"アメリア：\nあなたは…何者ですか？", "1"},
		{"ベアトリクス：\n私も騎士団に加えて。この剣で借りを返すわ。", "0"},
	};

	/// <summary>
	/// 特別イベントのテキスト(英語)。Same rows as SPEventTextJP.
	/// </summary>
	public static string[,] SPEventTextEn = new string[,] {
		//0
		{"The god fell, and the flame returned to the beacon.", "2"},
		{"Amelia:\nIt is over, Commander.", "0"},
		{"But a new light rose from the depths of the tower.", "2"},
		{"Tower Spirit:\nThe corridor to the abyss has opened. Beware what sleeps below.", "1"},
		//1
		{"Midway into the abyss, an ancient gate stood open.", "2"},
		{"Gatekeeper:\nBeyond lie the blood portals. Are you ready never to return?", "0"},
		{"Feeney:\nWe made up our minds long ago.", "1"},
		{"The heavy gate slowly closed.", "2"},
		//2
		{"A woman stood before the knights who had slain the demon king.", "2"},
		{"Beatrix:\nSo you are the ones who slew the demon king.", "0"},
		{"Amelia:\nAnd who... are you?", "1"},
		{"Beatrix:\nLet me join your order. My sword will repay the debt.", "0"},
	};

	/// <summary>
	/// 特別イベントの演出。Columns and types as exEventNum, plus 12 神の光(スローフラッシュ, BGM 4),
	/// 13 門が閉まる, 14 衝撃音とスローフラッシュ, 15 BGM 4. Rows sorted by column 0.
	/// </summary>
	public static int[,] SPExEventNum = new int[,] {
		//0
		{ 1,  0,  1, 0,  0},
		{ 2, 12,  0, 0,  0},
		{ 3,  2, 14, 0,  0},
		//1
		{ 5,  0, 12, 0,  0},
		{ 6,  2,  3, 0,  0},
		{ 7, 13,  0, 0,  0},
		{ 7,  1,  0, 0,  0},
		//2
		{ 9,  0, 16, 0,  0},
		{ 9, 14,  0, 0,  0},
		{10,  2,  1, 0,  0},
		{10, 15,  0, 0,  0},
	};

	/// <summary>
	/// ダンジョンでの会話 [キー, テキスト]. Key = MissionID, or SpecialDansionID+100 in the special
	/// dungeon: one block for each boss floor (MissionDatas column 8 or DansionSpecialMissonData row 2
	/// not -1). EventTalkLog.BuildTalkText returns a block one line a call; the first row with another
	/// key or the end of the table ends it.
	/// </summary>
	public static string[,] BattleTextJp = new string[,] {
		{"2", "アメリア：\n団長、この階の主が現れました！"},
		{"2", "レオン：\n最初の大物だ。気を抜くなよ。"},
		{"5", "フィーネ：\n奥から強い気配がする。"},
		{"5", "アメリア：\n皆さん、隊列を整えて！"},
		{"8", "ユーリ：\nおいおい、でかいのが来たぞ。"},
		{"8", "ボルトン：\nワシの斧の出番じゃな。"},
		{"11", "アヤメ：\n影の司祭の手下だ。油断するな。"},
		{"11", "レオン：\n望むところだ！"},
		{"14", "トリスタン：\n上から来ます！構えて！"},
		{"14", "アメリア：\n迎え撃ちましょう！"},
		{"17", "クローディア：\nまあ、恐ろしい姿ですわ。"},
		{"17", "フィーネ：\n後ろは任せた。前は私が守る。"},
		{"20", "ボルトン：\nまた司祭の差し金か。"},
		{"20", "アヤメ：\n今度こそ逃がさない。"},
		{"23", "カルロス：\nここの番人か。手当ははずんでもらうぜ。"},
		{"23", "ユーリ：\n生きて帰れたらな！"},
		{"26", "アメリア：\n道をふさぐ魔物です！"},
		{"26", "トリスタン：\n押し通りましょう。"},
		{"29", "レオン：\n光が歪んでいる…こいつのせいか。"},
		{"29", "アメリア：\n倒して先へ進みましょう！"},
		{"33", "フィーネ：\n静かすぎる…来るぞ！"},
		{"33", "ボルトン：\nふん、返り討ちじゃ。"},
		{"37", "トリスタン：\n書庫の番人です。"},
		{"37", "クローディア：\n皆さま、お気をつけて。"},
		{"41", "デルフィナ：\nあら、骨のありそうな相手ね。"},
		{"41", "カルロス：\n楽しんでる場合かよ。"},
		{"45", "アヤメ：\n影の司祭…ここで終わりにする。"},
		{"45", "レオン：\n行くぞ、皆！"},
		{"49", "ユーリ：\n足元に気をつけろ、罠もあるぞ。"},
		{"49", "アメリア：\nまずは敵に集中しましょう！"},
		{"53", "フィーネ：\n橋の上で戦うことになるとは。"},
		{"53", "ボルトン：\n落ちるでないぞ！"},
		{"57", "カルロス：\n今日はやけに敵が多いな。"},
		{"57", "デルフィナ：\nまとめて片付けるわ。"},
		{"61", "クローディア：\n嫌な気配がしますわ。"},
		{"61", "トリスタン：\n私が前に出ます。"},
		{"65", "アメリア：\n頂の扉を守る者です！"},
		{"65", "レオン：\nここを越えれば頂だ！"},
		{"70", "ボルトン：\nずいぶん登ってきたのう。"},
		{"70", "フィーネ：\nあと少しだ。負けられない。"},
		{"75", "アメリア：\nこの先に神が待っています。"},
		{"75", "レオン：\nその前に、こいつを倒す！"},
		{"76", "堕ちた神：\n小さき者よ、ここまで来たか。"},
		{"76", "アメリア：\n火を返してもらいます！"},
		{"102", "アメリア：\n深淵の番人です！"},
		{"102", "レオン：\n斬り開くぞ！"},
		{"105", "フィーネ：\n闇が濃くなってきた。"},
		{"105", "ボルトン：\n構うものか、進むぞ。"},
		{"108", "ユーリ：\nまたでかいのが出たぞ！"},
		{"108", "カルロス：\n稼ぎ時だな。"},
		{"111", "アヤメ：\n気配が重い…強敵だ。"},
		{"111", "トリスタン：\n私が盾になります。"},
		{"114", "クローディア：\n闇の中から何か来ますわ！"},
		{"114", "デルフィナ：\n燃やしてあげる。"},
		{"117", "キャス：\nちょっと、今の見た？"},
		{"117", "ドゥーガルド：\nうろたえるな、迎え撃つぞ。"},
		{"120", "レオン：\nここで止まるわけにはいかない。"},
		{"120", "アメリア：\n皆さん、行きましょう！"},
		{"123", "ボルトン：\n深淵の魔物か、腕が鳴るわい。"},
		{"123", "ユーリ：\n張り切りすぎるなよ、じいさん。"},
		{"126", "トリスタン：\n血の匂いがします。"},
		{"126", "フィーネ：\n来るぞ、備えろ！"},
		{"129", "デルフィナ：\n少しは歯ごたえがありそうね。"},
		{"129", "キャス：\n油断しないでよね！"},
		{"132", "アメリア：\n回廊の底はもうすぐのはずです。"},
		{"132", "ドゥーガルド：\n最後の番人じゃな。"},
		{"135", "カルロス：\n血の扉の先は物騒だな。"},
		{"135", "アヤメ：\n気を抜くな。"},
		{"138", "魔王：\n愚かな騎士どもよ、ここで眠れ。"},
		{"138", "アメリア：\n魔王…！皆さん、全力で！"},
		{"141", "クローディア：\n傷は私が癒やします。"},
		{"141", "レオン：\n頼んだ！"},
		{"144", "魔王：\nまた来たか、騎士どもよ。"},
		{"144", "フィーネ：\n今度の魔王も倒すまでだ。"},
		{"147", "ユーリ：\n深くなるほど敵も強くなるな。"},
		{"147", "ボルトン：\n望むところじゃ。"},
		{"150", "魔王：\n我が闇に呑まれるがいい。"},
		{"150", "トリスタン：\n闇には屈しません！"},
		{"153", "キャス：\nまだ先があるの？"},
		{"153", "デルフィナ：\nここからが本番よ。"},
		{"156", "魔王：\n人の子がここまで来るとは。"},
		{"156", "ドゥーガルド：\n人の意地を見せてやろう！"},
		{"159", "アヤメ：\n最深部は近い。"},
		{"159", "カルロス：\n最後まで付き合うぜ。"},
		{"162", "魔王：\n我こそ深淵の王。ひれ伏せ。"},
		{"162", "アメリア：\nここで全てを終わらせます！"},
	};

	/// <summary>
	/// ダンジョンでの会話(英語)。Same keys and rows as BattleTextJp.
	/// </summary>
	public static string[,] BattleTextEn = new string[,] {
		{"2", "Amelia:\nCommander, the master of this floor is here!"},
		{"2", "Leon:\nOur first big one. Stay sharp."},
		{"5", "Feeney:\nI sense something strong ahead."},
		{"5", "Amelia:\nEveryone, hold your lines!"},
		{"8", "Juriy:\nWhoa, here comes a big one."},
		{"8", "Bolton:\nTime for my axe."},
		{"11", "Ayame:\nOne of the Shadow Priest's servants. Careful."},
		{"11", "Leon:\nBring it on!"},
		{"14", "Tristan:\nFrom above! Get ready!"},
		{"14", "Amelia:\nLet us meet it head on!"},
		{"17", "Claudia:\nOh my, what a dreadful sight."},
		{"17", "Feeney:\nWatch our backs. I'll hold the front."},
		{"20", "Bolton:\nThe priest's doing again."},
		{"20", "Ayame:\nThis time he won't get away."},
		{"23", "Carlos:\nThe guard of this place. I expect a bonus."},
		{"23", "Juriy:\nIf we make it back alive!"},
		{"26", "Amelia:\nA monster blocks the way!"},
		{"26", "Tristan:\nThen we push through."},
		{"29", "Leon:\nThe light is twisted... is this thing to blame?"},
		{"29", "Amelia:\nLet us beat it and move on!"},
		{"33", "Feeney:\nToo quiet... here it comes!"},
		{"33", "Bolton:\nHmph, we'll send it back."},
		{"37", "Tristan:\nThe keeper of the library."},
		{"37", "Claudia:\nPlease take care, everyone."},
		{"41", "Delphina:\nMy, this one looks tough."},
		{"41", "Carlos:\nThis is no time to enjoy yourself."},
		{"45", "Ayame:\nShadow Priest... this ends here."},
		{"45", "Leon:\nLet's go, everyone!"},
		{"49", "Juriy:\nWatch your step, there are traps too."},
		{"49", "Amelia:\nFirst, the enemy!"},
		{"53", "Feeney:\nA fight on a bridge, of all places."},
		{"53", "Bolton:\nDon't fall off!"},
		{"57", "Carlos:\nLots of enemies today."},
		{"57", "Delphina:\nI'll clear them all at once."},
		{"61", "Claudia:\nI feel something evil."},
		{"61", "Tristan:\nI will go first."},
		{"65", "Amelia:\nThe guardian of the summit gate!"},
		{"65", "Leon:\nPast this, the summit!"},
		{"70", "Bolton:\nWe have climbed a long way."},
		{"70", "Feeney:\nAlmost there. We can't lose now."},
		{"75", "Amelia:\nThe god waits beyond here."},
		{"75", "Leon:\nBut first, this one!"},
		{"76", "Fallen God:\nSo, little ones, you came this far."},
		{"76", "Amelia:\nWe are taking the flame back!"},
		{"102", "Amelia:\nA guardian of the abyss!"},
		{"102", "Leon:\nWe cut our way through!"},
		{"105", "Feeney:\nThe dark grows thicker."},
		{"105", "Bolton:\nNo matter, onward."},
		{"108", "Juriy:\nAnother big one!"},
		{"108", "Carlos:\nGood for business."},
		{"111", "Ayame:\nA heavy presence... a strong foe."},
		{"111", "Tristan:\nI will be your shield."},
		{"114", "Claudia:\nSomething comes out of the dark!"},
		{"114", "Delphina:\nI'll burn it."},
		{"117", "Cath:\nHey, did you see that?"},
		{"117", "Duggard:\nSteady. We meet it here."},
		{"120", "Leon:\nWe can't stop here."},
		{"120", "Amelia:\nEveryone, let's go!"},
		{"123", "Bolton:\nA monster of the abyss. My arms itch."},
		{"123", "Juriy:\nDon't overdo it, old man."},
		{"126", "Tristan:\nI smell blood."},
		{"126", "Feeney:\nHere it comes, get ready!"},
		{"129", "Delphina:\nThis one might be a challenge."},
		{"129", "Cath:\nDon't get careless!"},
		{"132", "Amelia:\nThe bottom of the corridor must be near."},
		{"132", "Duggard:\nThe last guardian, then."},
		{"135", "Carlos:\nIt's rough past the blood portals."},
		{"135", "Ayame:\nStay alert."},
		{"138", "Demon King:\nFoolish knights, sleep here forever."},
		{"138", "Amelia:\nA demon king...! Everyone, all you have!"},
		{"141", "Claudia:\nI will heal your wounds."},
		{"141", "Leon:\nCounting on you!"},
		{"144", "Demon King:\nSo the knights come again."},
		{"144", "Feeney:\nThen we beat this king too."},
		{"147", "Juriy:\nThe deeper we go, the stronger they get."},
		{"147", "Bolton:\nJust as I like it."},
		{"150", "Demon King:\nBe swallowed by my darkness."},
		{"150", "Tristan:\nWe will not yield to the dark!"},
		{"153", "Cath:\nThere's still more?"},
		{"153", "Delphina:\nThe real test starts now."},
		{"156", "Demon King:\nHumans, this deep?"},
		{"156", "Duggard:\nWe'll show you human grit!"},
		{"159", "Ayame:\nThe deepest point is near."},
		{"159", "Carlos:\nI'm with you to the end."},
		{"162", "Demon King:\nI am the king of the abyss. Kneel."},
		{"162", "Amelia:\nWe end it all here!"},
	};

	/// <summary>
	/// 魔王を倒した後の会話 [キー, テキスト]. Key = SpecialDansionID+100 of the demon king floors 38,
	/// 44, 50, 56 and 62. Read by EventTalkLog.BuildDevikKingBattleEndTalkText like BattleTextJp.
	/// </summary>
	public static string[,] DevilBattleEndJp = new string[,] {
		{"138", "魔王：\nぐぬ…だが深淵には、まだ我が同胞がいる…"},
		{"138", "アメリア：\nそれでも、私たちは進みます。"},
		{"144", "魔王：\n見事だ…さらに深き闇で、その力を試すがいい。"},
		{"144", "レオン：\n望むところだ。"},
		{"150", "魔王：\nなぜだ…なぜ人の子がこれほど…"},
		{"150", "トリスタン：\n守るものがあるからです。"},
		{"156", "魔王：\n残る王はただ一人…奴は我らとは違うぞ…"},
		{"156", "ドゥーガルド：\nかまわん。皆で挑むまでじゃ。"},
		{"162", "魔王：\n深淵の王が…敗れるとは…"},
		{"162", "アメリア：\n終わりました…帰りましょう、団長。"},
	};

	/// <summary>
	/// 魔王を倒した後の会話(英語)。Same keys and rows as DevilBattleEndJp.
	/// </summary>
	public static string[,] DevilBattleEndEn = new string[,] {
		{"138", "Demon King:\nUgh... but my kin still wait in the abyss..."},
		{"138", "Amelia:\nEven so, we go on."},
		{"144", "Demon King:\nWell done... test that strength in deeper dark."},
		{"144", "Leon:\nGladly."},
		{"150", "Demon King:\nWhy... how can humans be this strong..."},
		{"150", "Tristan:\nBecause we have something to protect."},
		{"156", "Demon King:\nOnly one king remains... and he is not like us..."},
		{"156", "Duggard:\nNo matter. We face him together."},
		{"162", "Demon King:\nThe king of the abyss... defeated..."},
		{"162", "Amelia:\nIt's over... let's go home, Commander."},
	};
}
