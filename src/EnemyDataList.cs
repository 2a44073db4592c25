using UnityEngine;
using System;

/// <summary>
/// One weighted entry of a random pick: an enemy, trap or special-event ID and its weight.
/// </summary>
public class EnemyDataList
{
	public int ID;
	public int par;	//確率(重み)

	public EnemyDataList(int ID,int par){
		this.ID = ID;
		this.par = par;
	}
}
