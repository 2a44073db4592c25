using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 宝箱・ドロップのアイテム抽選
/// </summary>
public class GetDoropItem {

	/// <summary>
	/// 出るアイテムとその重み。Every item except 2073 (dropped only by the demon king) and 2090
	/// (unit 12's own) can come out, each with weight 1 within its rarity.
	/// </summary>
	private static List<DropItemDataList> dropItemDataList = new List<DropItemDataList>();

	/// <summary>
	/// ドロップするアイテムのリストを作る
	/// </summary>
	public static void GetDropItemList() {
		dropItemDataList.Clear();
		for (int i = 0; i < ItemData.ItemDatas.GetLength(0); i++) {
			if (ItemData.ItemDatas[i, 5] != -1 && i != 2073 && i != 2090) {
				dropItemDataList.Add(new DropItemDataList(i, 1));
			}
		}
	}

	/// <summary>
	/// そのレア度(ItemDatas[ID,4])のアイテムを1つ選ぶ。-1 = none of that rarity.
	/// </summary>
	public static int GetDropItemID(int rarity) {
		// The temple's large luck (MagicEffect 2): one draw in four comes from the next rarity up.
		if (PlayerPrefs.GetInt("MagicEffect") == 2 && rarity < 4 && Random.Range(0, 4) == 0)
			rarity++;
		int maxPar = 0;
		for (int i = 0; i < dropItemDataList.Count; i++) {
			if (ItemData.ItemDatas[dropItemDataList[i].ID, 4] == rarity)
				maxPar += dropItemDataList[i].Par;
		}
		int rand = Random.Range(0, maxPar);
		int nowPar = 0;
		for (int i = 0; i < dropItemDataList.Count; i++) {
			if (ItemData.ItemDatas[dropItemDataList[i].ID, 4] == rarity) {
				nowPar += dropItemDataList[i].Par;
				if (nowPar > rand)
					return dropItemDataList[i].ID;
			}
		}
		return -1;
	}
}
