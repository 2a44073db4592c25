/*
 * Drives a shared two-button yes/no prompt. A caller activates this object and passes an event
 * number to InstanceJugeButton, which replays the button tweens and sets the captions for the
 * current language. For some events, when GlobalParam.autoFlg is on, it also presses a button
 * itself. YesButton and NoButton switch on the stored nowEvent and pass the choice to the battle,
 * temple, dungeon-select, level-up, training, castle or shop script for that event. Each handler
 * then deactivates the prompt unless its case asked to keep it open, so InstanceJugeButton must
 * run before either button is pressed.
 */
using UnityEngine;

public class JugeButtonController : MonoBehaviour {


	/// <summary>
	/// Yesボタンに入るラベル
	/// </summary>
	public UILabel yesButtonLabel;
	/// <summary>
	/// Noボタンに入るラベル
	/// </summary>
	public UILabel noButtonLabel;
	/// <summary>
	/// メインメッセージウィンドウのテキスト
	/// </summary>
	public UILabel messegeTextLabel;
	/// <summary>
	/// バトルのスクリプト
	/// </summary>
	public BattleControoler battleControoler;
	/// <summary>
	/// サウンド用のスクリプト
	/// </summary>
	public SoundController soundControoler;
	/// <summary>
	/// 現在発生しているイベント
	/// </summary>
	private int nowEvent;
	/// <summary>
	/// Source of the trap, chest and battle report logs that the buttons signal for events 0, 1 and
	/// 3.
	/// </summary>
	public SettingManerger setting;
	/// <summary>
	/// yes no ボタン
	/// </summary>
	public GameObject[] button;
	/// <summary>
	/// ユニットID
	/// </summary>
	public int unitID;
	/// <summary>
	/// テンプルコントローラー
	/// </summary>
	public TempleControoler templeControoler;
	/// <summary>
	/// ダンジョンセレクトのスクリプト
	/// </summary>
	public DansionSelectController dansinSelectControoler;
	/// <summary>
	/// レベルアップウィンドウのスクリプト
	/// </summary>
	public LvelUpWindow levelUpWindow;
	/// <summary>
	/// トレーニングサイトのスクリプト
	/// </summary>
	public TraningControoler traningControoler;
	/// <summary>
	/// 城のスクリプト
	/// </summary>
	public CassleControoler caselControoler;
	/// <summary>
	/// ショップのスクリプト
	/// </summary>
	public ShopControoler shopControoler;
	/// <summary>
	/// 非表示にしない
	/// </summary>
	private bool NoHideJugeFlg;

	/// <summary>
	/// Set only by NoButton's event 17; it blocks NoButton's second close check, which otherwise
	/// hides the prompt even when NoHideJugeFlg is set.
	/// </summary>
	private bool casseleNoHideFlg;
	
	/// <summary>
	/// 開く際のインスタンス
	/// </summary>
	/// <param name="eventNum"></param>
	void InstanceJugeButton(int eventNum){
		this.soundControoler.SoundPlay(34);
		// Both button handlers read nowEvent, so it must be stored before any auto-press below
		// calls them.
		this.nowEvent = eventNum;

		// Rewinding before Play makes the slide-in animation run again each time the prompt is
		// reopened.
		this.button[0].GetComponent<TweenPosition>().ResetToBeginning();
		this.button[1].GetComponent<TweenPosition>().ResetToBeginning();
		this.button[0].GetComponent<TweenPosition>().Play();
		this.button[1].GetComponent<TweenPosition>().Play();

		// Events without their own case here, for example 5 to 10 and 12 to 17, fall to the
		// default captions.
		switch(this.nowEvent){
			case 0://戦闘するか

				if(GlobalParam.langage == 0){
					this.yesButtonLabel.text = "戦う";
					this.noButtonLabel.text = "逃げる";
				}else{
					this.yesButtonLabel.text = "Fight";
					this.noButtonLabel.text = "Run";
				}


				//オートフラグがオンだったらYesを押す
				if(GlobalParam.autoFlg){
					// In auto mode the fight is accepted at once, and YesButton hides the prompt
					// within this same call.
					this.YesButton();
				}

				break;
			case 1://呪いの泉

				if(GlobalParam.langage == 0){
					this.yesButtonLabel.text = "浄化する";
					this.noButtonLabel.text = "無視する";
				}else{
					this.yesButtonLabel.text = "Cleanse";
					this.noButtonLabel.text = "Ignore";
				}

				//オートフラグがオンだったらNoを押す
				if(GlobalParam.autoFlg){
					// In auto mode the fountain is skipped through NoButton, which shows the
					// message and ends the event after one second.
					this.NoButton();
				}
				break;
			case 3://宝箱を開けるか
				if(GlobalParam.langage == 0){
					this.yesButtonLabel.text = "開ける";
					this.noButtonLabel.text = "開けない";
				}else{
					this.yesButtonLabel.text = "Open";
					this.noButtonLabel.text = "Don’t open";
				}
				//オートフラグがオンだったらYesを押す
				if(GlobalParam.autoFlg){
					this.YesButton();
				}
				break;
			case 4://どこから戻るか
				if(GlobalParam.langage == 0){
					this.yesButtonLabel.text = "先に進む";
					this.noButtonLabel.text = "街に戻る";
				}else{
					this.yesButtonLabel.text = "Go forward";
					this.noButtonLabel.text = "Return to town";
				}

				//オートフラグがオンだったらYesを押す
				if(GlobalParam.autoFlg){
					//次ダンジョンの確認をするか(オートフラグ)
					if(PlayerPrefs.GetInt("AutoFloorFlg") == 1){
						// With auto floor on, this reads the MissionDatas row for MissionID + 1.
						// It moves on if column 8 of that row is -1, or if the saved ClearDansion
						// count is at least MissionID + 1; otherwise the prompt waits for a press.
						// Example: MissionID 4 with ClearDansion 5 passes the check.
						if( (MissionData.MissionDatas[(GlobalParam.MissionID + 1),8] == -1) || (PlayerPrefs.GetInt("ClearDansion") >= GlobalParam.MissionID + 1) ){
							this.YesButton();
						}
					}
				}
				break;
			case 11:
				// Without a saved NewClass key for the unit, the buttons name the unit's two new
				// classes; with the key they read YES and NO.
				if(!PlayerPrefs.HasKey("NewClass"+this.unitID)){
					
					// NewClassUnitDatas holds two rows per unit: row unitID*2 belongs to Yes and
					// row unitID*2+1 to No, so unit 3 uses rows 6 and 7. Column 9 of each row
					// indexes the job name tables.
					int tmpNumYes = this.unitID * 2;
					int tmpNumNo = (this.unitID * 2) + 1;

					if(GlobalParam.langage == 0){
						this.yesButtonLabel.text = UnitData.JobNameJp[UnitData.NewClassUnitDatas[tmpNumYes,9]];
						this.noButtonLabel.text = UnitData.JobNameJp[UnitData.NewClassUnitDatas[tmpNumNo,9]];
					}else{
						this.yesButtonLabel.text = UnitData.JobNameEn[UnitData.NewClassUnitDatas[tmpNumYes,9]];
						this.noButtonLabel.text = UnitData.JobNameEn[UnitData.NewClassUnitDatas[tmpNumNo,9]];				
					}
					this.traningControoler.ShowJobChangeText(3,this.unitID,0);
				}else{
					this.traningControoler.ShowJobChangeText(1,this.unitID,0);
					this.yesButtonLabel.text = " YES";
					this.noButtonLabel.text = "NO";
				}
				break;

			default:
				this.yesButtonLabel.text = " YES";
				this.noButtonLabel.text = "NO";
				break;
		}
	}

	/// <summary>
	/// YESボタンの処理イベント
	/// </summary>
	public void YesButton(){
		this.soundControoler.SoundPlay(35);
		// Cleared on every press; the cases below set it when the prompt must stay active after
		// their handler runs.
		this.NoHideJugeFlg = false;
		switch(this.nowEvent){
			case 0:
				//戦うを選択 戦闘　開始５へ
				GlobalParam.StartEventFlg = true;
				break;

			case 1:
				//浄化する
				this.setting.reportTrapLog.startEventFlg = true;
				break;
			case 3:
				//宝箱を開ける
				this.setting.reportTorejarLog.TryOpenFlg = true;
				break;

			case 4:
				//次のエリアへ進む 一度城に戻って回復する
				GlobalParam.nextStep = GlobalParam.STEP.GAMERESTART;
				break;
			case 5:
				//寺院でYesを返す
				this.templeControoler.YesButton();
				break;
			case 6:
				//ダンジョンでデータを出す
				this.dansinSelectControoler.YesButton();
				break;
			case 7:
				//レベルアップでYesを返す
				this.levelUpWindow.YesButton();
				// Event 7 keeps the prompt here; on a successful level-up, LvelUpWindow.YesButton
				// deactivates the object in its jugeButton field.
				this.NoHideJugeFlg = true;
				break;
			case 8:
				this.caselControoler.MoreBloodYesButton();
				break;
			case 9:
				this.caselControoler.BloodRecoverUpYesButton();
				break;
			case 10:
				this.shopControoler.AllSellButtonYes();
				break;
			case 11:
				// This repeats InstanceJugeButton's NewClass key test, so the branch matches the
				// captions shown. Before unlocking, Yes picks class row unitID*2; after unlocking,
				// Yes restarts the job.
				if(!PlayerPrefs.HasKey("NewClass"+this.unitID)){
					//解放条件達成時
					int tmpClassType = this.unitID*2;
					this.traningControoler.ShowNewJob(this.unitID,tmpClassType,0);
				}else{
					//解放後
					this.traningControoler.RestartJob(this.unitID);
				}
				this.NoHideJugeFlg = true;
				// Clearing this global lets TeamWindow.UintWindowOpen open windows again.
				GlobalParam.WindowOpenFlg = false;
				break;
			case 12:
				//YESボタンのみ（クラス確認なし）
				this.traningControoler.StartJobChange();
				this.NoHideJugeFlg = true;
				break;
			case 13:
				//YESボタンのみ（クラス確認なし）
				this.traningControoler.StartJobChange();
				this.NoHideJugeFlg = true;
				break;
			case 14:
				//ステータスをおとしてもどすか確認
				this.traningControoler.RestartJob(this.unitID);
				break;
			case 15:
				//メダルリセットの最終確認
				this.caselControoler.MedalResetLastCheck();
				this.NoHideJugeFlg = true;
				break;
			case 16:
				//メダルをリセットする
				this.caselControoler.MedalResetYesButton();
				break;
		}
		// Hides the prompt unless a case above set the keep-open flag.
		if(!this.NoHideJugeFlg)
			this.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// NOボタンの処理イベント
	/// </summary>
	public void NoButton(){
		this.soundControoler.SoundPlay(35);
		this.NoHideJugeFlg = false;
		// Both keep-open flags start false on each press.
		this.casseleNoHideFlg = false;
		switch(this.nowEvent){
			case 0:
				//逃げるを選択
				this.setting.reportBattleLog.Escape();
				break;


			case 1:
				if(GlobalParam.langage == 0){
					this.messegeTextLabel.text = "泉を避けて通った";
				}else{
					this.messegeTextLabel.text = "You avoided the fountain and passed by it.";
				}
				// Clearing eventID and delaying CallEndEvent by one second lets the message show
				// before BattleControoler.EndEvent runs.
				GlobalParam.eventID = -1;
				this.Invoke("CallEndEvent",1.0f);
				break;
			case 3:
				if(GlobalParam.langage == 0){
					this.messegeTextLabel.text = "宝箱をあきらめた…";
				}else{
					this.messegeTextLabel.text = "Give up the Treasure Chest…";
				}
				// The chest is removed first, then the event ends after the same one-second delay.
				this.battleControoler.DellTorejyar();
				GlobalParam.eventID = -1;
				this.Invoke("CallEndEvent",1.0f);
				break;
			case 4:
				//街に帰る
				GlobalParam.nextStep = GlobalParam.STEP.GAMECLEAR;
				break;
			case 5:
				//寺院でNoを返す
				this.templeControoler.NoButton();
				break;
			case 6:
				//ダンジョンでデータを出す
				this.dansinSelectControoler.NoButton();
				break;
			case 7:
				this.traningControoler.CloseLevelUpWindow();
				break;
			case 8:
				this.caselControoler.MoreBloodNoButton();
				break;
			case 9:
				this.caselControoler.BloodRecoverUpNoButton();
				break;
			case 10:
				this.shopControoler.AllSellButtonNo();
				break;
			case 11:
				if(!PlayerPrefs.HasKey("NewClass"+this.unitID)){
					//解放条件達成時
					int tmpClassType = (this.unitID*2)+1;
					this.traningControoler.ShowNewJob(this.unitID,tmpClassType,1);
				}else{
					//解放後
					this.traningControoler.ClassChangeNoButton();
				}
				this.NoHideJugeFlg = true;
				GlobalParam.WindowOpenFlg = false;
				break;
			case 12:
				this.traningControoler.ClassChangeNoButton();
				this.NoHideJugeFlg = true;
				break;
			case 13:
				this.traningControoler.ClassChangeNoButton();
				this.NoHideJugeFlg = true;
				break;
			case 14:
				this.traningControoler.ClassChangeNoButton();
				break;
			case 15:
				this.caselControoler.BloodRecoverUpNoButton();
				break;
			case 16:
				this.caselControoler.BloodRecoverUpNoButton();
				break;
			case 17:
				//ウィンドウを閉じない
				this.NoHideJugeFlg = true;
				this.casseleNoHideFlg = true;
				break;
		}
		// The prompt closes when no case kept it. Even when one did, it still closes unless the
		// level-up window is waiting on text, the event is 12, or event 17 set casseleNoHideFlg.
		if(!this.NoHideJugeFlg){
			this.gameObject.SetActive(false);
		}else if(!this.levelUpWindow.waitShowTextFlg && this.nowEvent != 12 && !this.casseleNoHideFlg){
			this.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// イベント終了時にコールされる
	/// </summary>
	private void CallEndEvent(){
		// Invoked by name from NoButton, so renaming it silently stops the delayed event end.
		this.battleControoler.EndEvent();
	}
}
