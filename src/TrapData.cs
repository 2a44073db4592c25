using UnityEngine;

public class TrapData : MonoBehaviour {
	/// <summary>
	/// One row per trap, columns as listed at the end. TrapNameJP and TrapNameEn hold eight names
	/// for nine rows, so the last row has no name entry.
	/// </summary>
	public static int[,] TrapDatas = new int[,]{
		{ 0, 60, 0, 100, 0 ,0 , 1},//ギロチン
		{ 0, 25, 1, 100, 0 , 4, 1},//爆炎
		{ 0, 30, 0, 100, 0, 3, 3},//仕掛け矢
		{ 1, 25, 0, 100, 0 , 7, 3},//強酸
		{ 1, 15, 1, 100, 0 , 7, 1},//衰弱の霧
		{ 2, 30, 1, 100, 0 , 9, 1},//腐食液
		{ 3, 15,1, 100,0,10, 1},//弱体化の呪い
		{4, 0 ,0,75,0,11,1},//金食い虫
		{5, 0 , 1, 100, 0, 11, 1},//大食い虫
	};		//レベル 状態異常の種類　状態異常の攻撃力or回復率 状態異常の確率 発動回数　必要スキルID　関わるスキルLv

	public static string[] TrapNameJP = new string[] { "ギロチン", "爆炎", "仕掛け矢", "強酸", "衰弱の霧", "腐食液", "弱体化の呪い","金食い虫" };
	public static string[] TrapNameEn = new string[] { "Guillotine", "Explosion", "Gimmick arrows", "Strong acid", "Debilitating fog", "Corrosive liquid", "Weakening curse", "Money pit" };
}
