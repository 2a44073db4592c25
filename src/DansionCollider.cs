/*
 * Ends a dungeon run once something stays in this trigger during the CLEARMOVE step. It chooses
 * the end text, buttons or tutorial talk from the special-dungeon flag and saved PlayerPrefs keys,
 * and then marks BattleControoler's ending move as done.
 */
using UnityEngine;

public class DansionCollider : MonoBehaviour {

	private bool showButtonFlg = false;
	private bool checkFlg = false;


	private void OnTriggerStay(Collider other) {
		// Both flags are set together and never cleared here, so the body runs only on the first
		// qualifying frame.
		if (GlobalParam.nowStep == GlobalParam.STEP.CLEARMOVE && showButtonFlg == false && checkFlg == false) {
			showButtonFlg = true;
			checkFlg = true;
			Time.timeScale = 1.0f;
			if(GlobalParam.DansionSpecialFlg){
				// Copies HP (column 3) into nowMemberHP at the unit index in column 0 for each
				// slot whose column 6 is not -2; the inner search skips indexes outside UnitDatas'
				// rows.
				for(int i = 0 ; i < 5;i ++){
					if(GlobalParam.BattleData[i,6] != -2){
						for(int j = 0 ; j < UnitData.UnitDatas.GetLength(0);j ++){
							if(GlobalParam.BattleData[i,0] == j){
								GlobalParam.nowMemberHP[j] = GlobalParam.BattleData[i,3];
								break;
							}
						}
					}
				}
				// Gives the ID's position within its group of three: ID 3 gives 4%3=1, minus 1 is
				// 0; ID 4 gives 1; ID 5 gives 0, so 2.
				int nextDansionID = (GlobalParam.SpecialDansionID + 1) % 3;
				if(nextDansionID == 0){
					nextDansionID = 2;
				}else{
					nextDansionID--;
				}

				// A -1 in column 8 of that row leads to the camp menu with text 3; otherwise the
				// 32 limit, holyEffFlg and a tutorial key choose the ending.
				if(SPDansionReport.DansionSpecialMissonData[nextDansionID,8] != -1){
					if(GlobalParam.SpecialDansionID <= 32){
						if(GlobalParam.holyEffFlg){
							GameObject.Find("DansionController").GetComponent<BattleControoler>().ShowEndDansionText(5);
							GlobalParam.nextStep = GlobalParam.STEP.GAMECLEAR;
						}else{
							GameObject.Find("DansionController").GetComponent<DansionVewer>().ShowCampMenueButton();
							GameObject.Find("DansionController").GetComponent<BattleControoler>().ShowEndDansionText(4);
						}
					}else if(!PlayerPrefs.HasKey("TrainingTyutorealFlg10")){
						BattleControoler battleCon =GameObject.Find("DansionController").GetComponent<BattleControoler>();
						battleCon.talkFlg = true;
						EventTalkLog.battleControoler = battleCon;
						battleCon.tyutorealSprite.SetActive(true);
						battleCon.tyutorealSprite.GetComponent<TweenPosition>().ResetToBeginning();
						battleCon.tyutorealSprite.GetComponent<TweenPosition>().Play();
						GlobalParam.eventID = 11;
						battleCon.TyutorealTalk();
						GlobalParam.nowStep = GlobalParam.STEP.GAME;
					}else{
						GameObject.Find("DansionController").GetComponent<DansionVewer>().ShowCampMenueButton();
						GameObject.Find("DansionController").GetComponent<BattleControoler>().ShowEndDansionText(6);
					}
				}else{
					GameObject.Find("DansionController").GetComponent<DansionVewer>().ShowCampMenueButton();
					GameObject.Find("DansionController").GetComponent<BattleControoler>().ShowEndDansionText(3);
				}
			}else if(PlayerPrefs.GetInt("ClearDansion") <= GlobalParam.MissionID && PlayerPrefs.GetInt("NextEventID") != 0){
				GlobalParam.nextStep = GlobalParam.STEP.GAMECLEAR;
				GameObject.Find("DansionController").GetComponent<BattleControoler>().ShowEndDansionText(1);
				if(PlayerPrefs.GetInt("NextEventID") == -1){
					PlayerPrefs.SetInt("NextEventID",0);
				}
			}else if(!PlayerPrefs.HasKey("TrainingTyutorealFlg6")){
				BattleControoler battleCon =GameObject.Find("DansionController").GetComponent<BattleControoler>();
				battleCon.talkFlg = true;
				EventTalkLog.battleControoler = battleCon;
				battleCon.tyutorealSprite.SetActive(true);
				battleCon.tyutorealSprite.GetComponent<TweenPosition>().ResetToBeginning();
				battleCon.tyutorealSprite.GetComponent<TweenPosition>().Play();
				GlobalParam.eventID = 10;
				battleCon.TyutorealTalk();
				GlobalParam.nowStep = GlobalParam.STEP.GAME;
			}else{
				GameObject.Find("DansionController").GetComponent<DansionVewer>().ShowJugeButton(4);
				GameObject.Find("DansionController").GetComponent<BattleControoler>().ShowEndDansionText(0);
			}
			// Set after every branch.
			GameObject.Find("DansionController").GetComponent<BattleControoler>().endMoveFlg = true;
		}
	}
}
