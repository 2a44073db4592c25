using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Reads and creates the saved game (PlayerPrefs) for the other classes.
///
/// Keys used here:
///   "Unit"+id              level of an owned unit (HasKey = owned), id 0-12
///   "NewClass"+id          the unit's promoted class (newClassID), only while class-changed
///   "UnitItem0_"+id .. 2_  equipped item per slot, -1 = none
///   "UnitPos"+id           the unit's row, 0 front / 1 back
///   "MissionMember"        the party, five unit IDs joined by ',' with -1 for an empty slot,
///                          e.g. "0,1,2,-1,-1"
///   "TeamPositon"+slot     row of party slot 0-4: 0 front, 1 back, -1 empty
///   "HaveGold"             gold
///   "HaveItem"+id          owned count of an item (HasKey = discovered)
/// Unit stats are int[4]: 攻撃力(ATK), 防御力(INT), HP, 技術(SRC), the same order as the item
/// columns that add to them.
/// </summary>
public class GetState {

	/// <summary>
	/// 所持ユニットのリスト
	/// </summary>
	public static List<UnitDataList> unitDataList = new List<UnitDataList>();
	/// <summary>
	/// 発見済みアイテムのリスト
	/// </summary>
	public static List<ItemDataList> haveItemDataList = new List<ItemDataList>();

	/// <summary>
	/// パーティーの人数
	/// </summary>
	private static int partyNum = 5;
	/// <summary>
	/// GetUnitBaseParamのparamID: 0-11 are units, newClassID+12 the promoted classes.
	/// </summary>
	private static int newClassParamID = 12;

	/// <summary>
	/// 最初に仲間にいるユニット
	/// </summary>
	private static int[] startUnitID = new int[] { 0, 1, 2 };
	/// <summary>
	/// 最初のユニットの隊列 0:前列 1:後列
	/// </summary>
	private static int[] startUnitPos = new int[] { 0, 1, 0 };
	private static int startGold = 500;

	/// <summary>
	/// 初回起動時のセーブデータ作成。Units that already joined in the opening story keep their data.
	/// </summary>
	public static void GameDataInstance() {
		string member = string.Empty;
		for (int i = 0; i < partyNum; i++) {
			if (i < startUnitID.Length) {
				int id = startUnitID[i];
				if (!PlayerPrefs.HasKey("Unit" + id)) {
					PlayerPrefs.SetInt("Unit" + id, 1);
					PlayerPrefs.SetInt("UnitItem0_" + id, 0);
					PlayerPrefs.SetInt("UnitItem1_" + id, 376);
					PlayerPrefs.SetInt("UnitItem2_" + id, -1);
				}
				PlayerPrefs.SetInt("UnitPos" + id, startUnitPos[i]);
				PlayerPrefs.SetInt("TeamPositon" + i, startUnitPos[i]);
				member += id.ToString();
			} else {
				PlayerPrefs.SetInt("TeamPositon" + i, -1);
				member += "-1";
			}
			if (i < partyNum - 1)
				member += ",";
		}
		PlayerPrefs.SetString("MissionMember", member);

		if (!PlayerPrefs.HasKey("HaveGold"))
			PlayerPrefs.SetInt("HaveGold", startGold);
		PlayerPrefs.SetInt("MagicEffect", -1);
		PlayerPrefs.SetInt("BloodHaveMaxNum", 1);

		PlayerPrefs.SetInt("GameDataInstance", 1);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// プレイヤー情報の取得
	/// </summary>
	public static void GetPlayerStatsu() {
		GlobalParam.haveGold = PlayerPrefs.GetInt("HaveGold");
	}

	/// <summary>
	/// 発見済みアイテムの取得
	/// </summary>
	public static void GetItemData() {
		haveItemDataList.Clear();
		for (int i = 0; i < ItemData.ItemDatas.GetLength(0); i++) {
			if (PlayerPrefs.HasKey("HaveItem" + i)) {
				haveItemDataList.Add(NewItemDataList(i));
			}
		}
	}

	static ItemDataList NewItemDataList(int itemID) {
		return new ItemDataList(itemID, ItemData.ItemDatas[itemID, 5], ItemData.ItemDatas[itemID, 0],
			ItemData.ItemDatas[itemID, 1], ItemData.ItemDatas[itemID, 4], ItemData.ItemDatas[itemID, 6]);
	}

	/// <summary>
	/// アイテムを1個入手する。A newly seen item is added to haveItemDataList, which the item
	/// windows rebuild their plates from.
	/// </summary>
	public static void SetItemData(int itemID) {
		PlayerPrefs.SetInt("HaveItem" + itemID, PlayerPrefs.GetInt("HaveItem" + itemID) + 1);
		for (int i = 0; i < haveItemDataList.Count; i++) {
			if (haveItemDataList[i].ID == itemID)
				return;
		}
		haveItemDataList.Add(NewItemDataList(itemID));
	}

	/// <summary>
	/// 所持ユニットの取得
	/// </summary>
	public static void GetUnitData() {
		unitDataList.Clear();
		for (int i = 0; i < UnitData.UnitNameJp.Length; i++) {
			if (PlayerPrefs.HasKey("Unit" + i)) {
				int lv = PlayerPrefs.GetInt("Unit" + i);
				int[] param = GetUnitParam(i, lv);
				unitDataList.Add(new UnitDataList(i, GetJobID(i), param[0], param[1], param[3], lv, param[2]));
			}
		}
	}

	/// <summary>
	/// 特別ダンジョン用: 所持ユニットを取り直し、持ち越しHP(GlobalParam.nowMemberHP)を最大HP以下にする
	/// </summary>
	public static void GetUnitDataSPDansionOnly() {
		GetUnitData();
		for (int i = 0; i < unitDataList.Count; i++) {
			if (GlobalParam.nowMemberHP[unitDataList[i].ID] > unitDataList[i].HP)
				GlobalParam.nowMemberHP[unitDataList[i].ID] = unitDataList[i].HP;
		}
	}

	/// <summary>
	/// unitDataListの中のユニットIDの位置(-1 = いない)
	/// </summary>
	public static int CheckUnitIDIndex(int unitID) {
		for (int i = 0; i < unitDataList.Count; i++) {
			if (unitDataList[i].ID == unitID)
				return i;
		}
		return -1;
	}

	/// <summary>
	/// 今の職業(JobNameの要素): a promoted class is newClassID+6.
	/// </summary>
	static int GetJobID(int unitID) {
		if (PlayerPrefs.HasKey("NewClass" + unitID))
			return PlayerPrefs.GetInt("NewClass" + unitID) + 6;
		return UnitData.UnitDatas[unitID, 9];
	}

	/// <summary>
	/// パーティーのユニットIDを取得(-1 = 空き)。Always five entries.
	/// </summary>
	public static int[] GetMissionMember() {
		int[] member = new int[partyNum];
		for (int i = 0; i < partyNum; i++)
			member[i] = -1;

		string str = PlayerPrefs.GetString("MissionMember");
		if (string.IsNullOrEmpty(str))
			return member;

		string[] ids = str.Split(',');
		for (int i = 0; i < ids.Length && i < partyNum; i++) {
			int id;
			if (int.TryParse(ids[i].Trim(), out id))
				member[i] = id;
		}
		return member;
	}

	/// <summary>
	/// パーティーを保存する(5人分、空きは-1)
	/// </summary>
	public static void SetAdventureMenber(int[] member) {
		string str = string.Empty;
		for (int i = 0; i < member.Length; i++) {
			str += member[i].ToString();
			if (i < member.Length - 1)
				str += ",";
		}
		PlayerPrefs.SetString("MissionMember", str);
	}

	/// <summary>
	/// ユニットのステータス(今のレベル)
	/// [0 攻撃力, 1 防御力, 2 最大HP, 3 技術, 4 レベル, 5 状態(0 = 通常), 6 スキルID,
	///  7 属性(武器が遠距離なら1), 8 隊列(0前列 1後列), 9 ランク(クラスチェンジ後とユニット12は1)]
	/// </summary>
	public static int[] GetUnitStatsu(int unitID) {
		return UnitStatsu(unitID, PlayerPrefs.GetInt("Unit" + unitID));
	}

	/// <summary>
	/// GetUnitStatsuの1レベル上
	/// </summary>
	public static int[] GetUnitStatsuLevelPlus(int unitID) {
		return UnitStatsu(unitID, PlayerPrefs.GetInt("Unit" + unitID) + 1);
	}

	static int[] UnitStatsu(int unitID, int level) {
		int[] param = GetUnitParam(unitID, level);
		int[] quietItem = GetUnitQuietItem(unitID);
		bool newClassFlg = PlayerPrefs.HasKey("NewClass" + unitID);
		int[] statsu = new int[10];
		for (int i = 0; i < param.Length; i++)
			statsu[i] = param[i];
		statsu[4] = level;
		if (newClassFlg)
			statsu[6] = UnitData.NewClassUnitDatas[PlayerPrefs.GetInt("NewClass" + unitID), 10];
		else
			statsu[6] = UnitData.UnitDatas[unitID, 10];
		if (quietItem[0] != -1)
			statsu[7] = ItemData.ItemDatas[quietItem[0], 10];
		statsu[8] = PlayerPrefs.GetInt("UnitPos" + unitID);
		if (newClassFlg || unitID == 12)
			statsu[9] = 1;
		return statsu;
	}

	/// <summary>
	/// 装備なしの能力。paramID 0-11 = unit (UnitDatas, unit0Param), newClassID+12 = promoted class
	/// (NewClassUnitDatas, unit12Param).
	/// </summary>
	public static int[] GetUnitBaseParam(int paramID, int level) {
		if (paramID < newClassParamID)
			return LevelParam(UnitData.UnitDatas, paramID, UnitData.unit0Param, level);
		return LevelParam(UnitData.NewClassUnitDatas, paramID - newClassParamID, UnitData.unit12Param, level);
	}

	static int[] LevelParam(int[,] table, int row, int[] levelTable, int level) {
		int[] param = new int[4];
		for (int i = 0; i < param.Length; i++)
			param[i] = table[row, i] + table[row, i + 4] * levelTable[level - 1] / 100;
		return param;
	}

	/// <summary>
	/// 今のクラスの装備なしの能力
	/// </summary>
	static int[] UnitBaseParam(int unitID, int level) {
		if (PlayerPrefs.HasKey("NewClass" + unitID))
			return GetUnitBaseParam(PlayerPrefs.GetInt("NewClass" + unitID) + newClassParamID, level);
		if (unitID == 12)
			return LevelParam(UnitData.UnitDatas, unitID, UnitData.unit12Param, level);
		return GetUnitBaseParam(unitID, level);
	}

	/// <summary>
	/// 装備込みの能力
	/// </summary>
	public static int[] GetUnitParam(int unitID, int lv) {
		return AddItemParam(UnitBaseParam(unitID, lv), GetUnitQuietItem(unitID));
	}

	/// <summary>
	/// afterItemIDをその装備枠に付けたときの能力
	/// </summary>
	public static int[] GetUnitParamAfter(int unitID, int lv, int afterItemID) {
		int[] quietItem = GetUnitQuietItem(unitID);
		quietItem[ItemData.ItemDatas[afterItemID, 5]] = afterItemID;
		return AddItemParam(UnitBaseParam(unitID, lv), quietItem);
	}

	/// <summary>
	/// Effect kinds 0-3 add the effect value, the sub stat adds its value, and the status bonus
	/// adds a percentage of one base (item-less) stat.
	/// </summary>
	static int[] AddItemParam(int[] baseParam, int[] quietItem) {
		int[] param = (int[])baseParam.Clone();
		for (int i = 0; i < quietItem.Length; i++) {
			int id = quietItem[i];
			if (id == -1)
				continue;
			if (ItemData.ItemDatas[id, 0] <= 3)
				param[ItemData.ItemDatas[id, 0]] += ItemData.ItemDatas[id, 1];
			if (ItemData.ItemDatas[id, 11] != -1)
				param[ItemData.ItemDatas[id, 11]] += ItemData.ItemDatas[id, 12];
			if (ItemData.ItemDatas[id, 7] != -1)
				param[ItemData.ItemDatas[id, 7]] += baseParam[ItemData.ItemDatas[id, 9]] * ItemData.ItemDatas[id, 8] / 100;
		}
		return param;
	}

	/// <summary>
	/// 装備中のアイテムID(装備枠0-2、-1 = なし)
	/// </summary>
	public static int[] GetUnitQuietItem(int unitID) {
		int[] quietItem = new int[3];
		for (int i = 0; i < quietItem.Length; i++)
			quietItem[i] = PlayerPrefs.GetInt("UnitItem" + i + "_" + unitID);
		return quietItem;
	}

	/// <summary>
	/// 装備枠にアイテムを付ける(-1 = 外す)。The equipped item leaves the stock; the caller puts
	/// the slot's old item back with SetItemData first.
	/// </summary>
	public static void SetUnitQuietItem(int unitID, int itemID, int slot) {
		PlayerPrefs.SetInt("UnitItem" + slot + "_" + unitID, itemID);
		if (itemID != -1)
			PlayerPrefs.SetInt("HaveItem" + itemID, PlayerPrefs.GetInt("HaveItem" + itemID) - 1);
	}
}
