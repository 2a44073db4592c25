/*
 * Shows one party member's plate (name, face, HP bar and label, and status icons), bound by
 * InstancePlate to row dataIndex of the shared GlobalParam battle arrays. Start sets the position
 * tween to rise 25 units and launches PlayerUpdate, which polls those arrays every 0.03 seconds
 * rather than every frame. Each poll steps the shown HP toward BattleData[dataIndex,3], raises the
 * plate on an action, queues Damage shakes and hides icons whose counters reached zero. Unlike
 * ObjectSprite, it keeps polling after HP hits zero and only tints the face; ReliveSprite restores
 * the tint.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerPlate : MonoBehaviour {
	public UILabel nameLabel;
	public UILabel HPLabel;
	public UISlider playerHP;
	public UISprite playerSprite;

	public GameObject defaltVecObject;
	public Color deadColor;
	public Color defaltColor;

	int playerTmpHp;
	int unitID;
	int dataIndex;
	int maxHP;
	Vector3 DefoltPos;

	public GameObject[] stateObj;

	bool UpStateFLg;
	bool DownStateFLg;
	bool OtherStateFLg;
	bool defUpStateFlg;
	bool defDownStateFlg;
	public BattleControoler battleControoler;

	// Use this for initialization
	void Start () {
		DefoltPos = this.gameObject.transform.position;
		this.GetComponent<TweenPosition>().SetStartToCurrentValue();
		this.GetComponent<TweenPosition>().to = new Vector3(
			this.GetComponent<TweenPosition>().from.x,
			this.GetComponent<TweenPosition>().from.y+25.0f,
			this.GetComponent<TweenPosition>().from.z);
		StartCoroutine("PlayerUpdate");
	}
	
	IEnumerator PlayerUpdate () {

		while(true){
			if(playerTmpHp != GlobalParam.BattleData[dataIndex,3]){
				PlayerLifeBar();
			}
			if(GlobalParam.actionUnit[dataIndex] == 1){
				// Clearing reversFlg first makes every action play forward and raise the plate; a
				// later direct ReversMove call plays it back down.
				reversFlg = false;
				ReversMove();
				GlobalParam.actionUnit[dataIndex] = 0;
			}
			// Queued again on every poll while the flag stays 1, so several Damage calls end up
			// scheduled.
			if(GlobalParam.damageUnit[dataIndex] == 1){
				Invoke("Damage",0.18f);
			}
			if(GlobalParam.upState[dataIndex,2] == 0 && UpStateFLg){
				UpStateFLg = false;
				stateObj[0].SetActive(false);
				GlobalParam.upState[dataIndex,0] = 0;
				GlobalParam.upState[dataIndex,1] = 0;
			}
			if(GlobalParam.downState[dataIndex,2] == 0 && DownStateFLg){
				DownStateFLg = false;
				stateObj[1].SetActive(false);
				GlobalParam.downState[dataIndex,0] = 0;
				GlobalParam.downState[dataIndex,1] = 0;
			}
			// Uses <= 0 here, so a negative counter also clears the icon, unlike the == 0 checks
			// beside it.
			if(GlobalParam.otherState[dataIndex,2] <= 0 && OtherStateFLg){
				OtherStateFLg = false;
				stateObj[2].SetActive(false);
				GlobalParam.otherState[dataIndex,0] = 0;
				GlobalParam.otherState[dataIndex,1] = 0;
			}
			if(GlobalParam.defUpState[dataIndex,2] == 0 && defUpStateFlg){
				defUpStateFlg = false;
				stateObj[3].SetActive(false);
				GlobalParam.defUpState[dataIndex,0] = 0;
				GlobalParam.defUpState[dataIndex,1] = 0;
			}
			if(GlobalParam.defDownState[dataIndex,2] == 0 && defDownStateFlg){
				defDownStateFlg = false;
				stateObj[4].SetActive(false);
				GlobalParam.defDownState[dataIndex,0] = 0;
				GlobalParam.defDownState[dataIndex,1] = 0;
			}
			yield return new WaitForSeconds(0.03f);
		}
	}


	public void InstancePlate(int _dataIndex){
		dataIndex = _dataIndex;
		unitID = GlobalParam.BattleData[dataIndex,0];
		int index = GetState.CheckUnitIDIndex(unitID);
		maxHP = GetState.unitDataList[index].HP;
		// In special dungeon mode the shown count starts from nowMemberHP while the bar uses
		// BattleData; polling then steps the count toward BattleData[dataIndex,3].
		if(GlobalParam.DansionSpecialFlg){
			playerTmpHp = GlobalParam.nowMemberHP[unitID];
		}else{
			playerTmpHp = GlobalParam.BattleData[dataIndex,3];
		}
		playerHP.value = (float)GlobalParam.BattleData[dataIndex,3]/(float)maxHP;
		// langage 0 selects Japanese names; any other value selects English.
		if(GlobalParam.langage == 0){
			nameLabel.text = UnitData.UnitNameJp[unitID];
		}else{
			nameLabel.text = UnitData.UnitNameEn[unitID];
		}
		HPLabel.text = playerTmpHp+"/"+maxHP;
		playerSprite.spriteName = "Face_"+unitID;
		playerSprite.color = defaltColor;

		if(playerTmpHp <= 0){
			DeadSprite();
		}
	}

	void PlayerLifeBar(){
		// Same stepping as the enemy bar, but capped at 5000 per poll: a gap of 12000 drops by
		// 5000 once to 7000, then by 500 per poll. The label then reads like 120/300.
		float amount = playerTmpHp - GlobalParam.BattleData[dataIndex,3];

		if(amount > 0){
			if(amount < 10){
				playerTmpHp --;
			}else if(amount < 100){
				playerTmpHp = playerTmpHp - 5;
			}else if(amount < 1000){
				playerTmpHp = playerTmpHp - 50;
			}else if(amount < 10000){
				playerTmpHp = playerTmpHp - 500;
			}else{
				playerTmpHp = playerTmpHp - 5000;
			}
		}else if(amount < 0){
			if(amount > -10){
				playerTmpHp ++;
			}else if(amount > -100){
				playerTmpHp = playerTmpHp + 5;
			}else if(amount > -1000){
				playerTmpHp = playerTmpHp + 50;
			}else if(amount > -10000){
				playerTmpHp = playerTmpHp + 500;
			}else{
				playerTmpHp = playerTmpHp + 5000;
			}
		}

		if(playerTmpHp > maxHP){
			playerTmpHp = maxHP;
		}

		playerHP.value = (float)playerTmpHp/(float)maxHP;
		HPLabel.text = playerTmpHp+"/"+maxHP;

		// DeadSprite zeroes the status counters, so the next poll hides any icons still shown.
		if(playerTmpHp <= 0){
			DeadSprite();
		}
	}

	//ステータス表示するやつ
	public void UnitInfomationWindowOpen(){
		// Opens only outside the Main scene during the GAME step; the controller is found by
		// object name on each call.
		if(Application.loadedLevelName !="Main" && GlobalParam.nowStep == GlobalParam.STEP.GAME){
			GameObject.Find("DansionController").GetComponent<BattleControoler>().UnitDetealWindowOpen(unitID);
		}
	}

	bool reversFlg;
	public void ReversMove(){
		if(GlobalParam.eventID == 0){
			// eventID 0 uses a 0.15 s move; any other event uses 0.25 s.
			this.GetComponent<TweenPosition>().duration = 0.15f;
		}else{
			this.GetComponent<TweenPosition>().duration = 0.25f;
		}
		this.GetComponent<TweenPosition>().ResetToBeginning();
		if(reversFlg){
			this.GetComponent<TweenPosition>().PlayReverse();
			reversFlg = false;
		}else{
			this.GetComponent<TweenPosition>().PlayForward();
			reversFlg = true;
		}
	}

	float shakeTime;
	float angel;
	//ダメージ受けましたよ
	public void Damage(){
		// Same decaying shake as the enemy's, with fixed amplitude 0.025 and angle step 1.
		// Leftover queued calls do nothing once damageUnit is no longer 1.
		float amount = 0.025f;

		if(GlobalParam.damageUnit[dataIndex] == 1){
			shakeTime += Time.deltaTime;
			angel = angel +1; //小さい値の方が動きが細かくなる
			float diffX = Mathf.Cos(angel);
			float diffXAmount = amount - (shakeTime / 10);
			if(diffXAmount < 0.0f){
				diffXAmount = 0.001f;
			}
			this.gameObject.transform.position 
				= new Vector3(this.gameObject.transform.position.x+(diffX * diffXAmount) * -1.0f,this.gameObject.transform.position.y, this.gameObject.transform.position.z);
			
			if(shakeTime > 0.2f){
				GlobalParam.damageUnit[dataIndex] = 0;
				angel = -1.0f;
				this.gameObject.transform.position = DefoltPos;
				shakeTime = 0.0f;
			}
		}
	}

	void DeadSprite(){
		playerSprite.color = deadColor;
		GlobalParam.upState[dataIndex,2] = 0;
		GlobalParam.downState[dataIndex,2] = 0;
		GlobalParam.otherState[dataIndex,2] = 0;
		GlobalParam.defUpState[dataIndex,2] = 0;
		GlobalParam.defDownState[dataIndex,2] = 0;
	}

	public void ReliveSprite(){
		playerSprite.color = defaltColor;
	}

	/// <summary>
	/// Same mapping as the enemy's: states 2, 5, 6 and 7 share stateObj[2] and OtherStateFLg, and
	/// are told apart by sprite name.
	/// </summary>
	public void ShowStateIcon(int stateNum){
		if(stateNum == 5 || stateNum == 6 || stateNum == 7){
			stateObj[2].SetActive(true);
		}else{
			stateObj[stateNum].SetActive(true);
		}
		switch(stateNum){
		case 0:
			UpStateFLg = true;
			break;
		case 1:
			DownStateFLg = true;
			break;
		case 2:
			OtherStateFLg = true;
			stateObj[2].GetComponent<UISprite>().spriteName = "skill_3";
			break;
		case 3:
			defUpStateFlg = true;
			break;
		case 4:
			defDownStateFlg = true;
			break;
		case 5:
			OtherStateFLg = true;
			stateObj[2].GetComponent<UISprite>().spriteName = "skill_5";
			break;
		case 6:
			OtherStateFLg = true;
			stateObj[2].GetComponent<UISprite>().spriteName = "skill_6";
			break;
		case 7:
			OtherStateFLg = true;
			stateObj[2].GetComponent<UISprite>().spriteName = "skill_7";
			break;
		}
	}

	public void bloodRecoverButton(){
		if(GlobalParam.nowStep == GlobalParam.STEP.GAME){
			// BloodRecover is requested only during the GAME step and while
			// BattleData[dataIndex,6] is 0.
			if(GlobalParam.BattleData[dataIndex,6] == 0){
				battleControoler.BloodRecover(dataIndex);
			}
		}
	}
}
