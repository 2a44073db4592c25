/*
 * Runs a special dungeon event. InstanceSPEventData loads the weighted event table from
 * MissionData. BuildOtherData then draws one event by weight, shows it, and returns the discovery
 * line. DetealLogTextGenerate afterwards applies that event's effect to the party and returns the
 * result text. SPeventID carries the choice between those two calls, so BuildOtherData has to run
 * first; the event is ended by clearing spEventStartFlg and calling TrapBreak(0).
 */
using UnityEngine;
using System.Collections.Generic;

public class ReportOtherLog : MonoBehaviour {

	int		maxEncountPar;
	int 	chalengeMember;

	public BattleControoler		battleControoler;
	public DansionVewer			dansionVewer;

	int 	SPeventID;

	string	discaveredMemberName;
	string	torejarBoxName;

	public	List<EnemyDataList>	enemyDataList	= new List<EnemyDataList>();
	public	List<LogDataList>	logDataList		= new List<LogDataList>();

	public bool 	spEventStartFlg;

	/// <summary>
	/// Rebuilds the table from scratch so that repeated calls do not stack entries. maxEncountPar
	/// becomes the sum of all weights, which is the exclusive upper bound for the draw in
	/// SPeventChoice.
	/// </summary>
	public void InstanceSPEventData() {
		maxEncountPar		= 0;
		enemyDataList.Clear();
		logDataList.Clear();
		for(int i = 0 ; i < MissionData.MissionSPeventEncount.GetLength(0) ; i ++) {
			enemyDataList.Add(new EnemyDataList(i, MissionData.MissionSPeventEncount[i]));
			maxEncountPar	+= MissionData.MissionSPeventEncount[i];
		}
	}

	////リザルトログ作成
	public string BuildOtherData () {
		////イベント決定
		SPeventID = SPeventChoice();

		battleControoler.ShowSPEvent(SPeventID);
		battleControoler.MustMove(12,0.85f);

		string stringResult;
		string tmpString	= string.Empty;
		// A langage value of 0 selects the Japanese text; any other value selects the English
		// text.
		if(GlobalParam.langage == 0) {
			tmpString		= SPEventData.SPEventNameJP[SPeventID];
			stringResult	= tmpString + "を見つけた！";
		} else {
			tmpString		= SPEventData.SPEventNameEn[SPeventID];
			stringResult	= "You have discovered the " + tmpString + "!";
		}

		return stringResult;
	}



	////SPイベント
	int SPeventChoice() {

		int	choiseEncountID	= 0;
		int choiseInt		= 0;
		// This is a weighted draw. With weights 50, 30 and 20 the total is 100; a roll of 60 fails
		// on the first entry (50 > 60 is false) and stops on the second (80 > 60). If the total is
		// 0, the roll is 0, no entry passes, and event 0 is returned.
		int	randPar		= Random.Range(0 , maxEncountPar);
		
		for(int eventListLoop = 0 ; eventListLoop < enemyDataList.Count ; eventListLoop ++) {
			choiseInt += enemyDataList[eventListLoop].par;
			
			if(choiseInt > randPar) {
				choiseEncountID	= enemyDataList[eventListLoop].ID;
				break;
			}
		}
		
		return choiseEncountID;
	}
	
	
	public string DetealLogTextGenerate() {
		string resultText = string.Empty;
		int weakNum	= 0;
		switch(SPeventID) {
		case 0:																			//光の妖精
			
			if(GlobalParam.langage == 0) {
				resultText	+= "全員のHPが回復した！\n";
			} else {
				resultText	+= "Everyone has recovered damage!\n";
			}

			for(int memberLoop = 0 ; memberLoop < GlobalParam.BattleData.GetLength(0) ; memberLoop ++) {
				// Only members whose BattleData column 6 is 0 are affected, and index 5 is always
				// skipped; the buff cases use the same filter.
				if(GlobalParam.BattleData[memberLoop,6] == 0 && memberLoop != 5) {		
					// The heal is a percentage of max HP, truncated: a max HP of 200 with an
					// SPEventDatas value of 30 gives 60. The new HP is then capped at max HP.
					int healNum				= (int)(GlobalParam.maxHP[memberLoop] * SPEventData.SPEventDatas[SPeventID,1] / 100f);
					GlobalParam.BattleData[memberLoop,3]	+= healNum;
					if(GlobalParam.BattleData[memberLoop,3] > GlobalParam.maxHP[memberLoop]) {
						GlobalParam.BattleData[memberLoop,3] = GlobalParam.maxHP[memberLoop];
					}					
					dansionVewer.ShowHealEffect(memberLoop,SPEventData.SPEventDatas[SPeventID,3],healNum);
				}
			}
			break;
		case 1:																			//戦士の願い
			int tmpNum = SPEventData.SPEventDatas[SPeventID,1];
			if(GlobalParam.langage == 0) {
				resultText	+= "全員の攻撃力が[fff700]" + tmpNum + "%[-]上がった！！\n";
			} else {
				resultText	+= "Everyone’s ATK have risen [fff700]" + tmpNum + "%[-]!" + "\n";
			}
			// Adds the percentage to upState column 0, so repeated events accumulate, and sets
			// column 2 to 4.
			for(int i = 0 ; i < GlobalParam.upState.GetLength(0) ; i ++) {
				if(GlobalParam.BattleData[i,6] == 0 && i != 5) {
					GlobalParam.upState[i,0] += tmpNum;
					dansionVewer.ShowEffect(i,SPEventData.SPEventDatas[SPeventID,3],4,-1);
					GlobalParam.upState[i,2] = 4;
				}
			}
			break;
		case 2:																			//盾の刻印
			int tmpNum2 = SPEventData.SPEventDatas[SPeventID,1];
			if(GlobalParam.langage == 0) {
				resultText	+= "全員の防御力が[fff700]" + tmpNum2 + "%[-]上がった！！\n";
			} else {
				resultText	+= "Everyone’s DEF have risen [fff700]" + tmpNum2 + "%[-]!" + "\n";
			}
			for(int i = 0 ; i < GlobalParam.defUpState.GetLength(0) ; i ++) {
				if(GlobalParam.BattleData[i,6] == 0 && i != 5) {
					GlobalParam.defUpState[i,0] += tmpNum2;
					dansionVewer.ShowEffect(i,SPEventData.SPEventDatas[SPeventID,3],13,-1);
					GlobalParam.defUpState[i,2] = 4;
				}
			}
			break;
		// Events 3 to 6 change nothing and return an empty string, but they still end the event.
		case 3:																			//チビドラゴン
			break;
		case 4:																			//光の下僕
			break;
		case 5:																			//あざなえるもの
			break;
		case 6:																			//初心者狩人
			break;
		}
		
		EndEvent();

		return resultText;
	}

	void EndEvent() {
		spEventStartFlg	= false;

		battleControoler.TrapBreak(0);
	}
}
