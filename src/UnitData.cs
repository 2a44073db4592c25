using UnityEngine;

/// <summary>
/// Static unit tables. Units 0-12 are indexed by unit ID; a promoted class is newClassID =
/// unitID*2+k (k 0 or 1), so units 0-11 have classes 0-23. Unit 12 cannot change class.
/// Stats are always in the order 攻撃力(ATK), 防御力(INT), HP, 技術(SRC).
/// </summary>
public class UnitData : MonoBehaviour {

	/// <summary>
	/// ユニット名(ユニットID順)
	/// </summary>
	public static string[] UnitNameJp = new string[] {
		"ボルトン","アメリア","レオン","フィーネ","ユーリ","アヤメ","トリスタン",
		"クローディア","カルロス","デルフィナ","ドゥーガルド","キャス","ベアトリクス"
	};
	public static string[] UnitNameEn = new string[] {
		"Bolton","Amelia","Leon","Feeney","Juriy","Ayame","Tristan",
		"Claudia","Carlos","Delphina","Duggard","Cath","Beatrix"
	};

	/// <summary>
	/// ユニットの能力(ユニットID順)
	/// [Lv1の攻撃力, 防御力, HP, 技術, 攻撃力の成長値, 防御力の成長値, HPの成長値, 技術の成長値,
	///  訓練費の係数(費用 = 係数×Lv×Lv+50), 職業(JobNameの要素), スキルID]
	/// Units 0-11 grow by unit0Param, unit 12 by unit12Param.
	/// </summary>
	public static int[,] UnitDatas = new int[,] {
		{14, 8, 70, 5, 7, 4, 30, 2, 4, 0, 0},
		{12, 6, 60, 7, 7, 3, 26, 3, 4, 0, 1},
		{11, 12, 80, 4, 5, 6, 32, 2, 4, 1, 2},
		{9, 11, 72, 6, 4, 6, 30, 3, 5, 1, 3},
		{9, 6, 55, 12, 4, 3, 22, 6, 5, 2, 4},
		{13, 5, 50, 10, 7, 2, 20, 5, 5, 2, 5},
		{7, 7, 58, 8, 3, 4, 26, 4, 5, 3, 6},
		{6, 8, 56, 9, 3, 4, 24, 4, 5, 3, 7},
		{8, 6, 54, 14, 4, 3, 22, 7, 6, 2, 8},
		{12, 5, 52, 10, 6, 3, 22, 5, 6, 4, 9},
		{15, 4, 48, 8, 8, 2, 18, 4, 6, 5, 10},
		{14, 5, 50, 9, 8, 2, 20, 4, 6, 5, 11},
		{50, 45, 270, 30, 7, 6, 32, 3, 8, 1, 124}
	};

	/// <summary>
	/// クラスチェンジ後の能力(newClassID順)。Columns as UnitDatas; they grow by unit12Param.
	/// </summary>
	public static int[,] NewClassUnitDatas = new int[,] {
		{49, 28, 264, 15, 7, 4, 35, 2, 4, 6, 57},
		{58, 28, 220, 15, 8, 4, 30, 2, 4, 7, 58},
		{47, 21, 190, 26, 7, 3, 26, 4, 4, 8, 59},
		{56, 21, 190, 22, 8, 3, 26, 3, 4, 9, 60},
		{36, 50, 240, 14, 5, 7, 32, 2, 4, 10, 61},
		{36, 42, 288, 14, 5, 6, 37, 2, 4, 11, 62},
		{29, 49, 222, 21, 4, 7, 30, 3, 5, 12, 63},
		{29, 41, 266, 21, 4, 6, 35, 3, 5, 13, 64},
		{29, 21, 165, 50, 4, 3, 22, 7, 5, 14, 65},
		{34, 21, 165, 42, 5, 3, 22, 6, 5, 15, 66},
		{57, 15, 150, 35, 8, 2, 20, 5, 5, 16, 67},
		{48, 15, 150, 42, 7, 2, 20, 6, 5, 17, 68},
		{22, 27, 225, 28, 3, 4, 31, 4, 5, 18, 69},
		{26, 27, 188, 28, 4, 4, 26, 4, 5, 19, 70},
		{21, 28, 211, 29, 3, 4, 29, 4, 5, 20, 71},
		{21, 33, 176, 29, 3, 5, 24, 4, 5, 21, 72},
		{28, 21, 164, 58, 4, 3, 22, 8, 6, 22, 73},
		{28, 25, 164, 49, 4, 4, 22, 7, 6, 23, 74},
		{42, 20, 162, 42, 6, 3, 22, 6, 6, 24, 75},
		{50, 20, 162, 35, 7, 3, 22, 5, 6, 25, 76},
		{66, 14, 138, 28, 9, 2, 18, 4, 6, 26, 77},
		{55, 14, 138, 33, 8, 2, 18, 5, 6, 27, 78},
		{54, 15, 150, 34, 8, 2, 20, 5, 6, 28, 79},
		{64, 15, 150, 29, 9, 2, 20, 4, 6, 29, 80}
	};

	/// <summary>
	/// 職業名。0-5 are the base jobs, 6-29 the promoted classes (newClassID+6).
	/// </summary>
	public static string[] JobNameJp = new string[] {
		"戦士","騎士","盗賊","僧侶","弓兵","魔術師",
		"将軍","拳闘士","魔法剣士","暗黒剣士","守護騎士","報復騎士",
		"聖騎士","結界騎士","商人","山賊","双剣士","暗殺者",
		"司祭","聖戦士","癒し手","蘇生術師","宝探し","罠師",
		"狩人","狙撃手","炎術師","錬金術師","呪術師","魔眼使い"
	};
	public static string[] JobNameEn = new string[] {
		"Warrior","Knight","Rogue","Priest","Archer","Mage",
		"General","Brawler","Spellblade","Dark Blade","Guardian","Avenger",
		"Paladin","Warden","Merchant","Bandit","Twin Blade","Assassin",
		"Bishop","Crusader","Healer","Reviver","Treasure Hunter","Trapper",
		"Hunter","Sniper","Pyromancer","Alchemist","Hexer","Evil Eye"
	};

	/// <summary>
	/// 基本クラスの成長率(%)、Lv1から。Stat = Lv1 value + growth × rate / 100.
	/// The length is the level cap (40, the level DebugScript.GetUnit gives; a class change needs 30).
	/// </summary>
	public static int[] unit0Param = new int[] {
		0, 60, 126, 192, 264, 336, 414, 492, 576, 660,
		750, 840, 936, 1032, 1134, 1236, 1344, 1452, 1566, 1680,
		1800, 1920, 2046, 2172, 2304, 2436, 2574, 2712, 2856, 3000,
		3150, 3300, 3456, 3612, 3774, 3936, 4104, 4272, 4446, 4620
	};

	/// <summary>
	/// ユニット12とクラスチェンジ後の成長率(%)、Lv1から。The length is their level cap.
	/// </summary>
	public static int[] unit12Param = new int[] {
		0, 84, 176, 276, 378, 491, 614, 743, 884, 1041,
		1205, 1386, 1586, 1797, 2030, 2287, 2559, 2858, 3186, 3535,
		3916, 4332, 4774, 5255, 5778, 6333, 6934, 7584, 8273, 9015,
		9815, 10660, 11568, 12542, 13569, 14667, 15842, 17076, 18393, 19796,
		21267, 22831, 24492, 26231, 28073, 30024, 32063, 34217, 36492, 38864
	};

	/// <summary>
	/// 血の癒しの使用回数をその数にするのに必要な勲章。The length is the cap; 0 and 1 are never
	/// bought (a new game starts at 1).
	/// </summary>
	public static int[] NeedBloodMaxNum = new int[] {
		0, 0, 3, 5, 8, 10, 12, 15, 18, 20, 25, 30, 35, 40, 45, 50
	};

	/// <summary>
	/// 血の癒しの回復量のレベル(PlayerPrefs "BloodRecoverLevel")
	/// [必要な勲章, 回復量]。Row 0 is the starting level.
	/// </summary>
	public static int[,] BloodRecoverPoint = new int[,] {
		{0, 50}, {5, 70}, {10, 90}, {15, 110}, {20, 140}, {30, 170}, {40, 200}
	};
}
