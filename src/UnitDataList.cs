using UnityEngine;
using System;

/// <summary>
/// One owned unit, an element of GetState.unitDataList.
/// </summary>
public class UnitDataList
{
	public int ID;		//ユニットID
	public int TYPE;	//職業(UnitData.JobNameJp/Enの要素)
	public int ATK;		//攻撃力
	public int INT;		//知力
	public int SRC;		//探索力
	public int LV;		//レベル
	public int HP;		//最大HP

	public UnitDataList(int ID,int TYPE,int ATK,int INT,int SRC,int LV,int HP){
		this.ID = ID;
		this.TYPE = TYPE;
		this.ATK = ATK;
		this.INT = INT;
		this.SRC = SRC;
		this.LV = LV;
		this.HP = HP;
	}

	/// <summary>
	/// Highest value first; a null entry goes last.
	/// </summary>
	static int CompareDesc(UnitDataList a, UnitDataList b, Func<UnitDataList,int> value)
	{
		if (a == null)
		{
			return (b == null) ? 0 : 1;
		}
		if (b == null)
		{
			return -1;
		}
		return value(b).CompareTo(value(a));
	}

	public static int CompareHPDesc(UnitDataList a, UnitDataList b)
	{
		return CompareDesc(a, b, u => u.HP);
	}

	public static int CompareATKDesc(UnitDataList a, UnitDataList b)
	{
		return CompareDesc(a, b, u => u.ATK);
	}

	public static int CompareINTDesc(UnitDataList a, UnitDataList b)
	{
		return CompareDesc(a, b, u => u.INT);
	}

	public static int CompareSRCDesc(UnitDataList a, UnitDataList b)
	{
		return CompareDesc(a, b, u => u.SRC);
	}

	/// <summary>
	/// By the HP carried in the special dungeon (GlobalParam.nowMemberHP).
	/// </summary>
	public static int CompareNowHPDesc(UnitDataList a, UnitDataList b)
	{
		return CompareDesc(a, b, u => GlobalParam.nowMemberHP[u.ID]);
	}
}
