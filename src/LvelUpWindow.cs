/*
 * Shows a unit's level-up screen and performs the purchase. GetData fills paired labels with the
 * unit's current stats and per-level gains, then sizes and places the character sprite. YesButton
 * is reached through the yes/no prompt and charges gold that grows with the square of the level.
 * It then saves the new level and gold and plays the effect, or replaces the message with a
 * not-enough-gold line. ShowLevelUpWindow clears waitShowTextFlg, which JugeButtonController reads
 * when deciding whether to close the prompt.
 */
using UnityEngine;

public class LvelUpWindow : MonoBehaviour {

    
	/// <summary>
    /// メインのウィンドウ
    /// </summary>
	public UnitWindowController unitWindowControoler;
	/// <summary>
	/// ステータス表示のラベル
	/// </summary>
	public UILabel[] StatsuLabel;
	/// <summary>
	/// キャラクター画像
	/// </summary>
	public UISprite charaSprite;
	/// <summary>
	/// ステータス表示用の色
	/// </summary>
	public Color[] textColor;
	/// <summary>
	/// ボタン上のテキスト
	/// </summary>
	public UILabel buttonText;
	/// <summary>
	/// キャラアトラス
	/// </summary>
	public UIAtlas charaAtlas;
	/// <summary>
	/// メッセージウィンドウのテキスト
	/// </summary>
	public UILabel messageText;

	/// <summary>
	/// バトル中のレベルアップ確認で使用するキャラクターの画像位置
	/// </summary>
	private Vector3 defaltVec;
	/// <summary>
	/// 画像位置を取得したか
	/// </summary>
	private bool getVecFlg;
	/// <summary>
	/// キャラクターID
	/// </summary>
	private int unitID;
	/// <summary>
	/// レベルアップエフェクト
	/// </summary>
	public GameObject LevelUpEffect;
	/// <summary>
	/// ボタン用スクリプト
	/// </summary>
	public GameObject jugeButton;
	/// <summary>
	/// SE再生用
	/// </summary>
	public SoundController soundControoler;
	/// <summary>
	/// トレーニングのスクリプトを入れておく
	/// </summary>
	public TraningControoler traningControoler;
	
	/// <summary>
	/// テキストが送られている間はYesNoボタンが出てこないように
	/// </summary>
	public bool waitShowTextFlg;

	/// <summary>
	/// ユニットのデータを取得し各ラベルに代入する
	/// </summary>
	/// <param name="_unitID"></param>
	private void GetData(int _unitID){
		// Kept for YesButton, which charges for and saves the last unit loaded here.
		this.unitID = _unitID;

		//最初だけ移動前の座標を取得する
		if(!getVecFlg){
			// The sprite's first position is captured once and reused as the base, so unit 7's
			// downward shift never builds up across calls.
			this.defaltVec = this.charaSprite.gameObject.transform.position;
			this.getVecFlg = true;
		}

		//ステータスデータを取得する
		int[] tmpStatsuDatas = GetState.GetUnitStatsu(this.unitID);
		int[] tmpStatsuPlusDatas = GetState.GetUnitStatsuLevelPlus(this.unitID);

		//各ステータスラベルに代入
		this.StatsuLabel[0].text = tmpStatsuDatas[4].ToString();
		this.StatsuLabel[1].text = tmpStatsuPlusDatas[4].ToString();
		this.StatsuLabel[2].text = tmpStatsuDatas[2].ToString();
		this.StatsuLabel[3].text = tmpStatsuPlusDatas[2].ToString();
		this.StatsuLabel[4].text = tmpStatsuDatas[0].ToString();
		this.StatsuLabel[5].text = tmpStatsuPlusDatas[0].ToString();
		this.StatsuLabel[6].text = tmpStatsuDatas[1].ToString();
		this.StatsuLabel[7].text = tmpStatsuPlusDatas[1].ToString();
		this.StatsuLabel[8].text = tmpStatsuDatas[3].ToString();
		this.StatsuLabel[9].text = tmpStatsuPlusDatas[3].ToString();

		//キャラクター画像が変わったら切り替える
		int tmpUnitID = this.unitID;
		// Unit 12 is drawn with unit 16's sprite name and scale row.
		if(this.unitID == 12) tmpUnitID = 16;
		// Column 0 is divided by 100 to give a scale factor: a value of 80 draws a 200-pixel-high
		// atlas sprite at 160.
		float tmpParam = EventData.SpriteParam[tmpUnitID,0]/100f;
		string _spriteName = string.Empty;
		_spriteName = "character_" + tmpUnitID;
		int _height = (int)(this.charaAtlas.GetSprite(_spriteName).height * tmpParam);
		int _width = (int)(this.charaAtlas.GetSprite(_spriteName).width * tmpParam);
		this.charaSprite.spriteName = _spriteName;
		this.charaSprite.height = _height;
		this.charaSprite.width = _width;

		if(this.unitID == 7){
			// Unit 7 sits 0.25 world units below the saved base; every other unit is placed
			// exactly at the base.
			this.charaSprite.gameObject.transform.position = new Vector3(this.defaltVec.x,this.defaltVec.y-0.25f,this.defaltVec.z);
		}else{
			this.charaSprite.gameObject.transform.position = this.defaltVec;
		}
	}

	/// <summary>
	/// yesボタン
	/// </summary>
	public void YesButton(){
		//既にエフェクトが表示されていないか確認
		if(GlobalParam.WindowOpenCount == 1){
			//現在のレベル
			int nowLevel = PlayerPrefs.GetInt("Unit"+this.unitID);
			
			//必要なゴールド
			int needGold = (UnitData.UnitDatas[this.unitID,8] * nowLevel * nowLevel) + 50;
			// Cost is column 8 of the unit's data times level squared, plus 50. For a rate of 10
			// at level 3 that is 10*9+50 = 140, and a class-changed unit pays (int)(140*1.5) =
			// 210.
			if(PlayerPrefs.HasKey("NewClass"+this.unitID))//転職したユニットは必要ゴールドが1.5倍になる
				needGold = (int)(needGold * 1.5f);

			//残金
			int buyGold = GlobalParam.haveGold - needGold;

			//残金が足りていればレベルアップ
			if(buyGold >= 0){


				//レベルアップさせる	
				this.LevelUpEffect.SetActive(true);
				// Rewinds the effect's tween so it replays on each level-up.
				this.LevelUpEffect.GetComponentInChildren<TweenPosition>().ResetToBeginning();
				this.LevelUpEffect.GetComponentInChildren<TweenPosition>().Play();


				//エフェクトのスクリプトを実行する
				this.LevelUpEffect.SendMessage("ShowEffect");

				//レベルを増やす
				nowLevel++;
				// The level is saved under Unit<id> and, for a class-changed unit, also under
				// NewUnit<class id>, keeping the two keys equal.
				PlayerPrefs.SetInt("Unit"+this.unitID,nowLevel);

				//残金をセーブ
				GlobalParam.haveGold = buyGold;
				PlayerPrefs.SetInt("HaveGold",GlobalParam.haveGold);

				if(PlayerPrefs.HasKey("NewClass"+this.unitID)){
					int tmpID = PlayerPrefs.GetInt("NewClass"+this.unitID);
					PlayerPrefs.SetInt("NewUnit"+tmpID,nowLevel);
				}

				PlayerPrefs.Save();

				//レベルアップフラグをON
				GlobalParam.lvevelUpEffFlg = true;
				this.soundControoler.SoundPlay(21);
				this.jugeButton.SetActive(false);

			}else if(!waitShowTextFlg){
				// Finishing the typewriter first flushes any half-typed line; this branch only
				// runs while no text is pending.
				this.messageText.gameObject.GetComponent<TypewriterEffect>().Finish();
				if(GlobalParam.langage == 0){
					this.messageText.text = "ゾルダン：\nGoldが足りんわ！";
				}else{
					this.messageText.text = "Zordan:\nYou don't have enough Gold!";				
				}
				this.messageText.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();		
			}
		}
	}

	/// <summary>
	/// テキスト送りの後にトレーニングのスクリプトから呼ばれる
	/// </summary>
	private void ShowLevelUpWindow(){
		// Called by name; clearing waitShowTextFlg lets JugeButtonController.NoButton close the
		// prompt again for events that asked to keep it.
		this.traningControoler.OpenLvelUpWindow(this.unitID);
		this.waitShowTextFlg = false;
	}
}
