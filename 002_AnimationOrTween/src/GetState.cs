using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Reads and creates the saved game (PlayerPrefs) for the other classes.
///
/// Keys used here:
///   "Unit"+id              level of an owned unit (HasKey = owned), id 0-12
///   "UnitItem0_"+id .. 2_  equipped item per slot, -1 = none
///   "UnitPos"+id           the unit's row, 0 front / 1 back
///   "MissionMember"        the party, five unit IDs joined by ',' with -1 for an empty slot,
///                          e.g. "0,1,2,-1,-1"
///   "TeamPositon"+slot     row of party slot 0-4: 0 front, 1 back, -1 empty
///   "HaveGold"             gold
///   "HaveItem"+id          owned count of an item (HasKey = discovered)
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
	/// アイテムIDの数。The callers name item IDs up to 2090.
	/// </summary>
	private static int itemIDNum = 2091;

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
	/// ItemType and kouka are ItemData.ItemDatas[ID,5] and [ID,0]; they stay 0 until ItemData
	/// is written.
	/// </summary>
	public static void GetItemData() {
		haveItemDataList.Clear();
		for (int i = 0; i < itemIDNum; i++) {
			if (PlayerPrefs.HasKey("HaveItem" + i)) {
				haveItemDataList.Add(new ItemDataList(i, 0, 0));
			}
		}
	}

	/// <summary>
	/// 所持ユニットの取得
	/// TYPE, ATK, INT, SRC and HP come from the UnitData stat tables, which are not written
	/// yet; only ID and LV are read for now.
	/// </summary>
	public static void GetUnitData() {
		unitDataList.Clear();
		for (int i = 0; i < UnitData.UnitNameJp.Length; i++) {
			if (PlayerPrefs.HasKey("Unit" + i)) {
				int lv = PlayerPrefs.GetInt("Unit" + i);
				unitDataList.Add(new UnitDataList(i, 0, 0, 0, 0, lv, 0));
			}
		}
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
}
