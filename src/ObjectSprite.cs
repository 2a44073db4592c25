/*
 * Drives the enemy shown in slot 5 of the shared GlobalParam battle arrays. ChoiceSprite must run
 * first: it picks and sizes the sprite, places the HP bar, and records MaxHP and the rest
 * position. Update then polls the arrays every frame, easing the HP bar toward BattleData[5,3],
 * playing the attack tween, queuing Damage shakes and hiding status icons whose counters reached
 * zero. When the shown HP reaches zero, deadFlg stops this polling until ChoiceSprite runs again.
 */
using UnityEngine;

public class ObjectSprite : MonoBehaviour {

	public UIAtlas atlas;
	public UISprite enemySprite;
	public int EnemyId;
	public GameObject[] stateObj;
	public UISlider enemyHP;

	Vector3 enemyDefoltPos;
	bool posCheckFlg;
	float EnemyTmpHP;
	int MaxHP;
	/// <summary>
	/// Rest position for the shake. Damage snaps back to it because each shake step offsets the
	/// current position, so the offsets pile up.
	/// </summary>
	Vector3 DefoltPos;
	bool deadFlg;

	bool UpStateFLg;
	bool DownStateFLg;
	bool OtherStateFLg;
	bool defUpStateFlg;
	bool defDownStateFlg;

	// Use this for initialization
	void Start () {
		// On the mission with the last index of MissionDatas, the enemy is lowered by 0.1 before
		// its rest position is recorded.
		if(GlobalParam.MissionID == MissionData.MissionDatas.GetLength(0)-1){
			this.gameObject.transform.position = 
				new Vector3(this.gameObject.transform.position.x,this.gameObject.transform.position.y-0.1f,this.gameObject.transform.position.z);
		}
		DefoltPos = this.gameObject.transform.position;
		this.GetComponent<UISprite>().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(!deadFlg){
			if(EnemyTmpHP != GlobalParam.BattleData[5,3]){
				EnemyLifeBar();
			}
			if(GlobalParam.actionUnit[5] == 1){
				AttackMove();
				GlobalParam.actionUnit[5] = 0;
			}
			if(GlobalParam.damageUnit[5] == 1 || GlobalParam.damageUnit[5] == 2){
				// This runs every frame while damageUnit stays 1 or 2, so several Damage calls
				// queue up; Damage clears the flag and the calls still queued once shakeTime
				// passes 0.2.
				Invoke("Damage",0.18f);
			}
			// When counter [5,2] is zero and the icon is shown, this hides stateObj[0] and zeroes
			// the rest of that row; the next four checks do the same for slots 1 to 4.
			if(GlobalParam.upState[5,2] == 0 && UpStateFLg){
				UpStateFLg = false;
				stateObj[0].SetActive(false);
				GlobalParam.upState[5,0] = 0;
				GlobalParam.upState[5,1] = 0;
			}
			if(GlobalParam.downState[5,2] == 0 && DownStateFLg){
				DownStateFLg = false;
				stateObj[1].SetActive(false);
				GlobalParam.downState[5,0] = 0;
				GlobalParam.downState[5,1] = 0;
			}
			if(GlobalParam.otherState[5,2] == 0 && OtherStateFLg){
				OtherStateFLg = false;
				stateObj[2].SetActive(false);
				GlobalParam.otherState[5,0] = 0;
				GlobalParam.otherState[5,1] = 0;
			}
			if(GlobalParam.defUpState[5,2] == 0 && defUpStateFlg){
				defUpStateFlg = false;
				stateObj[3].SetActive(false);
				GlobalParam.defUpState[5,0] = 0;
				GlobalParam.defUpState[5,1] = 0;
			}
			if(GlobalParam.defDownState[5,2] == 0 && defDownStateFlg){
				defDownStateFlg = false;
				stateObj[4].SetActive(false);
				GlobalParam.defDownState[5,0] = 0;
				GlobalParam.defDownState[5,1] = 0;
			}
		}
	}

	public void ChoiceSprite(int _enemyId){
		if(!posCheckFlg){
			enemyDefoltPos = this.gameObject.transform.position;
			posCheckFlg = true;
		}

		EnemyId = _enemyId;

		string spriteName = "";
		if(GlobalParam.DansionSpecialFlg){
			spriteName = "monster_"+MonsterData.MonstarDBData[EnemyId,0];
		}else{
			spriteName = "monster_"+MonsterData.MonsterDatas[EnemyId,9];
		}
		
		// Scale is the pixel value times 0.02, then times 1.25 for a special enemy: 50 gives 1.0,
		// then 1.25, so a 200 by 160 sprite becomes 250 by 200.
		float magnification = MonsterData.SpritePixel[EnemyId]*0.02f;
		if(GlobalParam.DansionSpecialFlg){
			magnification = MonsterData.MonstarDBData[EnemyId,5]*0.02f;
		}
		if(GlobalParam.spEnemyFlg){
			magnification = magnification*1.25f;
		}

		int spriteHeight = (int)(atlas.GetSprite(spriteName).height * magnification);
		int spriteWidth  = (int)(atlas.GetSprite(spriteName).width  * magnification);
		enemySprite.spriteName = spriteName;
		enemySprite.height = spriteHeight;
		enemySprite.width = spriteWidth;

		float hPBarMargin = 0.0f;
		hPBarMargin = enemySprite.gameObject.transform.position.y+0.02f;
		enemyHP.gameObject.transform.position = new Vector3(enemyDefoltPos.x,hPBarMargin,enemyDefoltPos.z);

		enemySprite.pivot = UIWidget.Pivot.Bottom;

		// MaxHP is set only here, so EnemyLifeBar relies on this call having run.
		MaxHP = GlobalParam.BattleData[5,3];
		EnemyTmpHP = MaxHP;
		enemyHP.value = 1f;
		this.gameObject.transform.position = enemyDefoltPos;

		this.GetComponent<UISprite>().finalAlpha = 255;
		this.GetComponent<UISprite>().enabled = true;
		deadFlg = false;
		// Reverse play fades the sprite in; DeadAction plays the same tween forward to fade it
		// out.
		this.GetComponent<TweenAlpha>().PlayReverse();
	}

	void EnemyLifeBar(){
		// Moves the shown HP one step per call toward the real HP. The step is sized by the gap
		// and is never larger than it, so it never overshoots: a gap of 23 goes 18, 13, 8, then
		// one at a time.
		float amount = EnemyTmpHP - GlobalParam.BattleData[5,3];
		
		if(amount > 0){
			if(amount < 10){
				EnemyTmpHP--;
			}else if(amount < 100){
				EnemyTmpHP = EnemyTmpHP - 5;
			}else if(amount < 1000){
				EnemyTmpHP = EnemyTmpHP - 50;
			}else if(amount < 10000){
				EnemyTmpHP = EnemyTmpHP - 500;
			}else if(amount < 100000){
				EnemyTmpHP = EnemyTmpHP - 5000;
			}else{
				EnemyTmpHP = EnemyTmpHP - 50000;
			}
		}else if(amount < 0){
			if(amount > -10){
				EnemyTmpHP++;
			}else if(amount > -100){
				EnemyTmpHP = EnemyTmpHP + 5;
			}else if(amount > -1000){
				EnemyTmpHP = EnemyTmpHP + 50;
			}else if(amount > -10000){
				EnemyTmpHP = EnemyTmpHP + 500;
			}else if(amount > -100000){
				EnemyTmpHP = EnemyTmpHP + 5000;
			}else{
				EnemyTmpHP = EnemyTmpHP + 50000;
			}
		}

		if(EnemyTmpHP > MaxHP){
			EnemyTmpHP = MaxHP;
		}

		enemyHP.value = EnemyTmpHP/MaxHP;
		// deadFlg stops Update's polling until ChoiceSprite clears it.
		if(EnemyTmpHP <= 0){
			deadFlg = true;
			DeadAction();
		}
	}

	bool attackMoveFlg;
	/// <summary>
	/// Alternates forward and reverse play of the scale tween on successive calls.
	/// </summary>
	public void AttackMove(){
		this.GetComponent<TweenScale>().ResetToBeginning();
		if(attackMoveFlg){
			this.GetComponent<TweenScale>().PlayReverse();
			attackMoveFlg = false;
		}else{
			this.GetComponent<TweenScale>().Play();
			attackMoveFlg = true;
		}
	}

	float shakeTime;
	float angel;
	//ダメージ受けましたよ
	public void Damage(){
		// Each call shifts x by -cos(angel) times an amplitude that shrinks with shakeTime: at 0.1
		// s the default is 0.025 - 0.01 = 0.015. damageUnit 2 uses 0.04 and half the angle step.
		float amount = 0.025f; //移動量
		float speed = 1f; //移動速度（小さい値の方が動きが細かくなる）

		if(GlobalParam.damageUnit[5] == 2){
			amount = 0.04f;
			speed = 0.5f;
		}

		shakeTime += Time.deltaTime;
		angel = angel + speed; //小さい値の方が動きが細かくなる
		float diffX = Mathf.Cos(angel);
		float diffXAmount = amount - (shakeTime / 10);
		if(diffXAmount < 0.0f){
			diffXAmount = 0.001f;
		}
		this.gameObject.transform.position 
			= new Vector3(this.gameObject.transform.position.x+(diffX * diffXAmount) * -1.0f,this.gameObject.transform.position.y, this.gameObject.transform.position.z);
		
		// Past 0.2 s the shake ends: the flag is cleared, the position restored and any
		// still-queued Damage calls cancelled.
		if(shakeTime > 0.2f){
			GlobalParam.damageUnit[5] = 0;
			angel = -1.0f;
			this.gameObject.transform.position = DefoltPos;
			shakeTime = 0.0f;
			CancelInvoke("Damage");
		}
	}

	public BattleControoler battleControoler;
	public void DeadAction(){
		// Skipped for the devil king; otherwise the enemy fades out and slot 5's state counters
		// and skill recharge are zeroed.
		if(!battleControoler.devilKingFlg){
			this.GetComponent<TweenAlpha>().Play();
			GlobalParam.upState[5,2] = 0;
			GlobalParam.downState[5,2] = 0;
			GlobalParam.otherState[5,2] = 0;
			GlobalParam.skillReCharge[5] = 0;
			GlobalParam.defUpState[5,2] = 0;
			GlobalParam.defDownState[5,2] = 0;
		}
	}

	/// <summary>
	/// States 2, 5, 6 and 7 share stateObj[2] and OtherStateFLg, and are told apart only by its
	/// sprite name.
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
}
