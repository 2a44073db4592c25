/*
 * Builds the enemy pool and enemy stats for a special dungeon and fills the shared
 * GlobalParam.BattleData table for the party. InstanceEnemyData draws eight weighted pool entries
 * and stores the floor step in floorCount. EnemyChoice rolls one ID by weight, and
 * SetSPDansionEnemyData turns that ID into row 5 of BattleData using baseParam and typeBairitu.
 * ShowPlayerPlate writes one row per party member plus party totals, while DevilHoolEnemyChoice
 * and EndEvent run a multi-call event on static counters. All state is static, so
 * InstanceEnemyData must run before EnemyChoice and SetSPDansionEnemyData.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Every member is static, so all callers share one pool, one cached controller and one set of
/// event counters.
/// </summary>
public class SPDansionReport : MonoBehaviour {

	/// <summary>
	/// Rebuilt by InstanceEnemyData; each entry's par is its share of maxEncountPar when
	/// EnemyChoice rolls.
	/// </summary>
	public static List<EnemyDataList> enemyDataList = new List<EnemyDataList>();
	public static List<LogDataList> logDataList = new List<LogDataList>();
	/// <summary>
	/// Found by name in InstanceEnemyData and ShowPlayerPlate; BuidlDevilHoolData,
	/// DevilHoolEnemyChoice and EndEvent use it without that lookup, so one of those two methods
	/// must run first.
	/// </summary>
	private static BattleControoler battleControoler = null;

	/// <summary>
	/// Sum of every pool weight, and the exclusive upper bound of the roll in EnemyChoice.
	/// </summary>
	private static int maxEncountPar;
	private static int enemyID;
	private static string monstarName;

	/// <summary>
	/// Fifteen rows of four multipliers, with the row picked by monster column 4 (so it must be 0
	/// to 14); column 0 scales BattleData[5,3], 1 attack, 2 BattleData[5,2], 3 defense.
	/// </summary>
	private static float[,]
	typeBairitu = new float[,]{
		{1, 1, 1, 1},
		{1, 1, 1, 1},
		{0.855f,1.025f,0.86f,1.15f},
		{1.15f,0.945f,1.175f,0.8f},
		{0.9f,1.005f,0.9f,1.2f},
		{1.25f,1.06f,0.7f,0.65f},
		{1,0.975f,0.87f,1.35f},
		{1.5f,1,0.85f,0.5f},
		{1.35f,1.1f,1.05f,1f},
		{2.35f,1.1f,1.05f,1f},
		{2.375f,1.015f,1.008f,1.3f},
		{2.8f,1.1f,0.98f,0.9f},
		{3.35f,1.05f,1.55f,0.95f},
		{3.75f,1.08f,1.05f,1.05f},
		{4,1.1455f,1.45f,1}
	};
	/// <summary>
	/// Picked by monster column 3, so that column must be 0 to 5; the value also scales the boss
	/// attack bonus.
	/// </summary>
	private static float[] AttackNumHoseiData = new float[]{1.1f,1.055f,0.85f,0.734f,0.625f,0.52f};

	/// <summary>
	/// Row is floorCount * 4 plus the monster's grade, so each floor step moves four rows; only
	/// columns 1 to 3 are read in this class.
	/// </summary>
	public static int[,] baseParam = new int[,]{
		{842,503,508,280},
		{879,531,537,285},
		{923,563,570,290},
		{972,600,607,295},//12
		{957,577,562,296},//13
		{1002,605,594,301},//14
		{1054,637,630,306},//15
		{1113,673,672,311},//16
		{1077,653,618,314},//17
		{1129,686,653,319},//18
		{1189,724,692,324},//19
		{1259,766,738,329},//20
		{1200,731,676,334},//21
		{1260,769,714,339},//22
		{1329,812,757,344},//23
		{1408,861,807,349},//24
		{1327,811,736,355},//25
		{1395,855,777,360},//26
		{1472,903,824,365},//27
		{1561,958,877,370},//28
		{1458,894,799,378},//29
		{1533,942,842,383},//30
		{1619,996,892,388},//31
		{1719,1057,950,393},//32
		{1593,978,863,402},//33
		{1676,1031,909,407},//34
		{1771,1091,963,412},//35
		{1880,1158,1024,417},//36
		{1732,1064,929,428},//37
		{1822,1122,979,433},//38
		{1926,1188,1036,438},//39
		{2045,1261,1101,443},//40
		{1875,1152,997,456},//41
		{1973,1216,1050,461},//42
		{2085,1287,1110,466},//43
		{2214,1366,1180,471},//44
		{2023,1243,1068,485},//45
		{2128,1311,1123,490},//46
		{2248,1388,1187,495},//47
		{2387,1474,1261,500},//48
		{2173,1335,1140,516},//49
		{2286,1408,1199,521},//50
		{2415,1491,1266,526},//51
		{2564,1583,1343,531},//52
		{2293,1411,1196,534},//53
		{2413,1490,1258,539},//54
		{2551,1577,1329,544},//55
		{2710,1676,1410,549},//56
		{2350,1455,1220,537},//57
		{2478,1538,1285,542},//58
		{2624,1632,1359,547},//59
		{2793,1737,1444,552},//60
		{2407,1499,1244,540},//61
		{2542,1587,1311,545},//62
		{2697,1686,1389,550},//63
		{2876,1798,1478,555},//64
		{2464,1542,1267,542},//65
		{2607,1636,1338,547},//66
		{2771,1740,1419,552},//67
		{2959,1858,1512,557},//68
		{2521,1586,1291,545},//69
		{2671,1684,1365,550},//70
		{2844,1795,1449,555},//71
		{3042,1919,1546,560},//72
		{2578,1630,1315,548},//73
		{2736,1733,1391,553},//74
		{2917,1849,1479,558},//75
		{3125,1979,1580,563},//76
		{2636,1674,1339,551},//77
		{2801,1782,1418,556},//78
		{2990,1903,1509,561},//79
		{3209,2040,1615,566},//80
		{2693,1717,1362,554},//81
		{2865,1830,1445,559},//82
		{3064,1958,1540,564},//83
		{3292,2101,1649,569},//84
		{2750,1761,1386,557},//85
		{2930,1879,1471,562},//86
		{3137,2012,1570,567},//87
		{3375,2161,1683,572},//88
		{2807,1805,1410,560},//89
		{2995,1928,1498,565},//90
		{3210,2066,1600,570},//91
		{3458,2222,1717,575},//92
		{2864,1848,1415,563},//93
		{3059,1977,1504,568},//94
		{3284,2121,1606,573},//95
		{3541,2283,1724,578},//96
		{2922,1892,1421,566},//97
		{3124,2025,1510,571},//98
		{3357,2175,1613,576},//99
		{3625,2344,1731,581},//100
		{2979,1936,1427,569},//101
		{3189,2074,1516,574},//102
		{3430,2229,1619,579},//103
		{3708,2404,1737,584},//104
		{3036,1980,1433,571},//105
		{3254,2123,1522,576},//106
		{3504,2284,1626,581},//107
		{3791,2465,1744,586},//108
		{3093,2024,1439,574},//109
		{3318,2172,1529,579},//110
		{3577,2338,1632,584},//111
		{3875,2526,1751,589},//112
		{3151,2067,1444,577},//113
		{3383,2220,1535,582},//114
		{3650,2393,1638,587},//115
		{3958,2587,1758,592},//116
		{3208,2111,1450,580},//117
		{3448,2269,1541,585},//118
		{3724,2447,1645,590},//119
		{4041,2647,1765,595},//120
		{3265,2155,1456,583},//121
		{3513,2318,1547,588},//122
		{3797,2502,1651,593},//123
		{4125,2708,1772,598},//124
		{3323,2199,1462,586},//125
		{3578,2367,1553,591},//126
		{3871,2556,1658,596},//127
		{4208,2769,1778,601},//128
		{3380,2243,1468,589},//129
		{3642,2416,1559,594},//130
		{3944,2610,1664,599},//131
		{4291,2830,1785,604},//132
		{3437,2286,1473,682},//133
		{3707,2465,1565,682},//134
		{4018,2665,1671,682},//135
		{4375,2890,1792,682},//136
		{3495,2330,1479,685},//137
		{3772,2513,1571,685},//138
		{4091,2719,1677,685},//139
		{4458,2951,1799,685},//140
		{3552,2374,1485,688},//141
		{3837,2562,1577,688},//142
		{4165,2774,1684,688},//143
		{4542,3012,1806,688},//144
		{3610,2418,1491,691},//145
		{3902,2611,1584,691},//146
		{4238,2828,1690,691},//147
		{4625,3073,1813,691},//148
		{3667,2462,1497,694},//149
		{3967,2660,1590,694},//150
		{4312,2883,1697,694},//151
		{4709,3134,1820,694},//152
		{3725,2506,1503,697},//153
		{4032,2709,1596,697},//154
		{4386,2937,1703,697},//155
		{4792,3194,1827,697},//156
		{3782,2550,1509,700},//157
		{4097,2758,1602,700},//158
		{4459,2992,1710,700},//159
		{4876,3255,1834,700},//160
		{3839,2594,1515,703},//161
		{4162,2807,1608,703},//162
		{4533,3046,1716,703},//163
		{4959,3316,1841,703},//164
		{3897,2637,1520,706},//165
		{4227,2856,1615,706},//166
		{4607,3101,1723,706},//167
		{5043,3377,1848,706},//168
		{3955,2681,1526,709},//169
		{4292,2904,1621,709},//170
		{4680,3155,1730,709},//171
		{5127,3438,1854,709},//172
		{4012,2725,1532,712},//173
		{4357,2953,1627,712},//174
		{4754,3210,1736,712},//175
		{5210,3499,1861,712},//176
		{4070,2769,1538,715},//177
		{4422,3002,1633,715},//178
		{4828,3265,1743,715},//179
		{5294,3560,1868,715},//180
		{4127,2789,1487,851},//181
		{4487,3028,1583,851},//182
		{4901,3295,1692,851},//183
		{5377,3597,1819,851},//184
		{4185,2833,1493,855},//185
		{4552,3076,1589,855},//186
		{4975,3350,1699,855},//187
		{5461,3658,1825,855},//188
		{4243,2877,1499,859},//189
		{4618,3125,1595,859},//190
		{5049,3404,1705,859},//191
		{5545,3718,1832,859},//192
		{4300,2921,1504,862},//193
		{4683,3174,1601,862},//194
		{5123,3459,1711,862},//195
		{5628,3779,1839,862},//196
		{4358,2965,1510,866},//197
		{4748,3223,1607,866},//198
		{5196,3513,1718,866},//199
		{5712,3840,1846,866},//200
		{4416,3009,1516,870},//201
		{4813,3272,1613,870},//202
		{5270,3568,1724,870},//203
		{5796,3901,1852,870},//204
		{4473,3053,1522,874},//205
		{4878,3321,1619,874},//206
		{5344,3622,1731,874},//207
		{5880,3962,1859,874}//208
	};

	public static int[,] DansionSpecialMissonData = new int[,]{
		//        0               1           2                3       4           5          6          7         8        9    10  11
		//0 モンスター;1 モンスターID;2 モンスター数;3 ボス種族;4 ドロップ金額;5 ブラックR;6 ゴールドR;7 スターR;8 レア;9 武器;10 ロッカー;11 門番
		{35,0,50,55,7000,1000,500,1000,-1,69,1,0},
		{35,1,300,55,7000,1000,1000,1500,-1,69,0,0},
		{30,2,750,55,7000,1000,1500,2000,1,69,1,0}
	};

	/// <summary>
	/// All seven IDs lie inside the 38 to 45 range used for the last draw in InstanceEnemyData.
	/// </summary>
	public static int[] BossEnemyID = new int[]{38,39,40,41,42,43,44};

	/// <summary>
	/// Copied from BattleData[5,3] after any boss bonus.
	/// </summary>
	public static int monstarMaxHP;
	public static int enemyCount;
	public static bool monsterRushFlg;
	/// <summary>
	/// Set to 2 to 5 when the event is armed; the count of rush steps before EndEvent.
	/// </summary>
	public static int randEnemyNum;
	private static bool stanbyFlg;
	/// <summary>
	/// Cleared by EndEvent; separate from GlobalParam.StartEventFlg, which DevilHoolEnemyChoice
	/// clears.
	/// </summary>
	public static bool startEventFlg;
	/// <summary>
	/// Set by InstanceEnemyData and read by SetSPDansionEnemyData to offset the baseParam row.
	/// </summary>
	private static int floorCount;

	/// <summary>
	/// Rebuilds the pool from scratch; earlier entries and the weight sum are discarded first, so
	/// repeat calls never stack.
	/// </summary>
	public static void InstanceEnemyData(){
		if(battleControoler == null){
			battleControoler = GameObject.Find("DansionController").GetComponent<BattleControoler>();
		}
		maxEncountPar = 0;
		enemyDataList.Clear();
		logDataList.Clear();
		// Every three consecutive dungeon IDs share a floor step: IDs 0 to 2 give 0, IDs 3 to 5
		// give 1.
		floorCount = GlobalParam.SpecialDansionID / 3;
		// The adjustment that follows makes floorsout equal SpecialDansionID % 3: ID 0 gives 1
		// then 0, ID 1 gives 2 then 1, ID 2 gives 0 then 2. The divisor 3 - floorsout is therefore
		// 1 to 3 and never zero.
		int floorsout = (GlobalParam.SpecialDansionID + 1) % 3;
		if(floorsout == 0){
			floorsout = 2;
		}else{
			floorsout--;
		}
		int enemyID;
		int grade;
		int par;
		// Three draws from IDs 0 to 14; Random.Range with int bounds excludes the maximum, and the
		// same ID can be drawn more than once, adding weight each time.
		for(int i = 0;i < 3;i++){
			enemyID = Random.Range(0,15);
			grade = MonsterData.MonstarDBData[enemyID,6];
			// The grade terms are multiplied as int before the float division, so large column-6
			// values can overflow and wrap before /100f. When floorsout is 0 the first product is
			// zero and the weight is just column 7.
			par = (int)((grade * grade * grade * floorsout * MonsterData.MonstarDBData[enemyID,7] * (grade * grade / (3 - floorsout) + MonsterData.MonstarDBData[enemyID,7]) / 100f) + MonsterData.MonstarDBData[enemyID,7]);
			enemyDataList.Add(new EnemyDataList(enemyID,par));
			maxEncountPar += par;
		}
		// Two draws from IDs 15 to 26.
		for(int i = 0;i < 2;i++){
			enemyID = Random.Range(15,27);
			grade = MonsterData.MonstarDBData[enemyID,6];
			par = (int)((grade * grade * grade * floorsout * MonsterData.MonstarDBData[enemyID,7] * (grade * grade / (3 - floorsout) + MonsterData.MonstarDBData[enemyID,7]) / 100f) + MonsterData.MonstarDBData[enemyID,7]);
			enemyDataList.Add(new EnemyDataList(enemyID,par));
			maxEncountPar += par;
		}
		// Two draws from IDs 27 to 37.
		for(int i = 0;i < 2;i++){
			enemyID = Random.Range(27,38);
			grade = MonsterData.MonstarDBData[enemyID,6];
			par = (int)((grade * grade * grade * floorsout * MonsterData.MonstarDBData[enemyID,7] * (grade * grade / (3 - floorsout) + MonsterData.MonstarDBData[enemyID,7]) / 100f) + MonsterData.MonstarDBData[enemyID,7]);
			enemyDataList.Add(new EnemyDataList(enemyID,par));
			maxEncountPar += par;
		}
		// One draw from IDs 38 to 45, making eight entries in all.
		enemyID = Random.Range(38,46);
		grade = MonsterData.MonstarDBData[enemyID,6];
		par = (int)((grade * grade * grade * floorsout * MonsterData.MonstarDBData[enemyID,7] * (grade * grade / (3 - floorsout) + MonsterData.MonstarDBData[enemyID,7]) / 100f) + MonsterData.MonstarDBData[enemyID,7]);
		enemyDataList.Add(new EnemyDataList(enemyID,par));
		maxEncountPar += par;
	}

	/// <summary>
	/// Writes the chosen enemy into BattleData row 5; it depends on floorCount from
	/// InstanceEnemyData and overwrites every stat that it computes.
	/// </summary>
	public static void SetSPDansionEnemyData(int enemyID,bool bossFlg){
		int baseIndex = (floorCount * 4) + MonsterData.MonstarDBData[enemyID,6];
		// Only the upper end is clamped, so high floors and grades reuse the last row.
		if(baseIndex > baseParam.GetLength(0) - 1){
			baseIndex = baseParam.GetLength(0) - 1;
		}
		float anagramFlr = 6;
		float attackNum = AttackNumHoseiData[MonsterData.MonstarDBData[enemyID,3]];
		// With dam at zero, the subtraction and dam * 2 below leave the values unchanged.
		float dam = 0;
		float _HP = baseParam[baseIndex,1];
		float _SAT = baseParam[baseIndex,2];
		float _DEF = baseParam[baseIndex,3];

		GlobalParam.BattleData[5,0] = enemyID;
		GlobalParam.BattleData[5,1] = (int)(_SAT * typeBairitu[MonsterData.MonstarDBData[enemyID,4],1] * attackNum - dam);
		GlobalParam.BattleData[5,2] = (int)(_HP * typeBairitu[MonsterData.MonstarDBData[enemyID,4],2] + dam * 2);
		// Equals the column 1 value times 3.6 times the type factor; example 503 with factor 1
		// gives 503 / 2 * 6 * 6 / 5 = 1810.8, stored as 1810.
		GlobalParam.BattleData[5,3] = (int)((_HP / 2f) * 6f * anagramFlr / 5f * typeBairitu[MonsterData.MonstarDBData[enemyID,4],0]);
		GlobalParam.BattleData[5,4] = (int)(_DEF * typeBairitu[MonsterData.MonstarDBData[enemyID,4],3]);
		GlobalParam.BattleData[5,6] = 0;
		GlobalParam.BattleData[5,7] = 0;
		GlobalParam.BattleData[5,8] = 0;
		GlobalParam.BattleData[5,9] = MonsterData.MonstarDBData[enemyID,2];
		GlobalParam.BattleData[5,10] = 6;

		// Integer range 0 to 1, so each of columns 11 and 1 is chosen half the time.
		int skillNo = Random.Range(0,2);
		if(skillNo == 0){
			GlobalParam.BattleData[5,5] = MonsterData.MonstarDBData[enemyID,11];
		}else{
			GlobalParam.BattleData[5,5] = MonsterData.MonstarDBData[enemyID,1];
		}

		// Example: an attack of 600 with attackNum 1.1 gains 600 * 15 / 100 * 1.1 = 99 and becomes
		// 699; the other three values get fixed 15, 30 and 5 percent raises.
		if(bossFlg){
			GlobalParam.BattleData[5, 1] = (int)(GlobalParam.BattleData[5, 1] + (GlobalParam.BattleData[5, 1] * 15f / 100f * attackNum));
			GlobalParam.BattleData[5, 2] = (int)(GlobalParam.BattleData[5, 2] + (GlobalParam.BattleData[5, 2] * 15f / 100f));
			GlobalParam.BattleData[5, 3] = (int)(GlobalParam.BattleData[5, 3] + (GlobalParam.BattleData[5, 3] * 30f / 100f));
			GlobalParam.BattleData[5, 4] = (int)(GlobalParam.BattleData[5, 4] + (GlobalParam.BattleData[5, 4] * 5f / 100f));
		}
		monstarMaxHP = GlobalParam.BattleData[5,3];
	}

	/// <summary>
	/// Roulette pick: walks the running sum of weights and returns the first entry whose total
	/// passes the roll. With weights 5, 3, 2 and a roll of 6, the totals are 5 then 8, so the
	/// second ID wins. Entries with weight 0 are never picked.
	/// </summary>
	public static int EnemyChoice(){
		int choiceID = -1;
		int nowPar = 0;
		int rand = Random.Range(0, maxEncountPar);
		for(int i = 0;i < enemyDataList.Count;i++){
			nowPar += enemyDataList[i].par;
			if(nowPar > rand){
				choiceID = enemyDataList[i].ID;
				break;
			}
		}
		// Stays -1 when the pool is empty or no running total exceeds the roll.
		return choiceID;
	}

	/// <summary>
	/// Zeroes the party totals, hides all three front and back plates, fills one BattleData row per
	/// member slot and then resets the controller's unit counts before calling InstanceWindow.
	/// </summary>
	public static void ShowPlayerPlate(){
		GlobalParam.toratTec = 0;
		GlobalParam.toratLevel = 0;
		GlobalParam.liveMember = 0;
		int[] playerData = new int[5];
		int[] indexData = new int[5];
		if(battleControoler == null){
			battleControoler = GameObject.Find("DansionController").GetComponent<BattleControoler>();
		}
		playerData = GetState.GetMissionMember();
		for(int i = 0;i < 3;i ++){
			battleControoler.frontPlayerPlate[i].SetActive(false);
			battleControoler.backPlayerPlate[i].SetActive(false);
		}
		for(int i = 0;i < playerData.GetLength(0);i ++){
			int _unitID = playerData[i];
			// A slot of -1 is empty and gets only column 6 = -2; the other columns of that row
			// keep whatever they held before.
			if(playerData[i]!=-1){
				indexData[i] = GetState.CheckUnitIDIndex(playerData[i]);
				GlobalParam.toratTec = GlobalParam.toratTec + GetState.unitDataList[indexData[i]].SRC;
			
				int[] unitStatsu = GetState.GetUnitStatsu(_unitID);
				GlobalParam.BattleData[i, 0] = _unitID;
				GlobalParam.BattleData[i, 1] = unitStatsu[0]; //基本攻撃力
				GlobalParam.BattleData[i, 2] = unitStatsu[1]; //HP
				GlobalParam.BattleData[i, 3] = GlobalParam.nowMemberHP[_unitID]; //現在HP
				GlobalParam.BattleData[i, 4] = unitStatsu[3]; //基本防御力
				GlobalParam.BattleData[i, 5] = unitStatsu[6]; //タイプ
				// A member at zero HP or less is marked -1 in column 6 and left out of liveMember,
				// but its level still adds to toratLevel.
				if(GlobalParam.nowMemberHP[_unitID] <= 0){
					GlobalParam.BattleData[i, 6] = -1;
				}else{
					GlobalParam.BattleData[i, 6] = unitStatsu[5]; //ジョブタイプ
					GlobalParam.liveMember ++;
				}
				GlobalParam.BattleData[i, 7] = unitStatsu[7]; //幸運
				GlobalParam.BattleData[i, 8] = unitStatsu[8]; //兄弟
				GlobalParam.BattleData[i, 9] = unitStatsu[9]; //マスターレベル
				GlobalParam.maxHP[i] = unitStatsu[2]; //最大HP
				GlobalParam.toratLevel = GlobalParam.toratLevel + unitStatsu[4];
				// PlayerPrefs.GetInt gives 0 when the key is missing, so a member without a saved
				// entry reads item 0.
				int healItemID = PlayerPrefs.GetInt("UnitItem2_" + _unitID.ToString());
				// Only items whose column 0 is 7 or more fill healStatsu; every other case zeroes
				// both fields so no earlier value carries over.
				if(healItemID != - 1 && ItemData.ItemDatas[healItemID,0] >= 7){
					GlobalParam.healStatsu[i,0] = ItemData.ItemDatas[healItemID,0];
					GlobalParam.healStatsu[i,1] = ItemData.ItemDatas[healItemID,1];
				}else{
					GlobalParam.healStatsu[i,0] = 0;
					GlobalParam.healStatsu[i,1] = 0;
				}
			}else{
				GlobalParam.BattleData[i, 6] = -2;
			}
		}
		battleControoler.frontUnitCount = 0;
		battleControoler.backUnitCount = 0;
		battleControoler.InstanceWindow();
	}

	/// <summary>
	/// Plays the controller effects, then returns the log line in Japanese when langage is 0 and in
	/// English for any other value.
	/// </summary>
	public static string BuidlDevilHoolData(){
		battleControoler.ShowDevilHool();
		battleControoler.MustMove(12f,1f);
		string logText = string.Empty;
		if(GlobalParam.langage == 0){
			logText = "深淵の闇が現れた！";
		}else{
			logText = "A vortex of darkness appeared!";
		}
		return logText;		
	}

	/// <summary>
	/// Called repeatedly: the first call arms the event and rolls randEnemyNum, and each later call
	/// starts one rush until enemyCount reaches that number. With randEnemyNum 3, calls two to four
	/// raise enemyCount to 1, 2 and 3, and the fifth call ends the event. battleJugeFlg is cleared
	/// on every call.
	/// </summary>
	public static void DevilHoolEnemyChoice(){
		battleControoler.battleJugeFlg = false;
		if(stanbyFlg){
			if(enemyCount >= randEnemyNum){
				EndEvent();
			}else{
				monsterRushFlg = true;
				GlobalParam.StartEventFlg = false;
				GlobalParam.eventID = 0;
				enemyCount ++;		
			}
		}else{
			stanbyFlg = true;
			randEnemyNum = Random.Range(2,6);
		}
	}

	/// <summary>
	/// Clears the counters and the armed flag so the next DevilHoolEnemyChoice call arms a fresh
	/// event; monsterRushFlg is left as it is.
	/// </summary>
	private static void EndEvent(){
		enemyCount = 0;
		startEventFlg = false;
		stanbyFlg = false;
		battleControoler.TrapBreak(2);
	}

}
