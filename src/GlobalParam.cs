using UnityEngine;

/// <summary>
/// Values shared by every scene for the whole session. Nothing here is saved; the saved game lives
/// in PlayerPrefs and is read back through GetState.
/// </summary>
public class GlobalParam {

	/// <summary>
	/// ゲームの進行状態
	/// </summary>
	public enum STEP {
		NONE,
		TITLE,
		GAME,
		GAMEOVER,
		GAMECLEAR,
		GAMERESTART,
		CLEARMOVE,
	};

	//**************************** 共通 ****************************//
	/// <summary>
	/// 0 = Japanese, any other value = English.
	/// </summary>
	public static int langage = 0;
	public static STEP nowStep = STEP.NONE;
	public static STEP nextStep = STEP.NONE;
	/// <summary>
	/// テキスト送り可能フラグ(チュートリアル会話)
	/// </summary>
	public static bool clickFlg;
	/// <summary>
	/// 開いているウィンドウの数。0なら操作可能
	/// </summary>
	public static int WindowOpenCount;
	public static bool WindowOpenFlg;
	public static bool lvevelUpEffFlg;
	/// <summary>
	/// 所持金(PlayerPrefs "HaveGold")
	/// </summary>
	public static int haveGold;
	/// <summary>
	/// 一括売却の合計金額
	/// </summary>
	public static int allSellGold;

	//**************************** ストーリー ****************************//
	/// <summary>
	/// Row of EventData.eventCntorrolData played by the Event scene. 0 is the opening story, so it
	/// must start at 0; EventController sets -1 after an event.
	/// </summary>
	public static int storyMissonID = 0;

	//**************************** 編成 ****************************//
	public static int FrontMemberNum;
	public static int BackMemberNum;
	/// <summary>
	/// 編成中のユニットID(-1 = 空き)
	/// </summary>
	public static int[] tmpSetMember = new int[] { -1, -1, -1, -1, -1 };

	//**************************** ダンジョン ****************************//
	/// <summary>
	/// 特別ダンジョン(深淵への回廊)中か
	/// </summary>
	public static bool DansionSpecialFlg;
	/// <summary>
	/// 通常ダンジョンのミッションID (MissionData.MissionDatasの行)
	/// </summary>
	public static int MissionID;
	/// <summary>
	/// 特別ダンジョンのID(/3 = 階層, %3 = 階層内の位置)
	/// </summary>
	public static int SpecialDansionID;
	/// <summary>
	/// 残り距離
	/// </summary>
	public static int Distance;
	/// <summary>
	/// 特別ダンジョンで進んだ距離(m)
	/// </summary>
	public static int totalDistance;
	/// <summary>
	/// -1 none, 0 battle, 1 trap, 2 SP event, 3 chest, 4 devil hole, 10/11 tutorial talks.
	/// </summary>
	public static int eventID = -1;
	public static bool StartEventFlg;
	public static bool restartFlg;
	public static bool skipFlg;
	public static bool autoFlg;
	public static bool spEnemyFlg;
	public static bool holyEffFlg;
	/// <summary>
	/// 血の癒しの残り回数
	/// </summary>
	public static int bloodNum;
	public static int escapeSuccesNum;
	public static int comboAttackNum;

	//**************************** パーティー ****************************//
	/// <summary>
	/// [row, col]: rows 0-4 party slots, row 5 the enemy.
	/// cols: 0 unit/monster ID, 1 ATK, 2 second stat (INT), 3 now HP, 4 SRC, 5 skill ID, 6 state (0 alive, -1 dead,
	/// -2 empty), 7 attribute, 8 front/back, 9 rank, 10 plate position.
	/// </summary>
	public static int[,] BattleData = new int[6, 11];
	public static int[] maxHP = new int[6];
	public static int[] actionUnit = new int[6];
	public static int[] damageUnit = new int[6];
	public static int[] skillReCharge = new int[6];
	/// <summary>
	/// 状態変化 [row, 0 amount, 1 second value, 2 turns left]; rows like BattleData.
	/// </summary>
	public static int[,] upState = new int[6, 3];
	public static int[,] downState = new int[6, 3];
	public static int[,] defUpState = new int[6, 3];
	public static int[,] defDownState = new int[6, 3];
	public static int[,] otherState = new int[6, 3];
	/// <summary>
	/// [slot, 0 heal item kind, 1 amount]
	/// </summary>
	public static int[,] healStatsu = new int[6, 2];
	/// <summary>
	/// 特別ダンジョンでの現在HP(ユニットID 0-12で引く)
	/// </summary>
	public static int[] nowMemberHP = new int[13];
	public static int liveMember;
	public static int toratTec;
	public static int toratLevel;
	public static int goldPlus;

	//**************************** 獲得物 ****************************//
	public static int getGold;
	/// <summary>
	/// この探索で見つけたアイテムID。getItemCountが次の空き
	/// </summary>
	public static int[] getItemID = new int[50];
	public static int getItemCount;
	public static bool itemOverFlg;
	public static int getcommonItemNum;
	public static int getUncommonItemNum;
	public static int getRareItemNum;
	public static int getSRareItemNum;
	public static int getRegendItemNum;
}
