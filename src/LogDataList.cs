using UnityEngine;
using System;

/// <summary>
/// One party member taking part in an event log, in the order they act.
/// </summary>
public class LogDataList
{
	public int UnitID;		//ユニットID
	public int Tec;			//探索力(BattleDataの列4)
	public int DataIndex;	//BattleDataの行
	public int ActionNum;	//行動回数

	public LogDataList(int UnitID,int Tec,int DataIndex,int ActionNum){
		this.UnitID = UnitID;
		this.Tec = Tec;
		this.DataIndex = DataIndex;
		this.ActionNum = ActionNum;
	}
}
