/*
 * Holds six values of one found item in an object that lists can sort. Each public Compare method
 * fits Comparison<ItemDataList> for List.Sort and passes Compare a key selector and a direction.
 */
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
	public int koukaNum;	//効果値(ItemDatas[ID,1])
	public int rearty;		//レア度(ItemDatas[ID,4])
	public int kind;		//アイコンの種類(ItemDatas[ID,6])

	public ItemDataList(int ID,int ItemType,int kouka,int koukaNum,int rearty,int kind){
		this.ID = ID;
		this.ItemType = ItemType;
		this.kouka = kouka;
		this.koukaNum = koukaNum;
		this.rearty = rearty;
		this.kind = kind;
	}

	/// <summary>
	/// By value, lowest first when asc; equal values keep ID order. A null entry goes last.
	/// </summary>
	static int Compare(ItemDataList a, ItemDataList b, Func<ItemDataList,int> value, bool asc)
	{
		// Nulls sort after every item whichever direction is asked, and two nulls count as equal.
		if (a == null)
		{
			return (b == null) ? 0 : 1;
		}
		if (b == null)
		{
			return -1;
		}
		// Descending swaps the operands, but the ID tie-break below stays ascending. For example,
		// two items with koukaNum 6 sort as ID 1 then ID 377 in either direction.
		int result = asc ? value(a).CompareTo(value(b)) : value(b).CompareTo(value(a));
		if (result == 0)
		{
			result = a.ID.CompareTo(b.ID);
		}
		return result;
	}

	public static int CompareKoukaNumAsc(ItemDataList a, ItemDataList b)
	{
		return Compare(a, b, item => item.koukaNum, true);
	}

	public static int CompareKoukaNumDesc(ItemDataList a, ItemDataList b)
	{
		return Compare(a, b, item => item.koukaNum, false);
	}

	public static int CompareReartyAsc(ItemDataList a, ItemDataList b)
	{
		return Compare(a, b, item => item.rearty, true);
	}

	public static int CompareReartyDesc(ItemDataList a, ItemDataList b)
	{
		return Compare(a, b, item => item.rearty, false);
	}

	public static int CompareItemKoukaDesc(ItemDataList a, ItemDataList b)
	{
		return Compare(a, b, item => item.kouka, false);
	}

	public static int CompareItemKindDesc(ItemDataList a, ItemDataList b)
	{
		return Compare(a, b, item => item.kind, false);
	}
}
