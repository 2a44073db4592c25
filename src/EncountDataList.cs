using UnityEngine;
using System;

/// <summary>
/// One entry of BattleControoler.eventEncountDataList: an event type and its weight in the
/// encounter roll.
/// </summary>
public class EncountDataList
{
	public int EventType;	//0 バトル 1 トラップ 2 SPイベント 3 宝箱 4 悪魔の孔
	public int EventPar;	//確率(重み)

	public EncountDataList(int EventType,int EventPar){
		this.EventType = EventType;
		this.EventPar = EventPar;
	}
}
