/*
 * Builds the item tables once, in the static constructor, before any of them is read. A loop first
 * gives every one of the 2091 rows an empty placeholder. SetItem then overwrites the rows of the
 * defined items with their 13 values and both names, so the order of these two steps matters:
 * placeholders written last would erase every item. ShopDatas is a plain initializer and does not
 * depend on that constructor.
 */
using UnityEngine;

/// <summary>
/// Static item tables. ItemDatas, ItemNameJp and ItemNameEn are indexed by item ID 0-2090 (the
/// callers index them by ID and the collection walks every row). An ID without an item has tab
/// -1, so no tab, shop or drop shows it.
/// </summary>
public class ItemData : MonoBehaviour {

	/// <summary>
	/// アイテムデータ
	/// [0 効果の種類(0攻撃力+ 1防御力+ 2HP+ 3技術+ 4獲得ゴールド10%増 5フロア移動時に血の癒し+2
	///    6換金品(進むほど高く売れる) 7歩く度にHP回復 8戦闘後にHP回復 9フロア移動時にパーティーのHP回復),
	///  1 効果値, 2 値段(売値はその1/10), 3 専用の職業(JobNameの要素、-1 = なし),
	///  4 レア度(0 COMMON - 4 LEGEND), 5 タブ・装備枠(0武器 1防具 2薬品 3その他),
	///  6 アイコンの種類(スプライト "Items_"+(種類×5+レア度)), 7 ボーナスを足す能力(-1 = なし),
	///  8 ボーナス%, 9 ボーナスの元になる基本能力, 10 1 = 遠距離武器, 11 サブ能力(-1 = なし),
	///  12 サブ能力の値]
	/// 能力は 0攻撃力 1防御力 2HP 3技術。
	/// </summary>
	public static int[,] ItemDatas = new int[2091, 13];
	/// <summary>
	/// Indexed by the same item ID as ItemDatas; an ID with no item keeps an empty name here and in
	/// ItemNameEn.
	/// </summary>
	public static string[] ItemNameJp = new string[2091];
	public static string[] ItemNameEn = new string[2091];

	/// <summary>
	/// ショップの品ぞろえ [アイテムID, 並び始めるエリア(1から)]
	/// </summary>
	public static int[,] ShopDatas = new int[,] {
		{1, 1}, {5, 1}, {9, 1}, {377, 1}, {383, 1}, {1000, 1}, {1004, 1}, {1006, 1},
		{2, 3}, {3, 3}, {7, 3}, {11, 3}, {378, 3}, {380, 3}, {1001, 3}, {1008, 4},
		{4, 6}, {6, 6}, {10, 6}, {379, 6}, {381, 6}, {382, 6}, {387, 6}, {1003, 8},
		{12, 10}, {13, 10}, {384, 10}, {385, 10}, {1002, 10}, {1005, 12},
		{14, 15}, {15, 15}, {386, 15}, {1007, 15}
	};

	/// <summary>
	/// C# runs the field initializers before this body, so the arrays already exist when the loop
	/// below fills them.
	/// </summary>
	static ItemData() {
		for (int id = 0; id < ItemDatas.GetLength(0); id++) {
			// Placeholder row: tab -1 hides the ID, and job, bonus stat and sub stat are -1 for
			// none. IDs 43 to 375, 389 to 999, 1010 to 2069 and 2076 to 2089 keep this row.
			SetItem(id, new int[] {0, 0, 0, -1, 0, -1, 0, -1, 0, 0, 0, -1, 0}, "", "");
		}

		//武器
		SetItem(0, new int[] {0, 3, 50, -1, 0, 0, 0, -1, 0, 0, 0, -1, 0}, "木の剣", "Wooden Sword");
		// Reading a row, Copper Sword: effect 0 (ATK+) by 6, price 150 so it sells for 15, any
		// job, COMMON, weapon tab, and icon kind 0, so its sprite is "Items_" + (0×5+0) =
		// "Items_0". It has no bonus, is melee and has no sub stat.
		SetItem(1, new int[] {0, 6, 150, -1, 0, 0, 0, -1, 0, 0, 0, -1, 0}, "銅の剣", "Copper Sword");
		// Rarity 1 with icon kind 0 gives the sprite "Items_1".
		SetItem(2, new int[] {0, 10, 400, -1, 1, 0, 0, -1, 0, 0, 0, -1, 0}, "鉄の剣", "Iron Sword");
		// Job 0 only; the sub stat is DEF (column 11 = 1), with the value -2 in column 12.
		SetItem(3, new int[] {0, 9, 300, 0, 0, 0, 1, -1, 0, 0, 0, 1, -2}, "手斧", "Hand Axe");
		// Bonus: 10% added to ATK (column 7 = 0), taken from base ATK (column 9 = 0).
		SetItem(4, new int[] {0, 16, 900, 0, 1, 0, 1, 0, 10, 0, 0, -1, 0}, "戦斧", "Battle Axe");
		// Column 10 = 1 marks a ranged weapon, as on the other bows and on some staves.
		SetItem(5, new int[] {0, 5, 200, -1, 0, 0, 2, -1, 0, 0, 1, -1, 0}, "短弓", "Short Bow");
		SetItem(6, new int[] {0, 12, 800, 4, 1, 0, 2, -1, 0, 0, 1, 3, 2}, "長弓", "Long Bow");
		SetItem(7, new int[] {0, 4, 150, 5, 0, 0, 3, -1, 0, 0, 1, 3, 3}, "木の杖", "Wooden Staff");
		// Bonus of 15% added to ATK but taken from base TEC (column 9 = 3), so the stat it raises
		// and the stat it reads can differ.
		SetItem(8, new int[] {0, 11, 900, 5, 2, 0, 3, 0, 15, 3, 1, -1, 0}, "魔術師の杖", "Sorcerer's Staff");
		SetItem(9, new int[] {0, 5, 180, 2, 0, 0, 4, -1, 0, 0, 0, 3, 2}, "短剣", "Dagger");
		SetItem(10, new int[] {0, 9, 600, 2, 1, 0, 4, 3, 10, 3, 0, -1, 0}, "盗賊のナイフ", "Rogue's Knife");
		SetItem(11, new int[] {0, 8, 350, 3, 0, 0, 5, -1, 0, 0, 0, 2, 10}, "鎚矛", "Mace");
		SetItem(12, new int[] {0, 14, 1500, 3, 2, 0, 5, 2, 10, 2, 0, -1, 0}, "聖なる鎚", "Holy Hammer");
		SetItem(13, new int[] {0, 15, 1200, 1, 2, 0, 0, 1, 10, 1, 0, -1, 0}, "騎士の長剣", "Knight's Longsword");
		SetItem(14, new int[] {0, 22, 3000, -1, 3, 0, 0, 0, 20, 0, 0, 1, 5}, "炎の剣", "Flame Sword");
		SetItem(15, new int[] {0, 20, 2800, -1, 3, 0, 2, 0, 15, 3, 1, -1, 0}, "雷鳴の弓", "Thunder Bow");
		SetItem(16, new int[] {0, 35, 8000, -1, 4, 0, 0, 0, 25, 0, 0, 2, 30}, "竜殺しの大剣", "Dragonslayer");
		// A negative sub value: HP (column 11 = 2) at -20.
		SetItem(17, new int[] {0, 28, 2500, -1, 3, 0, 0, -1, 0, 0, 0, 2, -20}, "呪われた剣", "Cursed Blade");
		SetItem(18, new int[] {0, 24, 6000, 5, 4, 0, 3, 1, 20, 3, 1, -1, 0}, "賢者の杖", "Sage's Staff");
		SetItem(19, new int[] {0, 12, 700, -1, 1, 0, 0, -1, 0, 0, 0, -1, 0}, "鉄の槍", "Iron Spear");
		SetItem(20, new int[] {0, 18, 1600, 1, 2, 0, 0, -1, 0, 0, 0, -1, 0}, "長槍", "Long Spear");
		SetItem(21, new int[] {0, 14, 1000, -1, 1, 0, 0, -1, 0, 0, 0, -1, 0}, "鋼の剣", "Steel Sword");
		SetItem(22, new int[] {0, 20, 2200, 0, 2, 0, 0, -1, 0, 0, 0, -1, 0}, "大剣", "Greatsword");
		SetItem(23, new int[] {0, 9, 500, -1, 0, 0, 4, -1, 0, 0, 0, -1, 0}, "細剣", "Rapier");
		SetItem(24, new int[] {0, 11, 650, 2, 1, 0, 4, -1, 0, 0, 0, -1, 0}, "曲刀", "Scimitar");
		SetItem(25, new int[] {0, 7, 250, 0, 0, 0, 1, -1, 0, 0, 0, -1, 0}, "石の斧", "Stone Axe");
		SetItem(26, new int[] {0, 19, 1800, 0, 2, 0, 1, -1, 0, 0, 0, -1, 0}, "鋼の斧", "Steel Axe");
		SetItem(27, new int[] {0, 9, 450, 4, 0, 0, 2, -1, 0, 0, 1, -1, 0}, "狩人の弓", "Hunter's Bow");
		SetItem(28, new int[] {0, 16, 1700, 4, 2, 0, 2, -1, 0, 0, 1, -1, 0}, "鋼の弓", "Steel Bow");
		SetItem(29, new int[] {0, 6, 300, 5, 0, 0, 3, -1, 0, 0, 0, -1, 0}, "樫の杖", "Oak Staff");
		SetItem(30, new int[] {0, 14, 2000, 5, 2, 0, 3, -1, 0, 0, 0, -1, 0}, "水晶の杖", "Crystal Staff");
		SetItem(31, new int[] {0, 7, 350, 2, 0, 0, 4, -1, 0, 0, 0, -1, 0}, "投げナイフ", "Throwing Knife");
		SetItem(32, new int[] {0, 17, 2600, 2, 3, 0, 4, -1, 0, 0, 0, -1, 0}, "影の短剣", "Shadow Dagger");
		SetItem(33, new int[] {0, 13, 900, 3, 1, 0, 5, -1, 0, 0, 0, -1, 0}, "戦鎚", "War Hammer");
		SetItem(34, new int[] {0, 21, 3200, 3, 3, 0, 5, -1, 0, 0, 0, -1, 0}, "鉄球", "Morning Star");
		SetItem(35, new int[] {0, 18, 2400, -1, 2, 0, 0, -1, 0, 0, 0, -1, 0}, "銀の剣", "Silver Sword");
		SetItem(36, new int[] {0, 23, 3300, -1, 3, 0, 0, -1, 0, 0, 0, -1, 0}, "氷の剣", "Frost Sword");
		SetItem(37, new int[] {0, 2, 20, -1, 0, 0, 0, -1, 0, 0, 0, -1, 0}, "古びた剣", "Rusty Sword");
		SetItem(38, new int[] {0, 24, 3600, 1, 3, 0, 0, -1, 0, 0, 0, -1, 0}, "騎士の槍", "Knight's Lance");
		SetItem(39, new int[] {0, 26, 4000, 0, 3, 0, 1, -1, 0, 0, 0, -1, 0}, "蛮族の斧", "Barbarian Axe");
		SetItem(40, new int[] {0, 22, 3800, 4, 3, 0, 2, -1, 0, 0, 1, -1, 0}, "妖精の弓", "Fairy Bow");
		SetItem(41, new int[] {0, 25, 7000, 5, 4, 0, 3, -1, 0, 0, 0, -1, 0}, "星の杖", "Star Staff");
		SetItem(42, new int[] {0, 38, 9000, -1, 4, 0, 0, -1, 0, 0, 0, -1, 0}, "王者の剣", "King's Sword");

		//防具
		SetItem(376, new int[] {1, 3, 50, -1, 0, 1, 6, -1, 0, 0, 0, -1, 0}, "布の服", "Cloth Tunic");
		SetItem(377, new int[] {1, 6, 200, -1, 0, 1, 6, -1, 0, 0, 0, -1, 0}, "革の鎧", "Leather Armor");
		SetItem(378, new int[] {1, 10, 500, -1, 1, 1, 7, -1, 0, 0, 0, 3, -2}, "鎖かたびら", "Chain Mail");
		SetItem(379, new int[] {1, 16, 1200, 1, 1, 1, 7, 1, 10, 1, 0, -1, 0}, "鋼の鎧", "Steel Armor");
		SetItem(380, new int[] {1, 5, 300, 3, 0, 1, 8, -1, 0, 0, 0, 2, 15}, "法衣", "Vestment");
		SetItem(381, new int[] {1, 6, 600, 5, 1, 1, 8, -1, 0, 0, 0, 3, 4}, "魔術師のローブ", "Mage Robe");
		SetItem(382, new int[] {1, 7, 700, 2, 1, 1, 6, 3, 10, 3, 0, -1, 0}, "盗賊の外套", "Rogue's Cloak");
		SetItem(383, new int[] {2, 20, 250, -1, 0, 1, 9, -1, 0, 0, 0, 1, 2}, "木の盾", "Wooden Shield");
		SetItem(384, new int[] {1, 14, 1500, 1, 2, 1, 9, 2, 10, 2, 0, -1, 0}, "騎士の大盾", "Tower Shield");
		SetItem(385, new int[] {1, 13, 1400, 0, 2, 1, 7, 0, 10, 0, 0, -1, 0}, "戦士の鎧", "Warrior's Mail");
		SetItem(386, new int[] {1, 24, 3500, -1, 3, 1, 7, 2, 15, 1, 0, -1, 0}, "竜鱗の鎧", "Dragon Scale Mail");
		SetItem(387, new int[] {1, 8, 800, 4, 1, 1, 6, -1, 0, 0, 0, 3, 3}, "弓兵の革鎧", "Archer's Leather");
		SetItem(388, new int[] {2, 60, 7000, -1, 4, 1, 8, 2, 20, 2, 0, 1, 10}, "聖女の衣", "Saint's Robe");

		//薬品・装飾品
		SetItem(1000, new int[] {2, 15, 150, -1, 0, 2, 12, -1, 0, 0, 0, -1, 0}, "命の薬", "Life Tonic");
		SetItem(1001, new int[] {3, 3, 400, -1, 1, 2, 10, -1, 0, 0, 0, -1, 0}, "器用の指輪", "Ring of Skill");
		SetItem(1002, new int[] {3, 6, 1000, 2, 2, 2, 10, 3, 10, 3, 0, -1, 0}, "盗賊の指輪", "Rogue's Ring");
		// Effect 4 carries the value 0; its size, a 10% gold bonus, is fixed by the effect kind
		// itself.
		SetItem(1003, new int[] {4, 0, 1500, -1, 2, 2, 11, -1, 0, 0, 0, -1, 0}, "金の首飾り", "Gold Necklace");
		SetItem(1004, new int[] {7, 2, 300, -1, 0, 2, 12, -1, 0, 0, 0, -1, 0}, "再生の薬", "Regen Potion");
		SetItem(1005, new int[] {7, 5, 1800, -1, 2, 2, 10, -1, 0, 0, 0, 2, 10}, "再生の指輪", "Ring of Renewal");
		SetItem(1006, new int[] {8, 15, 250, -1, 0, 2, 12, -1, 0, 0, 0, -1, 0}, "勝利の薬", "Victory Draught");
		SetItem(1007, new int[] {8, 40, 2000, -1, 3, 2, 11, -1, 0, 0, 0, 0, 3}, "勝利のお守り", "Victory Charm");
		SetItem(1008, new int[] {9, 20, 500, -1, 1, 2, 12, -1, 0, 0, 0, -1, 0}, "癒しの香", "Healing Incense");
		SetItem(1009, new int[] {9, 60, 5000, 3, 4, 2, 12, -1, 0, 0, 0, -1, 0}, "聖樹の実", "Sacred Fruit");
		// 2090 is the last row the arrays can hold, since they have 2091 rows.
		SetItem(2090, new int[] {5, 2, 5000, -1, 4, 2, 10, -1, 0, 0, 0, -1, 0}, "血の指輪", "Blood Ring");

		//その他
		SetItem(2070, new int[] {6, 0, 100, -1, 0, 3, 14, -1, 0, 0, 0, -1, 0}, "古い銀貨", "Old Silver Coin");
		SetItem(2071, new int[] {6, 0, 400, -1, 1, 3, 13, -1, 0, 0, 0, -1, 0}, "紅玉", "Ruby");
		SetItem(2072, new int[] {6, 0, 1000, -1, 2, 3, 13, -1, 0, 0, 0, -1, 0}, "蒼玉", "Sapphire");
		SetItem(2073, new int[] {6, 0, 5000, -1, 4, 3, 15, -1, 0, 0, 0, -1, 0}, "赤黒い塊", "Dark Red Lump");
		SetItem(2074, new int[] {6, 0, 3000, -1, 3, 3, 14, -1, 0, 0, 0, -1, 0}, "黄金の杯", "Golden Chalice");
		SetItem(2075, new int[] {6, 0, 8000, -1, 4, 3, 14, -1, 0, 0, 0, -1, 0}, "王家の冠", "Royal Crown");
	}

	/// <summary>
	/// Copies data column by column, so a shorter array leaves the trailing columns as they were,
	/// and one longer than 13 throws IndexOutOfRangeException. The two names replace whatever the
	/// row held.
	/// </summary>
	static void SetItem(int id, int[] data, string nameJp, string nameEn) {
		for (int i = 0; i < data.Length; i++) {
			ItemDatas[id, i] = data[i];
		}
		ItemNameJp[id] = nameJp;
		ItemNameEn[id] = nameEn;
	}
}
