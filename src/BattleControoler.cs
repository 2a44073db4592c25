/*
 * Runs a dungeon run in a Unity scene. Each frame it moves the camera forward. Once per wait
 * interval it spends one step of GlobalParam.Distance and rolls a rising encounter chance, and
 * when the distance runs out it starts the boss or ends the run. Start reads saved flags, then
 * InstanceEncountData fills the shared GlobalParam battle tables and the weighted event list, and
 * only then does InstanceWindow place unit plates from those tables. An event runs through DoEvent
 * in two passes keyed on GlobalParam.StartEventFlg, while public entry points such as MustMoveEnd,
 * DeadEnemy, TrapBreak and TorejarOpen chain timed Invoke steps that end in EndEvent, which
 * normally clears the event so movement resumes. The instanceObj field holds the latest chest,
 * trap or SP event object for the later calls that animate or destroy it.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;

/// <summary>
/// ミッション遷移.
/// </summary>
public class BattleControoler : MonoBehaviour {

	/* パブリック変数 */
	public bool bossFlg;//ボスフラグ
	/// <summary>
	/// While true, Update shows the pointer and advances talk text on each tap instead of resetting
	/// the step timer; DoEvent sets it for the first tutorial battle and DeadEnemy for the devil
	/// king talk.
	/// </summary>
	public bool talkFlg;//会話フラグ
	public UILabel messageText;//メッセージテキスト
	/// <summary>
	/// Seconds accumulated toward waitTime; Update runs one step when it passes waitTime, then
	/// resets it to 0, so steps come once per interval.
	/// </summary>
	public float waitAddTime = 0;
	/// <summary>
	/// Weighted event table, one entry per event type (0 battle, 1 trap, 2 SP event, 3 treasure, 4
	/// devil hole in special dungeons only), rebuilt by InstanceEncountData and sampled by
	/// EventCheck.
	/// </summary>
	public List<EncountDataList> eventEncountDataList = new List<EncountDataList>();
	/// <summary>
	/// Encounter chance out of 10000, raised on every step by Update and reset to 0 when an event
	/// fires.
	/// </summary>
	private int encountPar = 0;//エンカウント確率.
	private int currentFloor = 0;//現在の階層数
	/// <summary>
	/// Sum of all weights in eventEncountDataList; EventCheck draws a value below it.
	/// </summary>
	public int MaxEncountPar;
	public bool devilKingFlg = false;

	public GameObject mainCamera;//回すカメラ.
	/// <summary>
	/// Movement factor DansionMove uses while skip mode is on: 2 when the saved PlaySpeedType is 1,
	/// otherwise 1.65.
	/// </summary>
	private float playSpeed = 0f;
	
	public  SettingManerger setting;
	
	public GameObject[] frontPlayerPlate;//プレイヤキャラプレートライン
	public GameObject[] backPlayerPlate;//プレイヤキャラプレートライン
	public int frontUnitCount;
	public int backUnitCount;
	/// <summary>
	/// Static, so one count is shared by every instance and kept across scene loads in the same
	/// process; the longer no event has fired, the faster the encounter chance grows.
	/// </summary>
	static int encountCount = 0;//連続エンカウント防止カウント
	
	public bool endMoveFlg = false;//カメラが止まったフラグ.
	 
	public GameObject tyutorealSprite;//チュートリアル女神画像
	public GameObject pointer;
	
	//悪魔大王関連
	public bool devilBattlEndFlg = false;//悪魔大王戦終了しているか.
	/// <summary>
	/// Set once the report components have built their data, so EventCheck and BossEncount build it
	/// only the first time.
	/// </summary>
	bool ReportInstanceFlg = false;//レポートクラスからの要素取得フラグ
	
	/// <summary>
	/// Replaced by GetState.GetMissionMember in InstanceEncountData; a -1 entry is an empty party
	/// slot.
	/// </summary>
	private int[] unitID = new int[5];//ユニットID.
	/// <summary>
	/// Position of each member in GetState.unitDataList, filled only for non-empty slots.
	/// </summary>
	private int[] unitIndex = new int[5];
	/// <summary>
	/// Seconds between steps in Update.
	/// </summary>
	private float waitTime = 1f;//休憩時間.
	public bool battleJugeFlg = false;//戦闘判定.
	/// <summary>
	/// Highest special dungeon ID whose clear GameEnd records; reaching it also has its own ending
	/// branch there.
	/// </summary>
	private int maxSPDansionMissionID = 32;//最大ダンジョンミッションID
	public StateController stateControoler;
	/// <summary>
	/// Set by AddGoldText to the unit whose gold skill roll GoldFindSkill then reports.
	/// </summary>
	private int goldFindSkillUserIndex;//ゴールド増加使用するスキルユーザーIDX
	
	//ゴールド、トラップオブジェクト	
	private GameObject instanceObj;//インスタンスオブジェクト	
	
	public GameObject[] torejarBox;//トレジャーボックス	
	public GameObject[] trapEffect;//トラップを破ったときのエフェクト	
	public GameObject goldObj;//ゴールドオブジェクト	
	public GameObject[] trapObj;//トラップオブジェクト	
	public GameObject[] spEventObj;//SPイベントオブジェクト	
	/// <summary>
	/// The devil hole keeps its own instance field, so TrapBreak case 2 can destroy it while
	/// instanceObj holds another object.
	/// </summary>
	public GameObject devilHoolObj;
	private GameObject instanceDevilHoolObj;
	public GameObject trapStartEff;//トラップスタートエフェクト
	
	/// <summary>
	/// Last killed enemy, used by TorejarAppear for the name and chest rarity.
	/// </summary>
	private int deadEnemyID = 0;//死んだ敵を登録しておくためのID.
	/// <summary>
	/// -1 means no drop; AddGoldText and GoldFindSkill end the event without a chest in that case.
	/// </summary>
	public int dropID = 0;//ドロップ品ID
	public GameObject unitDetealWindow;			
	/// <summary>
	/// Text prepared by DoEvent and shown later by ShowMessege, mostly from MustMoveEnd once the
	/// camera move ends.
	/// </summary>
	public string paramShowMessegeText;		
	/// <summary>
	/// Makes Update call BossEncount instead of GameEnd when Distance reaches 0.
	/// </summary>
	public bool BossAppearFlg = false;		
	/// <summary>
	/// Gold from the last kill, set by DeadEnemy and read afterward by AddGoldText and
	/// GoldFindSkill, so DeadEnemy must run before them.
	/// </summary>
	private int goldNum = 0;	
	public DansionVewer dansionViwer;		
	public UILabel bloodNumLavel;		
	/// <summary>
	/// Default only; InstanceEncountData replaces it from UnitData.BloodRecoverPoint.
	/// </summary>
	private int bloodHealPoint = 50;		
	/// <summary>
	/// Unit index held between InvokeCallBloodRecover and the delayed CallBloodRecover.
	/// </summary>
	private int tempBloodRecoverDataIndex = 0;		
	public SoundController soundControoler;		
	public GameObject skipButton;	
	public UILabel autoButtonLabel;
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start () {

		//各種フラグの初期化
		if(PlayerPrefs.GetInt("fastBattleFlg") == 1){GlobalParam.skipFlg = true;}
		// These flags are only switched on here, never off, so a GlobalParam value that is already
		// true stays true even when the saved setting is 0.
		if(PlayerPrefs.GetInt("autoJugeFlg") == 1){GlobalParam.autoFlg = true;}
		
		// Must run before InstanceWindow, which reads the empty-slot marker (column 6 = -2) and
		// the lane in column 8 written here.
		InstanceEncountData();//イベント情報生成
		InstanceWindow();//ウィンドウ生成
		
		// Uses the same two sprite names as SkipButton, so the icon starts out matching the skip
		// flag.
		if(GlobalParam.skipFlg){ skipButton.GetComponentInChildren<UIButton>().normalSprite = "Icon_BW_0021";}
		else{skipButton.GetComponentInChildren<UIButton>().normalSprite = "Icon_BW_0014";}
				
		// langage 0 selects Japanese text, any other value English, as everywhere in this class.
		if(GlobalParam.autoFlg)
		{
			if(GlobalParam.langage == 0)
			{
				autoButtonLabel.text = "自動\n判断";
			}
			else
			{
				autoButtonLabel.text = "Full\nAuto";
			}
		}
		else
		{
			if(GlobalParam.langage == 0)
			{
				autoButtonLabel.text = "手動\n判断";
			}
			else
			{
				autoButtonLabel.text = "Semi\nAuto";
			}
		}

		// Read once here; SkipButton reads the same setting again to choose Time.timeScale.
		if(PlayerPrefs.GetInt("PlaySpeedType") == 1){playSpeed = 2f;}//通常は1.65	
		else{playSpeed = 1.65f;}
		
		//現在のフロア数を算出
		currentFloor = PlayerPrefs.GetInt("ClearSPDansion") / 3;
		
		//ゴールドブーストの処理
		if(PlayerPrefs.GetInt("GoldBust") == 1)
		{
			//時間のオーバーチェック(10分)
			string timeTxt = PlayerPrefs.GetString("GoldBustTime");
			// The start time is stored as DateTime ticks in text form; a non-numeric string makes
			// Convert.ToInt64 throw.
			long startTime = Convert.ToInt64(timeTxt);
		    // Ticks are 100 ns, so ticks / TicksPerSecond / 60 gives whole minutes: 7,200,000,000
		    // ticks is 720 s, i.e. 12 minutes, which expires the boost.
		    long passedMinutes = (DateTime.Now.Ticks - startTime) / TimeSpan.TicksPerSecond / 60 ;
			// Within this class the boost flag is only expired here, so during one scene DeadEnemy
			// keeps tripling gold even after ten minutes have passed.
			if(passedMinutes >= 10)
			{
				PlayerPrefs.SetInt("GoldBust",0);
			}
		}
	}
	
	/// <summary>
	/// Instances the encount data.
	/// </summary>
	public void InstanceEncountData()
	{
		//イベント用リストインスタンス
		eventEncountDataList.Clear();
		
		//トレジャー用データベースを作る.
		GetDoropItem.GetDropItemList();

		// Row is the saved BloodRecoverLevel. The block after this runs only when
		// GlobalParam.restartFlg is false; on a restart the battle tables and blood count from the
		// earlier setup are kept.
		bloodHealPoint = UnitData.BloodRecoverPoint[PlayerPrefs.GetInt("BloodRecoverLevel"),1];//ブラッドの回復量
		
		//リスタートしていないか
		if(!GlobalParam.restartFlg)
		{
			//伝授の経験値
			GlobalParam.toratTec = 0;
			
			//レベルの経験値の総合値
			GlobalParam.toratLevel = 0;			
			
			//生存ユニット数
			GlobalParam.liveMember = 0;
			
			//ゴールドボーナスレアパーセント
			GlobalParam.goldPlus = 0;
			
			//ユニットIDを取得
			unitID = GetState.GetMissionMember();
				
			//通常時
			{
				//ブラッドの量
				GlobalParam.bloodNum = PlayerPrefs.GetInt("BloodHaveMaxNum");
				
				//特別ダンジョンBloodHaveNumによる制限
				if(GlobalParam.DansionSpecialFlg && GlobalParam.SpecialDansionID > 33)
				{
					// Special dungeons above ID 33 start with fewer blood: ID 34 gives 35/3 = 11,
					// so 2 + 11 - 11 = 2 fewer; ID 40 gives 41/3 = 13, so 4 fewer.
					int tempInt = (2 + (GlobalParam.SpecialDansionID + 1) / 3) - 11;
					GlobalParam.bloodNum -= tempInt;
				}
			}
		
			//データ取得
			for(int i = 0; i < unitID.GetLength(0); i++)
			{
				// Walks every slot GetGetMissionMember returned; unitIndex, the BattleData rows,
				// maxHP and healStatsu must have at least that many rows.
				int tempId = unitID[i];
				
				if(unitID[i] != -1)
				{
					//ユニットのレア度思考の伝授経験値加算
					unitIndex[i] = GetState.CheckUnitIDIndex(unitID[i]);
					// The SRC of every member is summed into toratTec.
					GlobalParam.toratTec += GetState.unitDataList[unitIndex[i]].SRC;
					
					//バトルデータにユニットのステータスを代入
					int[] ustateData = GetState.GetUnitStatsu(tempId);
					
					// Stats are not copied by position: stat 6 goes to column 5 and stat 5 to
					// column 6, while stat 4 feeds the level total instead of a column. Column 6
					// is the state that later code reads as 0 for a living unit.
					GlobalParam.BattleData[i,0] = tempId;//ユニットのID
					GlobalParam.BattleData[i,1] = ustateData[0];//攻撃力
					GlobalParam.BattleData[i,2] = ustateData[1];
					GlobalParam.BattleData[i,3] = ustateData[2];//HP
					GlobalParam.BattleData[i,4] = ustateData[3];//速度
					GlobalParam.BattleData[i,5] = ustateData[6];//スキルID

					GlobalParam.BattleData[i,6] = ustateData[5];//状態異常
					GlobalParam.BattleData[i,7] = ustateData[7];//属性
					GlobalParam.BattleData[i,8] = ustateData[8];//通路にいるか
					GlobalParam.BattleData[i,9] = ustateData[9];//ランク
					
					//最大HPの更新
					GlobalParam.maxHP[i] = ustateData[2];//HP
					
					//ユニットレベルの経験値
					GlobalParam.toratLevel += ustateData[4];

					//生存ユニット数
					GlobalParam.liveMember ++;
					
					//ゴールドボーナス
					int tempItemID = PlayerPrefs.GetInt("UnitItem2_" + tempId);
					//Gold
					if(tempItemID != -1 && ItemData.ItemDatas[tempItemID,0] == 4)
					{
						// Each member with a gold item adds one point; DeadEnemy adds 10% gold per
						// point.
						GlobalParam.goldPlus ++;
					}
					//HPドレイン
					else if(tempItemID != -1 && ItemData.ItemDatas[tempItemID,0] == 5)
					{
						// Type 5 is stored without an amount; HPRecover(2) turns it into two extra
						// blood.
						GlobalParam.healStatsu[i,0] = ItemData.ItemDatas[tempItemID,0];//アイテムの種類
					}
					//HP回復バフ系統
					else if(tempItemID != -1 && ItemData.ItemDatas[tempItemID,0] >= 7)
					{
						// Types 7, 8 and 9 drive HPRecover: 7 heals on each step, 8 after a
						// battle, 9 heals every living unit; column 1 is the heal amount.
						GlobalParam.healStatsu[i,0] = ItemData.ItemDatas[tempItemID,0];//アイテムの種類
						GlobalParam.healStatsu[i,1] = ItemData.ItemDatas[tempItemID,1];//回復量
					}
					else
					{
						// Any other item, or none, clears both columns so a previous run's item
						// has no effect.
						GlobalParam.healStatsu[i,0] = 0;//アイテムの種類
						GlobalParam.healStatsu[i,1] = 0;//回復量
					}
				}
				else
				{
					// -2 marks an empty slot: InstanceWindow skips it, and HPRecover and
					// AddGoldText, which need 0, skip it too.
					GlobalParam.BattleData[i,6] = -2;
				}
			}
			
			//所持キャラの最大HPを取得
			if(GlobalParam.DansionSpecialFlg == true)
			{
				// Records the full HP of every owned unit, indexed by unit ID rather than party
				// slot.
				for(int i = 0; i < UnitData.UnitDatas.GetLength(0);i++)
				{
					if(PlayerPrefs.HasKey("Unit" + i))
					{
						int[] ustateData = GetState.GetUnitStatsu(i);
						GlobalParam.nowMemberHP[i] = ustateData[2];//HP
					}
				}
			}
		}
		
		//ブラッド回復の個数を再設定
		bloodNumLavel.text = "x" + GlobalParam.bloodNum.ToString();
		
		// This block runs even on a restart, so special dungeons always recompute goldPlus and the
		// heal items from the current equipment.
		if(GlobalParam.DansionSpecialFlg == true)
		{
			
			//ゴールドボーナス
			GlobalParam.goldPlus = 0;
			
			//ユニットIDを取得
			unitID = GetState.GetMissionMember();
			
			//データ取得
			for(int i = 0; i < unitID.GetLength(0); i++)
			{
				int tempId = unitID[i];
				
				//ゴールドボーナス
				int tempItemID = PlayerPrefs.GetInt("UnitItem2_" + tempId);
				
				if(tempItemID != -1 && ItemData.ItemDatas[tempItemID,0] == 4)
				{
					GlobalParam.goldPlus ++;
					// Unlike the normal setup, a gold item here also clears the slot's heal item.
					GlobalParam.healStatsu[i,0] = 0;//アイテムの種類
					GlobalParam.healStatsu[i,1] = 0;//回復量
				}
				//HPドレイン
				else if(tempItemID != -1 && ItemData.ItemDatas[tempItemID,0] == 5)
				{
					GlobalParam.healStatsu[i,0] = ItemData.ItemDatas[tempItemID,0];//アイテムの種類
				}
				//HP回復バフ系統
				else if(tempItemID != -1 && ItemData.ItemDatas[tempItemID,0] >= 7)
				{
					GlobalParam.healStatsu[i,0] = ItemData.ItemDatas[tempItemID,0];//アイテムの種類
					GlobalParam.healStatsu[i,1] = ItemData.ItemDatas[tempItemID,1];//回復量
				}
				else
				{
					GlobalParam.healStatsu[i,0] = 0;//アイテムの種類
					GlobalParam.healStatsu[i,1] = 0;//回復量
				}
			}
			
			//ミッションエンカウントポイントリストに格納.
			int specialDansionIndex = (GlobalParam.SpecialDansionID + 1) % 3;
			// Turns (ID + 1) % 3 into ID % 3: ID 0 gives 1 then 0, ID 1 gives 2 then 1, ID 2 gives
			// 0 then 2, so the three rows of the table repeat every three IDs.
			if(specialDansionIndex == 0){specialDansionIndex = 2;}
			else{specialDansionIndex --;}
			// Special dungeons add a fifth entry, the devil hole weight from column 2, so
			// EventCheck can also return type 4 here.
			eventEncountDataList.Add(new EncountDataList(0,SPDansionReport.DansionSpecialMissonData[specialDansionIndex,4]));//バトル
			eventEncountDataList.Add(new EncountDataList(1,SPDansionReport.DansionSpecialMissonData[specialDansionIndex,5]));//トラップ
			eventEncountDataList.Add(new EncountDataList(2,SPDansionReport.DansionSpecialMissonData[specialDansionIndex,6]));//SPイベント
			eventEncountDataList.Add(new EncountDataList(3,SPDansionReport.DansionSpecialMissonData[specialDansionIndex,7]));//トレジャーボックス
			eventEncountDataList.Add(new EncountDataList(4,SPDansionReport.DansionSpecialMissonData[specialDansionIndex,2]));//悪魔の孔
					
			// "=+" is plain assignment of a unary-plus sum, so the total replaces MaxEncountPar;
			// weights 40, 20, 10, 20 and 10 give 100.
			MaxEncountPar =+SPDansionReport.DansionSpecialMissonData[specialDansionIndex,4] 
				+ SPDansionReport.DansionSpecialMissonData[specialDansionIndex,5] 
					+ SPDansionReport.DansionSpecialMissonData[specialDansionIndex,6] 
					+ SPDansionReport.DansionSpecialMissonData[specialDansionIndex,7]
				     + SPDansionReport.DansionSpecialMissonData[specialDansionIndex,2];

			//ミッションボスが出現するか.
			if(SPDansionReport.DansionSpecialMissonData[specialDansionIndex,8] != -1)	
			{
				//ボスが出現可能なのか.
				if(PlayerPrefs.GetInt("ClearSPDansion") < GlobalParam.SpecialDansionID)
				{
					// A boss appears only while this dungeon ID is above the saved clear record,
					// which GameEnd raises after the run.
					bossFlg = true;
					BossAppearFlg = true;
				}
			}
		}
		//通常ダンジョン時の処理
		else
		{
			//ミッションエンカウントポイントリストに格納.
			eventEncountDataList.Add(new EncountDataList(0,MissionData.MissionDatas[GlobalParam.MissionID,4]));//バトル
			// Normal missions have four entries, so type 4 is never drawn.
			eventEncountDataList.Add(new EncountDataList(1,MissionData.MissionDatas[GlobalParam.MissionID,5]));//トラップ
			eventEncountDataList.Add(new EncountDataList(2,MissionData.MissionDatas[GlobalParam.MissionID,6]));//SPイベント
			eventEncountDataList.Add(new EncountDataList(3,MissionData.MissionDatas[GlobalParam.MissionID,7]));//トレジャーボックス
					
			// Same assignment as above: e.g. weights 50, 20, 10 and 20 give 100.
			MaxEncountPar =+MissionData.MissionDatas[GlobalParam.MissionID,4] 
				+ MissionData.MissionDatas[GlobalParam.MissionID,5] 
					+ MissionData.MissionDatas[GlobalParam.MissionID,6] 
					+ MissionData.MissionDatas[GlobalParam.MissionID,7];//合算

			//ミッションボスが出現するか.
			if(MissionData.MissionDatas[GlobalParam.MissionID,8] != -1)	
			{
				//ボスが出現可能なのか.
				if(PlayerPrefs.GetInt("ClearDansion") < GlobalParam.MissionID)
				{
					// Same rule as special dungeons, against the ClearDansion record.
					bossFlg = true;
					BossAppearFlg = true;
				}
			}
		}
		//敵スキルデータのインスタンス
		setting.skillMaster.InstanceData();
	}
	
	/// <summary>
	/// Instances the window.
	/// </summary>
	public void InstanceWindow()
	{
		//バトルデータの長さでループ.
		for(int i = 0; i < GlobalParam.BattleData.GetLength(0); i++)
		{
			// Row 5 is the enemy slot and -2 rows are empty, so only party members get plates.
			if(GlobalParam.BattleData[i,6] != -2 && i != 5)
			{
				//前衛がいっぱいかどうか
				if(frontUnitCount > 2)
				{
					// Each lane has three plates: with three units already in front the member is
					// moved to the back, and with the back full it is moved to the front, which
					// overwrites the lane in column 8.
					GlobalParam.BattleData[i,8] = 1;
				}
				else if(backUnitCount > 2)
				{
					GlobalParam.BattleData[i,8] = 0;
				}
				
				//前衛にいるか後衛かで分ける.
				if(GlobalParam.BattleData[i,8] == 0)
				{
					frontPlayerPlate[frontUnitCount].SetActive(true);
					frontPlayerPlate[frontUnitCount].SendMessage("InstancePlate",i);
					// Column 10 keeps the plate slot, 0 to 2 in front and 3 to 5 in the back; four
					// front units get 0, 1, 2 and then 3 once the fourth is pushed back.
					GlobalParam.BattleData[i,10] = frontUnitCount;
					frontUnitCount++;
				}
				else
				{
					backPlayerPlate[backUnitCount].SetActive(true);
					backPlayerPlate[backUnitCount].SendMessage("InstancePlate",i);
					GlobalParam.BattleData[i,10] = backUnitCount + 3;
					backUnitCount++;
				}
			}
		}
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () {
		
		//ゲーム時にのみ処理をする
		if(GlobalParam.nowStep == GlobalParam.STEP.GAME)
		{
			// Time.deltaTime is scaled time, so the timeScale set by SkipButton also speeds up the
			// step rate.
			waitAddTime += Time.deltaTime;
			
			//フィールドを移動していない時にカメラを動かす.
			if(GlobalParam.eventID == -1 && !GlobalParam.StartEventFlg)
			{
		    	// The camera moves every frame while no event is set; DansionMove adds a fixed
		    	// amount per call.
		    	DansionMove();
			}
		
			//待機時間が経てば処理開始
			if(waitAddTime > waitTime)
			{
				//特殊イベントが進行中でなかったら
				if(GlobalParam.eventID == -1)
				{
					if(!GlobalParam.StartEventFlg)
					{
						// Distance is the number of steps left; at 0 the boss starts or the run
						// ends.
						if(GlobalParam.Distance <= 0)
						{
							//ボスフラグが立ち、ボスのミッションを進行していない.
							if(BossAppearFlg)
							{
								// BossEncount sets eventID to 0 and StartEventFlg, so this branch
								// is not entered again until EndEvent clears them.
								BossEncount();//ボス戦開始.
							}
							else
							{
								//ゲーム終了.
								GameEnd();
							}
						}
						else
						{
							// Draws from 0 to 9999; encountPar must exceed the draw, so a value of
							// 900 fires 9% of the time.
							int randomPar = UnityEngine.Random.Range(0,10000);
							if(encountPar > randomPar)
							{	
								// EventCheck returns -1 when no weight catches the draw; eventID
								// then stays -1 and the walk goes on.
								GlobalParam.eventID = EventCheck();//イベントIDのランダム取得.
								encountPar = 0;
								encountCount = 0;
							}
							// With no events the checked chance goes 0, 150, 450, 900, 1500 over
							// successive steps; after a reset both counters start again, so the
							// next check uses 150.
							encountPar += (150 * (encountCount+1));//確率上昇させる.
							GlobalParam.Distance --;
							if(GlobalParam.DansionSpecialFlg)
							{
								// Special dungeons also keep a running total of steps walked.
								GlobalParam.totalDistance ++;
							}
							encountCount++;
							// Step healing for type 7 items runs once per step, after the
							// encounter roll.
							HPRecover(0);	
						}
					}
				}
				else
				{
					// While an event is set, DoEvent runs once per step in place of walking.
					DoEvent(GlobalParam.eventID);
				}
				
				//イベントが開始したら回す処理を止める
				if(talkFlg)
				{
					pointer.SetActive(true);
					//タップしたら次のイベント処理に以降する.
					if(Input.GetMouseButton(0))
					{
						//チュートリアルバトル時の会話処理.
						if(!PlayerPrefs.HasKey("TrainingTyutorealFlg4"))
						{
							// Tutorial texts win while their saved keys are missing; otherwise the
							// devil king end talk or the normal talk continues, each only once a
							// talk controller is set.
							messageText.text = EventTalkLog.BuildTyutorealTalk0Text();
						}
						else if(!PlayerPrefs.HasKey("TrainingTyutorealFlg5") && GlobalParam.eventID == 0)
						{
							messageText.text = EventTalkLog.BuildTyutorealTalk1Text();
						}
						else if(!PlayerPrefs.HasKey("TrainingTyutorealFlg6") && GlobalParam.eventID == 10)
						{
							messageText.text = EventTalkLog.BuildTyutorealTalk2Text();
						}
						else if(!PlayerPrefs.HasKey("TrainingTyutorealFlg10") && GlobalParam.eventID == 11)
						{
							messageText.text = EventTalkLog.BuildTyutorealTalk3Text();
						}
						else if(EventTalkLog.battleControoler != null && devilKingFlg && devilBattlEndFlg)
						{	
							//悪魔大王戦終了後会話
							messageText.text = EventTalkLog.BuildDevikKingBattleEndTalkText();
						}
						else if(EventTalkLog.battleControoler != null)
						{
							//会話再開
							messageText.text = EventTalkLog.BuildTalkText();
						}
						
						// GetMouseButton is true while held, so setting 0.5 against the 1 s wait
						// lets a held button advance the text only once every 0.5 s.
						waitAddTime = 0.5f;
						pointer.SetActive(false);
					}
				}
				else
				{
					// Outside a talk the timer restarts each step, giving one step per waitTime.
					waitAddTime = 0;
				}
			}
		}
		else if(GlobalParam.nowStep == GlobalParam.STEP.CLEARMOVE)
		{
			// After a clear the camera keeps moving until endMoveFlg is set.
			if(!endMoveFlg)
			{
				DansionMove();
			}
		}
	}
	
	/// <summary>
	/// Checks the skills.
	/// </summary>
	/// <returns>The skills.</returns>
	/// <param name="useUnit">Use unit.</param>
	static int CheckSkills(int useUnit)
	{
		//ランダムを測る
		int randomJuge = UnityEngine.Random.Range(0,10000);
		
		// Column 4 of the skill is a chance out of 10000: 2500 fires for draws 0 to 2499, i.e.
		// 25%. On success column 0 is returned, otherwise -1.
		int useSkillId = -1;
		int skillIndexId = -1;
		
		//スキルID.
		useSkillId = GlobalParam.BattleData[useUnit,5];
				
		//スキルジャッジ
		if(SkillData.SkillDatas[useSkillId,4] > randomJuge)
		{
			skillIndexId = SkillData.SkillDatas[useSkillId,0];
		}
		return skillIndexId;
	}
	
	/// <summary>
	/// Eventチェック.
	/// </summary>
	int EventCheck()
	{
		//ランダム判定
		int ramdamPar = UnityEngine.Random.Range(0,MaxEncountPar);
		
		//ランダム判定の値変数
		int sumPar = 0;
		// Stays -1 if the draw passes every weight, e.g. when all weights are 0.
		int randamNum = -1;

		//ランダムデータ作成
		if(!ReportInstanceFlg)
		{ 
			// Built lazily on the first roll so every report is ready before any event text is
			// asked for.
			setting.reportBattleLog.InstanceEnemyData();
			setting.reportTrapLog.InstanceTrapData();
			setting.reportTorejarLog.InstanceTorejarData();
			setting.reportOtherLog.InstanceSPEventData();
			ReportInstanceFlg = true;
		}
		
		//リストに格納している確率でランダム判定
		for(int i = 0; i < eventEncountDataList.Count; i++)
		{
			// Running sum picks the first type whose sum exceeds the draw: weights 50, 20, 10, 20
			// and a draw of 65 give sums 50 then 70, so type 1 (trap).
			sumPar += eventEncountDataList[i].EventPar;
			if(sumPar > ramdamPar)
			{
				randamNum = eventEncountDataList[i].EventType;
				break;
			}
		}
		return randamNum;
	}
	
	/// <summary>
	/// 各イベントを行う.
	/// </summary>
	void DoEvent(int eventID)
	{
		//イベント開始フラグ未解除の場合.
		if(!GlobalParam.StartEventFlg)
		{
			// First pass, while StartEventFlg is off: builds the event report and turns the flag
			// on, after which the second pass below runs on each step until EndEvent.
			switch(eventID)
			{
			//敵出現
			case 0:
				// battleJugeFlg stops the battle report being rebuilt on later steps; EndEvent
				// clears it.
				if(!battleJugeFlg){
					//レポート作成→BGM変更→到達判定.
					string reportTex = setting.reportBattleLog.BuildEnemyData();
					messageText.text = reportTex;

					soundControoler.bgmChangeFlg = true;
					soundControoler.bgmType = 0;

					// Until the saved tutorial key exists, the first battle opens a talk scene
					// with the tutorial sprite instead of the judge button.
					if(!PlayerPrefs.HasKey("TrainingTyutorealFlg5"))
					{
						//会話シーン処理
						EventTalkLog.battleControoler = this;
						GlobalParam.StartEventFlg = true;
						talkFlg = true;
						
						//チュートリアル女神のあれ
						tyutorealSprite.SetActive(true);
						tyutorealSprite.GetComponent<TweenPosition>().ResetToBeginning();
						tyutorealSprite.GetComponent<TweenPosition>().Play();
					}
					else
					{
						//特別ミッションの場合は自動でイベントボタンを押すように
						if(SPDansionReport.startEventFlg)
						{
							// In a special dungeon with auto start, the event starts after 1.5 s
							// without a button press.
							Invoke("StartFlgOn",1.5f);
						}
						else
						{
							//判定ボタンを表示
							GetComponent<DansionVewer>().ShowJugeButton(0);
						}
						battleJugeFlg = true;
					}
				}
				break;
			//罠フィック
			case 1:
				// Only the trap text shows at once; the SP, treasure and devil hole texts wait in
				// paramShowMessegeText until MustMoveEnd calls ShowMessege.
				paramShowMessegeText = setting.reportTrapLog.BuidlTorapData();
				ShowMessege();//レポートの変更
				GlobalParam.StartEventFlg = true;
				break;
			//その他イベント
			case 2:
				paramShowMessegeText = setting.reportOtherLog.BuildOtherData();
				GlobalParam.StartEventFlg = true;
				break;
			//宝箱
			case 3:
				paramShowMessegeText = setting.reportTorejarLog.BuidlTorejarData();
				GlobalParam.StartEventFlg = true;
				break;
			//悪魔の孔
			case 4:
				paramShowMessegeText = SPDansionReport.BuidlDevilHoolData();
				GlobalParam.StartEventFlg = true;
				break;
			}
		}
		//イベント開始フラグ解除中.
		else
		{
			// Second pass, run on each step while the event is active.
			switch(eventID)
			{
				//敵出現
				case 0:
					if(talkFlg)
					{
						// The null check attaches this controller and starts the talk once; later
						// steps leave the text to the tap handler in Update.
						if(EventTalkLog.battleControoler == null)
						{
							EventTalkLog.battleControoler = this;
							messageText.text = EventTalkLog.BuildTalkText();
						}
					}
					else
					{
						// Outside a talk the battle log is rebuilt on every step.
						messageText.text = setting.reportBattleLog.BattleLogGenerate(eventID);
					}
					break;
				//罠フィック
				case 1:
					// Each case writes only after its start flag is set elsewhere (MustMoveEnd
					// sets the ones for cases 2 and 4), so nothing shows before the event has
					// really begun.
					if(setting.reportTrapLog.startEventFlg)
					{
						messageText.text = setting.reportTrapLog.DetealLogTextGenerate();
					}
					break;
				//その他イベント
				case 2:
					if(setting.reportOtherLog.spEventStartFlg)
					{
						messageText.text = setting.reportOtherLog.DetealLogTextGenerate();
					}
					break;
				//宝箱
				case 3:
					if(setting.reportTorejarLog.TryOpenFlg)
					{
						messageText.text = setting.reportTorejarLog.TorejarLogGenerate();
					}
					break;
				//悪魔の孔
				case 4:
					if(SPDansionReport.startEventFlg)
					{
						// DevilHoolEnemyChoice may clear startEventFlg; the second check then
						// picks the message for a monster coming out or for the vortex
						// disappearing.
						SPDansionReport.DevilHoolEnemyChoice();
						if(SPDansionReport.startEventFlg)
						{
							if(GlobalParam.langage == 0)
							{
							 	messageText.text = "中から魔物が飛び出してくる！";
							}
							else
							{
								messageText.text = "A monster is coming out from the center of it!";
							}
						}
						else
						{
							if(GlobalParam.langage == 0)
							{
							 	messageText.text = "深淵の闇は消滅した！";
							}
							else
							{
								messageText.text = "The vortex of darkness disappeared!";
							}
						}
					}
					break;
			}
		}
	}
	
	/// <summary>
	/// Starts the flg on.
	/// </summary>
	void StartFlgOn()
	{
		// Invoke target so a special-dungeon battle starts without the judge button.
		GlobalParam.StartEventFlg = true;
	}
	
	/// <summary>
	/// ボスを呼び出す.
	/// </summary>
	public void BossEncount()
	{
		//レポートの敵要素がインスタンスされていない場合.
		if(!ReportInstanceFlg)
		{ 
			// Builds the enemy data only if no event has built the reports yet.
			setting.reportBattleLog.InstanceEnemyData();
			ReportInstanceFlg = true;
		}
		
		//ステート変更.
		stateControoler.GameTextShow(4);
		
		//バトルイベントに設定.
		GlobalParam.eventID = 0;
		
		//レポート表示.
		string reportTex = setting.reportBattleLog.BuildBossData();
		messageText.text = reportTex;
		
		//イベント開始.
		GlobalParam.StartEventFlg = true;
		// Resets the step timer so DoEvent's second pass waits a full interval before the first
		// battle log.
		waitAddTime = 0;
		
		//音楽変更.
		soundControoler.bgmChangeFlg = true;
		//悪魔大王戦のBGM
		if(GlobalParam.MissionID == MissionData.MissionDatas.GetLength(0)-1 || GlobalParam.BattleData[5,0] >= 46)
		{
			soundControoler.bgmType = 3;
		}
		else
		{
			soundControoler.bgmType = 1;
		}
	}
	
	/// <summary>
	/// ゴールドのテキストを設置.
	/// </summary>
	void AddGoldText()
	{
		// Music type 2 follows a kill.
		soundControoler.bgmChangeFlg = true;
		soundControoler.bgmType = 2;

		//テキスト入力時に言語切り替え
		if(GlobalParam.langage == 0)
		{
			messageText.text = "[fff700]" + goldNum + " Gold[-]を獲得した！\n";
		}
		else
		{
			messageText.text = "You have acquired [fff700]" + goldNum + " Gold[-]!\n";
		}
		
		//スキル発動確率を抽選
		int skillIndex = -1;
		
		int skillUserIndex;//スキル使用者配列
		// Row 5 (enemy) and units whose state is not 0 are skipped.
		for(skillUserIndex = 0; skillUserIndex < GlobalParam.BattleData.GetLength(0); skillUserIndex++)
		{
			//生存しているユニットでゴールド獲得を持つキャラがいるかどうか
			if(skillIndex == -1 && GlobalParam.BattleData[skillUserIndex,6] == 0 && skillUserIndex != 5 
			   && SkillData.SkillDatas[GlobalParam.BattleData[skillUserIndex,5],3] == 7)
			{
				// Each living member whose skill has 7 in column 3 rolls in turn until one
				// succeeds, so goldFindSkillUserIndex ends on the winner, or on the last one that
				// rolled if none did.
				skillIndex = CheckSkills(skillUserIndex);
				goldFindSkillUserIndex = skillUserIndex;
			}
		}
		
		//HP回復バフ系統
		HPRecover(1);
		
		//スキル発動の是非によって遷移変え
		if(skillIndex != -1)
		{
			// Chain: GoldFindSkill after 1 s, then TorejarAppear or EndEvent; without the skill it
			// goes straight to TorejarAppear (1 s) or EndEvent (1.5 s).
			Invoke("GoldFindSkill",1f);
		}
		else 
		{
			if(dropID != -1)
			{
				Invoke("TorejarAppear",1f);
			}	
			else
			{
				Invoke("EndEvent",1.5f);
			}	
		}
	}
	
	/// <summary>
	/// ゴールド増加
	/// </summary>
	void GoldFindSkill()
	{
		// The bonus is goldNum times column 1 of the skill as a percent, truncated: 120 gold at 25
		// gives 30; anything that truncates to 0 or below becomes 1.
		string skillUserName = string.Empty;
		
		//増加量計算
		int plusGold = (int)(goldNum * (SkillData.SkillDatas[GlobalParam.BattleData[goldFindSkillUserIndex,5],1] / 100f));
		
		//万が一のフックで0以下のときは１
		if(plusGold <= 0)
		{
			plusGold = 1;
		}
		
		//言語切替時の名称挿入
		if(GlobalParam.langage == 0)
		{
			// Unit names are looked up by unit ID (column 0) and skill names by skill ID (column
			// 5).
			skillUserName = UnitData.UnitNameJp[GlobalParam.BattleData[goldFindSkillUserIndex,0]];
			messageText.text = skillUserName + "の[ffa500]" 
				+ SkillData.SkillNameJp[GlobalParam.BattleData[goldFindSkillUserIndex,5]] 
					+ " [-]が発動！\n" + "さらに[fff700]" 
						+ plusGold.ToString() + "Gold[-]を獲得した！\n";
		}
		else
		{
			skillUserName = UnitData.UnitNameEn[GlobalParam.BattleData[goldFindSkillUserIndex,0]] ;
			messageText.text = skillUserName + "’s [ffa500]" 
					+ SkillData.SkillNameEn[GlobalParam.BattleData[goldFindSkillUserIndex,5]] 
						+ "[-] are unleashed!\n"
							+ "You’ve acquired another [fff700] " 
								+ plusGold.ToString() + " Gold[-]!\n";
		}
			
		//ゴールドインスタンス
		InstantiateGold(plusGold);
		
		//トレジャーが存在するか.
		if(dropID != -1)
		{
			// Continues the same chain as AddGoldText: chest if there is a drop, otherwise end.
			Invoke("TorejarAppear",1.5f);			
		}	
		else
		{
			//イベント終了処理
			Invoke("EndEvent",1.5f);
		}
	}
	
	/// <summary>
	/// トレジャー出現処理
	/// </summary>
	void TorejarAppear()
	{
		// Special dungeons use the SP monster name tables, normal ones the regular tables, both by
		// deadEnemyID.
		string enemyName = string.Empty;
		
		//敵の名前を検索.
		if(GlobalParam.DansionSpecialFlg)
		{
			// Level prefix is SpecialDansionID + 21, e.g. ID 10 gives "LV31 ".
			enemyName = "LV" + (GlobalParam.SpecialDansionID+21).ToString() + " ";
			 
			if(GlobalParam.langage == 0)
			{
				enemyName += MonsterData.SPMonstarNameJp[deadEnemyID];
			}
			else
			{
				enemyName += MonsterData.SPMonstarNameEn[deadEnemyID];
			}
		}
		else
		{
			if(GlobalParam.langage == 0)
			{
				enemyName = MonsterData.MonsterNameJP[deadEnemyID];
			}
			else
			{
				enemyName = MonsterData.MonsterNameEn[deadEnemyID];
			}
		}
		
		//リーダー存在時修正
		if(GlobalParam.spEnemyFlg == true)
		{
			if(GlobalParam.langage == 0)
			{
				enemyName += "リーダー";
			}
			else
			{
				enemyName += " Leader";
			}
		}
		
		//ボスであればレイドバトルと同様扱い.
		if(GlobalParam.spEnemyFlg == true)
		{
			// A leader, four or more enemies, or deadEnemyID 47 and up in special dungeons all use
			// chest index 3; otherwise the chest comes from the monster table.
			ShowTrejarBox(3,true);
		}
		else if(SPDansionReport.enemyCount >= 4)
		{
			ShowTrejarBox(3,true);
		}
		else
		{	
			if(GlobalParam.DansionSpecialFlg == true)
			{
				if(deadEnemyID >= 47)
				{
					//悪魔大王戦
					ShowTrejarBox(3,true);
				}
				else
				{
					//トレジャーボックスインスタンス
					ShowTrejarBox(MonsterData.MonstarDBData[deadEnemyID,8],true);
				}
			}
			else
			{
				//トレジャーボックスインスタンス
				ShowTrejarBox(MonsterData.MonsterDatas[deadEnemyID,5],true);
			}
		}
		
		
		// Text follows the chest spawn; TorejarOpen runs 1.5 s later.
		if(GlobalParam.langage == 0)
		{
			messageText.text = enemyName + "は宝箱を落とした！\n";
		}
		else
		{
			messageText.text = "The " + enemyName + " dropped a Treasure Chest!\n";
		}
		
		//トレジャー開封.
		Invoke("TorejarOpen",1.5f);
	}

	/// <summary>
	/// トレジャーボックス表示.
	/// </summary>
	public void ShowTrejarBox(int rareID,bool monstarDropFlg)
	{
		//贈る位置
		UnityEngine.Vector3 InputPosition = Vector3.zero;
		//回転
		Quaternion rota = Quaternion.Euler(0,-180,0);
						
		//ドロップ判定
		int setDis = 20;
		// A monster drop lands 20 units ahead at camera height; any other chest sits 30 ahead and
		// 2.5 lower.
		float setHeight = 0;
		if(!monstarDropFlg)
		{
			setDis = 30;
			setHeight = 2.5f;
		}
						
		//贈る位置を設定.
		InputPosition = new Vector3(
			mainCamera.transform.position.x,
			mainCamera.transform.position.y - setHeight,
			mainCamera.transform.position.z + setDis
		);
						
		//トレジャーボックスインスタンス
		instanceObj = Instantiate(torejarBox[rareID],InputPosition,rota)as GameObject;
		// instanceObj now holds the chest that TorejarOpen and DellTorejyar use; rareID must be a
		// valid index into torejarBox.
		instanceObj.GetComponent<TorejarBoxScript>().soundControoler = soundControoler;
	}
	
	/// <summary>
	/// トレジャー開封
	/// </summary>
	public void TorejarOpen()
	{
		// Needs the chest from ShowTrejarBox still in instanceObj; any later spawn that writes
		// instanceObj would replace it.
		instanceObj.GetComponent<Animation>().Play("open");
		instanceObj.SendMessage("OpenTorejar");
		
		//オブジェスト破壊音再生
		soundControoler.SoundPlay(27);
						
		//トレジャーボックス処理が終わったのでパラメータ設定処理を行う.
		messageText.text = setting.reportTorejarLog.ItemGetText(dropID);

		//イベント終了処理
		Invoke("EndEvent",1.5f);
	}

	/// <summary>
	/// トレジャーオブジェクトデストロイ
	/// </summary>
	public void DellTorejyar()
	{
		// Deletion is left to the chest's own DellTorejyar handler.
		instanceObj.SendMessage("DellTorejyar");
	}

	/// <summary>
	/// ゴールドオブジェクトインスタンシエイト.
	/// </summary>
	/// <param name="goldNum">Gold number.</param>
	private void InstantiateGold(int goldNum)
	{
		//現在のアニメーション用
		int anime = 0;
		//ゴールドの種類
		int goldState = 0;
		
		//ランダム回転処理
		do
		{
			// Each pass takes the largest coin tier not above what remains (1, 2, 4, 8, 16, 24,
			// 36, 50, 100, 200, 500, 1000): 75 becomes 50 (state 8), 24 (state 6) and 1 (state 1),
			// i.e. three coins. As a do-while it spawns at least one coin even for 0.
			if(goldNum < 2)
			{
				// goldNum here is the parameter, which hides the field, so the field that
				// AddGoldText reads later is not changed.
				goldNum -= 1;
				goldState = 1;
			}
			else if(goldNum < 4)
			{
				goldNum -= 2;
				goldState = 2;
			}
			else if(goldNum < 8)
			{
				goldNum -= 4;
				goldState = 3;
			}
			else if(goldNum < 16)
			{
				goldNum -= 8;
				goldState = 4;
			}
			else if(goldNum < 24)
			{
				goldNum -= 16;
				goldState = 5;
			}
			else if(goldNum < 36)
			{
				goldNum -= 24;
				goldState = 6;
			}
			else if(goldNum < 50)
			{
				goldNum -= 36;
				goldState = 7;
			}
			else if(goldNum < 100)
			{
				goldNum -= 50;
				goldState = 8;
			}
			else if(goldNum < 200)
			{
				goldNum -= 100;
				goldState = 9;
			}
			else if(goldNum < 500)
			{
				goldNum -= 200;
				goldState = 10;
			}
			else if(goldNum < 1000)
			{
				goldNum -= 500;
				goldState = 11;
			}
			else
			{
				goldNum -= 1000;
				goldState = 12;
			}
			//贈る位置
			UnityEngine.Vector3 InputPosition = new Vector3(
				mainCamera.transform.position.x,
				mainCamera.transform.position.y,
				mainCamera.transform.position.z + 20f
			);
			// Integer Random.Range gives -180 to 179 on each axis.
			float rotaX = UnityEngine.Random.Range(-180,180);
			float rotaY = UnityEngine.Random.Range(-180,180);
			float rotaZ = UnityEngine.Random.Range(-180,180);
			Quaternion rota = Quaternion.Euler(rotaX,rotaY,rotaZ);
			
			// A local that hides the field, so coins never replace the chest or trap tracked in
			// instanceObj.
			GameObject instanceObj = Instantiate(goldObj,InputPosition,rota)as GameObject;
			instanceObj.GetComponent<CoinScript>().soundControoler = soundControoler;
			instanceObj.SendMessage("GetGolgType",goldState);
		}while(goldNum > 0);		

	}
	
	/// <summary>
	/// ゲーム終了用
	/// </summary>
	public void GameEnd()
	{
		//特別ダンジョン用の処理
		if(GlobalParam.DansionSpecialFlg)
		{
			// In special dungeons only IDs 32 and 62 can end the game; both compare the saved
			// CheckSPEventID, and every other ID moves on.
			if(GlobalParam.SpecialDansionID == maxSPDansionMissionID)
			{
				//聖光を得ていない場合
				if(PlayerPrefs.GetInt("CheckSPEventID") < 2)
				{
					// Setting nowStep to NONE as well stops Update's GAME branch at once in these
					// endings.
					GlobalParam.nowStep = GlobalParam.STEP.NONE;
					GlobalParam.nextStep = GlobalParam.STEP.GAMECLEAR;
				}
				else
				{
					GlobalParam.nextStep = GlobalParam.STEP.CLEARMOVE;
				}
			}
			else if(GlobalParam.SpecialDansionID == 62)
			{
				//悪魔大王に勝っていたら
				if(PlayerPrefs.GetInt("CheckSPEventID") == 2)
				{
					GlobalParam.nowStep = GlobalParam.STEP.NONE;
					GlobalParam.nextStep = GlobalParam.STEP.GAMECLEAR;
				}
				else
				{
					GlobalParam.nextStep = GlobalParam.STEP.CLEARMOVE;
				}
			}
			else
			{
				GlobalParam.nextStep = GlobalParam.STEP.CLEARMOVE;
			}
		}
		else
		{
			// In normal missions only the last row of MissionDatas ends the game.
			if(GlobalParam.MissionID == (MissionData.MissionDatas.GetLength(0)-1))
			{
				GlobalParam.nextStep = GlobalParam.STEP.GAMECLEAR;
			}
			else
			{
				GlobalParam.nextStep = GlobalParam.STEP.CLEARMOVE;
			}
		}

		//特別ミッションクリアを登録.
		if(GlobalParam.DansionSpecialFlg)
		{
			//32階以下の通常階層ならクリア情報を更新する.
			if(PlayerPrefs.GetInt("ClearSPDansion") < GlobalParam.SpecialDansionID && maxSPDansionMissionID >= GlobalParam.SpecialDansionID)
			{
				// Clears are recorded only when they raise the record and only up to ID 32.
				PlayerPrefs.SetInt("ClearSPDansion", GlobalParam.SpecialDansionID);
				GlobalParam.holyEffFlg = true;
			}
		}
		else
		{
			//通常ミッションに挑戦中かつクリア情報よりも大きいミッションだったら
			if(PlayerPrefs.GetInt("ClearDansion") < GlobalParam.MissionID) 
			{ 
				PlayerPrefs.SetInt("ClearDansion", GlobalParam.MissionID);
			}
		}
		
		//次のダンジョンのイベント情報を更新する.
		//ミッションボスを倒していたらイベントを動かす.
		if(bossFlg)
		{
			bossFlg = false;
			//通常ダンジョン時の処理
			if(!GlobalParam.DansionSpecialFlg)
			{
				// E.g. CurrentEvent 3 checks row 4: if its column 4 equals the cleared mission,
				// NextEventID becomes 4, otherwise -1.
				int eventIndex = PlayerPrefs.GetInt("CurrentEvent");
				eventIndex ++;		
				int ClearMissionID = GlobalParam.MissionID;
				//クリアしたミッションがイベント進行条件を満たしたミッションだったら次のイベントIDを進める.
				if(ClearMissionID == EventData.eventCntorrolData[eventIndex,4])
				{
					PlayerPrefs.SetInt("NextEventID", eventIndex);
				}
				else{ PlayerPrefs.SetInt("NextEventID", -1);}
			}
		}
	}
	
	/// <summary>
	/// ダンジョンムーブ用.
	/// </summary>
	public void DansionMove()
	{
		//ダンジョンクリアムーブ速度
		if(GlobalParam.MissionID != (MissionData.MissionDatas.GetLength(0)-1))
		{
			// The move is a fixed amount per call with no Time.deltaTime factor, so the distance
			// covered per second follows the frame rate.
			float plusPoint = 0.25f;//通常移動
			if(GlobalParam.nowStep == GlobalParam.STEP.CLEARMOVE)
			{
				plusPoint = 0.25f;//クリア時移動
			}
		
			//速度向上が押されているか
			if(GlobalParam.skipFlg)
			{
				// Per call: 0.25 × 2 = 0.5 with PlaySpeedType 1, 0.25 × 1.65 = 0.4125 otherwise,
				// and 0.3 without skip.
				plusPoint *= playSpeed;//通常は1.65
			}
			else
			{
				plusPoint *= 1.2f;
			}
			// カメラの位置情報を更新
			mainCamera.transform.position = new Vector3 (mainCamera.transform.position.x, mainCamera.transform.position.y, mainCamera.transform.position.z + plusPoint);  
		}		
	}
	
	/// <summary>
	/// Shows the trap.
	/// </summary>
	/// <param name="trapID">Trap I.</param>
	public void ShowTrap(int trapID)
	{
		//贈る位置
		UnityEngine.Vector3 InputPosition = Vector3.zero;
		//回転
		Quaternion rota = Quaternion.Euler(0,0,0);
		
		//贈る位置を設定.
		InputPosition = new Vector3(
			mainCamera.transform.position.x,
			mainCamera.transform.position.y - 2.2f,
			mainCamera.transform.position.z + 30
		);
		
		//トラップインスタンス
		instanceObj = Instantiate(trapObj[trapID],InputPosition,rota)as GameObject;
	}

	/// <summary>
	/// Shows the SP event.
	/// </summary>
	/// <param name="spEventID">Sp event I.</param>
	public void ShowSPEvent(int spEventID)
	{
		//贈る位置
		UnityEngine.Vector3 InputPosition = Vector3.zero;
		//回転
		Quaternion rota = Quaternion.Euler(-90,0,0);
		
		//贈る位置を設定.
		InputPosition = new Vector3(
			mainCamera.transform.position.x,
			mainCamera.transform.position.y - 2.3f,
			mainCamera.transform.position.z + 25
		);
		// Placed 25 ahead of and 2.3 below the camera, tilted -90 degrees on X; it replaces
		// whatever instanceObj held.
		instanceObj = Instantiate(spEventObj[spEventID],InputPosition,rota)as GameObject;
	}
	
	/// <summary>
	/// 悪魔の孔を表示.
	/// </summary>
	public void ShowDevilHool()
	{
		//贈る位置
		UnityEngine.Vector3 InputPosition = Vector3.zero;
		//回転
		Quaternion rota = Quaternion.Euler(0,0,0);
						
		//贈る位置を設定.
		InputPosition = new Vector3(
			mainCamera.transform.position.x,
			mainCamera.transform.position.y + 3,
			mainCamera.transform.position.z + 35
		);
						
		//悪魔の孔インスタンス
		instanceDevilHoolObj = Instantiate(devilHoolObj,InputPosition,rota)as GameObject;
	}
		
	/// <summary>
	/// Traps the break.
	/// </summary>
	/// <param name="effectNum">Effect number.</param>
	public void TrapBreak(int effectNum)
	{
		// Every case, and any other value, ends with EndEvent after 1.5 s.
		switch(effectNum)
		{
			//ゲームオーバーを防ぐトラップの効果
			case 0:
				//エフェクト
				UnityEngine.Object.Instantiate(trapEffect[effectNum],instanceObj.transform.position,instanceObj.transform.rotation);
				// The break effect copies the trap's position and rotation before the trap is
				// destroyed.
				UnityEngine.Object.Destroy(instanceObj);
				
				//オブジェスト破壊音再生
				soundControoler.SoundPlay(4);
				break;
			//トラップ変換
			case 1:
				if(GlobalParam.DansionSpecialFlg)
				{
					// Special dungeons use the light effect instead of the open animation.
					instanceObj.GetComponent<LightEffectControoler>().MagicQubeDell();
					//魔光弾破壊音再生
					soundControoler.SoundPlay(4);
				}
				else
				{
					instanceObj.GetComponent<Animation>().Play("open-slowly-out");
					//トラップ発動
					soundControoler.SoundPlay(19);
				}
				// The 4 s delay lets the removal effect play first.
				UnityEngine.Object.Destroy(instanceObj,4);
				break;
			//悪魔の孔
			case 2:
				//エフェクト
				UnityEngine.Vector3 InputPosition = new Vector3(
					instanceDevilHoolObj.transform.position.x,
					instanceDevilHoolObj.transform.position.y,
					instanceDevilHoolObj.transform.position.z
				);
				// Uses trapEffect[1] with trapEffect[0]'s rotation at the devil hole's position.
				UnityEngine.Object.Instantiate(trapEffect[1],InputPosition,trapEffect[0].transform.rotation);
				UnityEngine.Object.Destroy(instanceDevilHoolObj);
				
				//オブジェスト破壊音再生
				soundControoler.SoundPlay(4);
				break;
			//アラーム時
			case 3:
				// Hides the magic cube at once, then removes the object after 4 s.
				instanceObj.GetComponent<LightEffectControoler>().magicQube.SetActive(false);
				UnityEngine.Object.Destroy(instanceObj,4);
				break;
		}
		//イベント終了処理
		Invoke("EndEvent",1.5f);
	}
	
	/// <summary>
	/// Starts the trap eff.
	/// </summary>
	/// <param name="type">Type.</param>
	public void StartTrapEff(int type)
	{
		//エフェクト位置
		UnityEngine.Vector3 InputPosition = new Vector3(
				instanceObj.transform.position.x,
				instanceObj.transform.position.y + 2.2f,
				instanceObj.transform.position.z
			);
			
		//悪魔の孔ならせり上がった分高い場合
		if(type != 0)
		{
			// Any type other than 0 raises the effect to 3.2 above instanceObj instead of 2.2.
			InputPosition = new Vector3(
				instanceObj.transform.position.x,
				instanceObj.transform.position.y + 3.2f,
				instanceObj.transform.position.z
			);
		}
			
		// Positioned on instanceObj, so the trap or SP object must already be spawned.
		UnityEngine.Object.Instantiate(trapStartEff,InputPosition,instanceObj.transform.rotation);
	}

	/// <summary>
	/// スキップによりカメラをみずから動かす用.
	/// </summary>
	public void MustMove(float movePos,float moveTime)
	{

		// Starts from the current position and moves only along Z by movePos.
		mainCamera.GetComponent<TweenPosition>().SetStartToCurrentValue();
		mainCamera.GetComponent<TweenPosition>().to = 
		new UnityEngine.Vector3(
					mainCamera.GetComponent<TweenPosition>().from.x,
					mainCamera.GetComponent<TweenPosition>().from.y,
					mainCamera.GetComponent<TweenPosition>().from.z + movePos);
		// Reset then Play restarts the tween even if it already ran.
		mainCamera.GetComponent<TweenPosition>().duration = moveTime;
		mainCamera.GetComponent<TweenPosition>().ResetToBeginning();
		mainCamera.GetComponent<TweenPosition>().Play();
	}
	
	/// <summary>
	/// Musts the move end.
	/// </summary>
	public void MustMoveEnd()
	{
		// Called when the forced camera move ends; each case starts the part of the current event
		// that waits for the camera.
		switch(GlobalParam.eventID)
		{
		case 1:
			// -0.5 against the 1 s wait makes the next step wait 1.5 s.
			waitAddTime = -0.5f;
			setting.reportTrapLog.CallMoveEnd();
			break;
		case 2:
			ShowMessege();//レポートの変更
			waitAddTime = -0.5f;
			// Unlocks the detail log in DoEvent case 2.
			setting.reportOtherLog.spEventStartFlg = true;
			break;
		case 3:
			//開閉用のボタンを表示
			GetComponent<DansionVewer>().ShowJugeButton(3);
			ShowMessege();//レポートの変更
			break;
		case 4:
			ShowMessege();//レポートの変更
			waitAddTime = -0.5f;
			// Unlocks DoEvent case 4, which picks the monsters.
			SPDansionReport.startEventFlg = true;
			break;
		}
	}
	
	/// <summary>
	///Shows the messege.
	/// </summary>
	public void ShowMessege()
	{
		// Shows the text DoEvent stored in its first pass.
		messageText.text = paramShowMessegeText;
	}
	
	/// <summary>
	/// Ends the event.
	/// </summary>
	public void EndEvent()
	{
		//テキストリセット
		messageText.text = string.Empty;
		
		//悪魔の孔戦闘に遷移していなければ
		if(!SPDansionReport.startEventFlg)
		{
			//イベント終了についてGlobalParam編集
			GlobalParam.eventID = -1;
			//バトルフラグをオフにする.
			battleJugeFlg = false;
			//イベント開始中は場所移動をOFFしたいのでそれをオフにする
			GlobalParam.StartEventFlg = false;
		}
		else
		{
			// While the devil hole keeps spawning, eventID stays 4 and StartEventFlg stays on, so
			// DoEvent case 4 runs again.
			GlobalParam.eventID = 4;
		}
		
		//ボスイベント後なら終了
		if(GlobalParam.MissionID == (MissionData.MissionDatas.GetLength(0)-1))
		{
			// On the last mission every finished event calls GameEnd.
			GameEnd();
		}
	}
	
	/// <summary>
	/// Deads the enemy.
	/// </summary>
	/// <param name="_enemyID">_enemy I.</param>
	/// <param name="_dropID">_drop I.</param>
	public void DeadEnemy(int _enemyID,int _dropID)
	{
		//デフォルトの値ではないならば.
		if(_enemyID != -100)
		{
			// -100 means no enemy: the earlier deadEnemyID and dropID are kept.
			deadEnemyID = _enemyID;
			
			//逃走カウントを下げる.
			if(GlobalParam.escapeSuccesNum > 0)
			{
				// Each kill lowers the escape count by one, never below 0.
				GlobalParam.escapeSuccesNum --;
			}
			
			//悪魔大王戦でのハートブレイカー写真ドロップ
			if(_enemyID >= 47 && GlobalParam.DansionSpecialFlg)
			{
				// The devil king in special dungeons always gives this fixed drop ID.
				dropID = 2073;
			}
			else
			{
				dropID = _dropID;//ドロップのIDが送られてくる.
			}		
		}
		
		//悪魔大王の場合の会話挟み込み処理
		if(devilKingFlg)
		{	
			// The devil king path gives no gold and starts the end talk instead.
			talkFlg = true;
			devilBattlEndFlg = true;
			
			//会話シーン処理
			EventTalkLog.battleControoler = this;
			messageText.text = EventTalkLog.BuildDevikKingBattleEndTalkText();
		}
		else
		{		
			//モンスタのレベルを見てゴールド変動用の演算.
			float calcRate = 0;
			
			//特別ダンジョンか通常ダンジョンではモンスターのレベルが変わる.
			if(GlobalParam.DansionSpecialFlg)
			{
				// Average party level from the level total: total 100 over 5 living gives 20, so
				// 32 - 20 = 12, floored at 1. liveMember must be above 0.
				int tameLevel = 32 - (int)((float)GlobalParam.toratLevel / (float)GlobalParam.liveMember);
	
				if(tameLevel < 1){tameLevel = 1;}

				// With tameLevel 12, floor 10 and ID 30: 1 + (12 - (10 - 10)) × 0.1 = 2.2, clamped
				// to 2 below.
				calcRate = 1f + ( tameLevel - (currentFloor - (GlobalParam.SpecialDansionID/3f))) *0.1f;

			}
			else
			{
				//偵察レベルを基に、ゴールドボーナスの算出.
				calcRate = 1f + (MonsterData.MonsterDatas[deadEnemyID,11] -1- (float)GlobalParam.toratLevel / (float)GlobalParam.liveMember)*0.1f;
			}
			//2倍以上は増えない
			if(calcRate > 2){calcRate = 2;}
			// Rate stays within 0.5 to 2; e.g. monster column 11 = 15 at average level 10 gives 1
			// + (15 - 1 - 10) × 0.1 = 1.4 in normal missions.
			if(calcRate < 0.5f){calcRate = 0.5f;}
			
			goldNum = 0;
			
			//特別ダンジョンの場合
			if(GlobalParam.DansionSpecialFlg)
			{
				// ID/3 is integer division: ID 30 gives 10/100, a draw range of 1.0 to 1.3.
				float randomMinTengan = 0.9f + (GlobalParam.SpecialDansionID/3)/100f;
				float randomMaxTengan = 1.2f + (GlobalParam.SpecialDansionID/3)/100f;
				float randomTengan = UnityEngine.Random.Range(randomMinTengan,randomMaxTengan);
				
				goldNum = (int)(MonsterData.MonstarDBData[deadEnemyID,10] * calcRate * randomTengan);
			}
			else
			{
				// Normal missions: base gold from column 7 times the rate, truncated.
				goldNum = (int)(MonsterData.MonsterDatas[deadEnemyID,7] * calcRate);
			}
			
			//ゴールドボーナス
			if(GlobalParam.goldPlus > 0)
			{
				// +10% per point: 100 gold with 2 points gives 100 + 200/10 = 120.
				goldNum = (int)(goldNum + ( goldNum * GlobalParam.goldPlus / 10f));
			}
			
			// At least 1 gold before the leader (×2) and boost (×3) multipliers.
			if(goldNum <= 0){goldNum = 1;}

			//リーダー存在時修正
			if(GlobalParam.spEnemyFlg == true)
			{
				goldNum *= 2;
			}
			
			//ゴールドブースト状態だったら
			if(PlayerPrefs.GetInt("GoldBust") == 1)
			{
				//ゴールド三倍
				goldNum *= 3;
			}
			
			//ゴールドインスタンス
			if(goldNum > 0)
			{
				// Coins appear now; AddGoldText runs 1 s later with the same goldNum.
				InstantiateGold(goldNum);
			}
			
			//各遷移
			Invoke("AddGoldText",1f);
		}
	}
	
	/// <summary>
	/// Detealを開ける
	/// </summary>
	/// <param name="unitID">Unit I.</param>
	public void UnitDetealWindowOpen(int unitID)
	{
		unitDetealWindow.SetActive(true);
				
		// The false argument is passed through unchanged to the plate setup.
		unitDetealWindow.GetComponent<UnitDetealWindow>().InstanceDetealPlate(unitID,false);
	}
	
	/// <summary>
	/// Detealを閉じる
	/// </summary>
	public void CloseUnitDetealWindow()
	{
		unitDetealWindow.SetActive(false);
	}
	
	/// <summary>
	/// 時間を置いてからイベント終了.
	/// </summary>
	/// <param name="waitTime">Wait time.</param>
	public void CallEndEvent(int waitTime)
	{
		// Whole seconds only, since the parameter is an int.
		Invoke("EndEvent",waitTime);
	}
	
	/// <summary>
	/// 終了文を登録.
	/// </summary>
	public void ShowEndDansionText(int type)
	{
		// Picks one of seven fixed end texts in the current language; any other type leaves the
		// text unchanged.
		switch(type)
		{
			//階層の最下層に到達した場合
			case 0:
				if(GlobalParam.langage == 0)
				{
					messageText.text = "階段を発見した！";
				}
				else
				{
					messageText.text = "You’ve discovered the stairs!";
				}
				break;
			//ショートカットを開通した場合
			case 1:
				if(GlobalParam.langage == 0)
				{
					messageText.text = "ショートカットを開通した！";
				}
				else
				{
					messageText.text = "You’ve opened a shortcut!";
				}
				break;
			//終点に到達した場合
			case 2:
				if(GlobalParam.langage == 0)
				{
					messageText.text = "最上階に到達した！";
				}
				else
				{
					messageText.text = "You have reached the top floor!";
				}
				break;
			//わずかな灯火が見えた場合
			case 3:
				if(GlobalParam.langage == 0)
				{
					messageText.text = "わずかな灯火を発見した！";
				}
				else
				{
					messageText.text = "You found a faint light!";
				}
				break;
			//聖光の輝きにたどり着いた場合
			case 4:
				if(GlobalParam.langage == 0)
				{
					messageText.text = "聖杯の光にたどり着いた！";
				}
				else
				{
					messageText.text = "You reached the Light of the Holy Grail!";
				}
				break;
			//光が灯った場合
			case 5:
				if(GlobalParam.langage == 0)
				{
					messageText.text = "聖杯の光を灯した！";
				}
				else
				{
					messageText.text = "You lit the Light of the Holy Grail!";
				}
				break;
			//血の祭壇に到着の場合
			case 6:
				if(GlobalParam.langage == 0)
				{
					messageText.text = "血の祭壇を発見した！";
				}
				else
				{
					messageText.text = "You’ve discovered a Blood Altar!";
				}
				break;
		}
	}
	
	/// <summary>
	/// アイテムによるHP回復.
	/// </summary>
	/// <param name="type">Type.</param>
	public void HPRecover(int type)
	{
		//敵枠を除いたユニットでループ
		for(int i = 0; i < GlobalParam.BattleData.GetLength(0) - 1; i++)
		{
			//生存しているユニットのみ
			if(GlobalParam.BattleData[i,6] == 0)
			{
				// Row 5 is excluded by the loop bound, and only units whose state is 0 heal.
				switch(type)
				{
					//移動時の回復
					case 0:
						// Type 7 heals each step: 95 HP with max 100 and amount 10 becomes 105,
						// then is clamped to 100.
						if(GlobalParam.healStatsu[i,0] == 7)
						{
							GlobalParam.BattleData[i,3] += GlobalParam.healStatsu[i,1];
						}
						if(GlobalParam.BattleData[i,3] > GlobalParam.maxHP[i])
						{
							GlobalParam.BattleData[i,3] = GlobalParam.maxHP[i];
						}
						break;
					//戦闘後の回復
					case 1:
						// Type 8 heals after a battle, and only when below max.
						if(GlobalParam.BattleData[i,3] < GlobalParam.maxHP[i] && GlobalParam.healStatsu[i,0] == 8)
						{
							GlobalParam.BattleData[i,3] += GlobalParam.healStatsu[i,1];
						}
						if(GlobalParam.BattleData[i,3] > GlobalParam.maxHP[i])
						{
							GlobalParam.BattleData[i,3] = GlobalParam.maxHP[i];
						}
						break;
					//全体回復、ブラッド補充
					case 2:
						// Each unit holding a type 9 item heals every living unit, so two such
						// units heal twice per call.
						if(GlobalParam.healStatsu[i,0] == 9)
						{
							for(int j = 0; j < GlobalParam.BattleData.GetLength(0) - 1; j++)
							{
								if(GlobalParam.BattleData[j,6] == 0)
								{
									GlobalParam.BattleData[j,3] += GlobalParam.healStatsu[i,1];
									if(GlobalParam.BattleData[j,3] > GlobalParam.maxHP[j])
									{
										GlobalParam.BattleData[j,3] = GlobalParam.maxHP[j];
									}
								}
							}
						}
						else if(GlobalParam.healStatsu[i,0] == 5)
						{
							// Each type 5 holder adds 2 blood, capped at the saved maximum.
							GlobalParam.bloodNum += 2;
							if(GlobalParam.bloodNum >= PlayerPrefs.GetInt("BloodHaveMaxNum"))
							{
								GlobalParam.bloodNum = PlayerPrefs.GetInt("BloodHaveMaxNum");
							}
							bloodNumLavel.text = "x" + GlobalParam.bloodNum.ToString();
						}
						break;
				}
			}
		}
	}
	
	/// <summary>
	/// ブラッド回復.
	/// </summary>
	public void BloodRecover(int dataIndex)
	{
		//ブラッド数が0以上であれば
		if(GlobalParam.bloodNum > 0 && !talkFlg)
		{
			// A unit whose ID is 12 is skipped and no blood is spent, and the label does not flash
			// either.
			if(GlobalParam.BattleData[dataIndex,0] != 12)//ブラッド以外はHPを回復する.
			{
				GlobalParam.BattleData[dataIndex,3] += bloodHealPoint;
				
				if( GlobalParam.BattleData[dataIndex,3] > GlobalParam.maxHP[dataIndex])
				{
					GlobalParam.BattleData[dataIndex,3] = GlobalParam.maxHP[dataIndex];
				}
				
				// The heal effect shows the full bloodHealPoint even when the clamp cut the gain.
				dansionViwer.ShowHealEffect(dataIndex,15,bloodHealPoint);
				
				// Each use costs one blood; the label is refreshed right away.
				GlobalParam.bloodNum --;
				bloodNumLavel.text = "x" + GlobalParam.bloodNum.ToString();
				
				//状態異常の初期化
				GlobalParam.downState[dataIndex,2] = 0;
				// Clears column 2 of the three status tables for this unit.
				GlobalParam.defDownState[dataIndex,2] = 0;
				GlobalParam.otherState[dataIndex,2] = 0;
			}
		}
		else
		{
			// Flashes the blood count when none is left or a talk is running.
			bloodNumLavel.GetComponent<TweenScale>().Play();
		}
	}
	
	
	/// <summary>
	/// 時間差でBloodを呼ぶ
	/// </summary>
	/// <param name="waitTime">Wait time.</param>
	public void InvokeCallBloodRecover(int dataIndex,float waitTime)
	{
		// Only one index is stored, so a second call before the first fires makes both delayed
		// calls recover the later unit.
		tempBloodRecoverDataIndex = dataIndex;
		Invoke("CallBloodRecover",waitTime);
	}
	
	/// <summary>
	/// ブラッドコール
	/// </summary>
	private void CallBloodRecover()
	{
		// Invoke target for InvokeCallBloodRecover.
		BloodRecover(tempBloodRecoverDataIndex);
	}

	//チュートリアル時の会話更新用処理
	public void TyutorealTalk()
	{
		// eventID 10 shows the second tutorial text; any other value shows the third.
		if(GlobalParam.eventID == 10)
		{
			//スキルヒール振る舞い会話
			messageText.text = EventTalkLog.BuildTyutorealTalk2Text();
		}
		else
		{
			//バトル終了文振る舞い会話
			messageText.text = EventTalkLog.BuildTyutorealTalk3Text();
		}
	}

	/// <summary>
	/// 効果音再生
	/// </summary>
	/// <param name="effectNum">Effect number.</param>
	public void SoundPlay(int effectNum)
	{
		// Passes the effect number straight to the sound controller.
		soundControoler.SoundPlay(effectNum);
	}

	/// <summary>
	/// 速度アップ.
	/// </summary>
	public void SkipButton()
	{ 
		//フラグが立っているならオフに
		if(GlobalParam.skipFlg)
		{
			// Turning skip off sets timeScale to 1.2, not 1.
			Time.timeScale = 1.2f;
			GlobalParam.skipFlg = false;
			skipButton.GetComponentInChildren<UIButton>().normalSprite = "Icon_BW_0014";
		}
		else//通常の処理.
		{	
			// Same PlaySpeedType rule as playSpeed in Start: 2 for type 1, otherwise 1.65.
			if(PlayerPrefs.GetInt("PlaySpeedType") == 1){Time.timeScale = 2f;}//通常は1.65
			else
			{
				Time.timeScale = 1.65f;
			}
					
			GlobalParam.skipFlg = true;
			skipButton.GetComponentInChildren<UIButton>().normalSprite = "Icon_BW_0021";
		} 
	}
	
	/// <summary>
	/// オート処理変更用
	/// </summary>
	public void AutoButton()
	{
		// Sound 35 plays on every toggle.
		soundControoler.SoundPlay(35);
		
		// Flips autoFlg and sets the label to the same texts Start uses for each state.
		if(GlobalParam.autoFlg)
		{
			GlobalParam.autoFlg = false;
			
			if(GlobalParam.langage == 0)
			{
				autoButtonLabel.text = "手動\n判断";
			}
			else
			{
				autoButtonLabel.text = "Semi\nAuto";
			}
		}
		else
		{
			GlobalParam.autoFlg = true;
			
			if(GlobalParam.langage == 0)
			{
				autoButtonLabel.text = "自動\n判断";
			}
			else
			{
				autoButtonLabel.text = "Full\nAuto";
			}
		}
	}
	
}
