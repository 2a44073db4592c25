using UnityEngine;
using System;

/// <summary>
/// One discovered item, an element of GetState.haveItemDataList.
/// </summary>
public class ItemDataList
{
	public int ID;			//アイテムID(ItemData.ItemDatasの行)
	public int ItemType;	//アイテムの種類・装備枠(ItemDatas[ID,5])
	public int kouka;		//効果の種類(ItemDatas[ID,0])

	public ItemDataList(int ID,int ItemType,int kouka){
		this.ID = ID;
		this.ItemType = ItemType;
		this.kouka = kouka;
	}
}
