/*
 * Holds an item ID with a Par value, and supplies two comparison functions for List.Sort that
 * order items by ID, either ascending or descending.
 */
using UnityEngine;
using System;

public class DropItemDataList
{
	public int ID;
	public int Par;	//確率

	public DropItemDataList(int ID,int Par){
		this.ID = ID;
		this.Par = Par;
	}

	public static int CompareIDAsc(DropItemDataList a, DropItemDataList b)
	{
		if (a == null)
		{
			if (b == null)
			{
				return 0;
			}
			else
			{
				// aがnullでbがnullではない場合、aの方が小さい
				return -1;
			}
		}
		else
		{
			if (b == null)
			{
				// aがnullでなくbがnullの場合、aの方が大きい
				return 1;
			}
			else
			{
				return a.ID.CompareTo(b.ID);
			}
		}
	}
	/// <summary>
	/// Mirrors CompareIDAsc: null entries sort last, and larger IDs come first because b's ID is
	/// compared against a's.
	/// </summary>
	public static int CompareIDDesc(DropItemDataList a, DropItemDataList b)
	{
		if (a == null)
		{
			if (b == null)
			{
				return 0;
			}
			else
			{
				return 1;
			}
		}
		else
		{
			if (b == null)
			{
				return -1;
			}
			else
			{
				return b.ID.CompareTo(a.ID);
			}
		}
	}
}
