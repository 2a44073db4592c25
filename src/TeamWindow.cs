/*
 * Builds and edits a mission party of up to five members. Start counts saved front-row and
 * back-row slots, then builds the plates. generateMissionMemberPlate rereads the members and
 * stacks one UnitPlate per member below startPlate, adding an add-member plate while fewer than
 * five are set. SetMemberID appends a chosen unit and UnitCancel removes one and shifts later
 * slots left; both then destroy all plates and rebuild them. setMemberID, SetMembar, the
 * TeamPositon<i> keys and GlobalParam's row counts must change together, and
 * GlobalParam.WindowOpenCount decides which window actions may run.
 */
using UnityEngine;

public class TeamWindow : MonoBehaviour {

	/// <summary>
	/// Number of filled slots, and also the index where the next chosen unit is written.
	/// </summary>
	public int　SetMembar;
	/// <summary>
	/// ユニットを確認のウィンドウのオブジェクト
	/// </summary>
	public GameObject unitWindow;
	/// <summary>
	/// チームリストのオブジェクト
	/// </summary>
	public GameObject TeamPlate;
	/// <summary>
	/// チームをプレートを生成
	/// </summary>
	public GameObject generatePlate;
	/// <summary>
	/// キャラの詳細ウィンドウ
	/// </summary>
	public GameObject detealWindow;
	/// <summary>
	/// 味方追加ボタンのプレハブ
	/// </summary>
	public GameObject unitChoicePlate;
	/// <summary>
	/// チームウィンドウの原点
	/// </summary>
	private Vector3 defaltVec;
	/// <summary>
	/// ユニットウィンドウのスクリプト
	/// </summary>
	public UnitWindowController unitWindowController;
	/// <summary>
	/// 一パことのインスタンスをとったかどうか
	/// </summary>
	private bool instanceFlg;
	/// <summary>
	/// ミッションメンバーのIDを格納しておく
	/// </summary>
	int[] setMemberID = new int[]{-1,-1,-1,-1,-1};
	/// <summary>
	/// 警告ウィンドウ
	/// </summary>
	public GameObject arratWindow;
	/// <summary>
	/// 経験プレートのスタート位置
	/// </summary>
	public GameObject startPlate;
	/// <summary>
	/// プレートの間隔
	/// </summary>
	public float margin;
	/// <summary>
	/// 戻るボタン
	/// </summary>
	public GameObject backButton;
	/// <summary>
	/// バトルコントローラー
	/// </summary>
	public BattleControoler battleControoler;
	/// <summary>
	/// 警告ウィンドウのラベル
	/// </summary>
	public UILabel arrartLabel;

	/// <summary>
	/// Slot keys holding 0 count as front and 1 as back; any other value, such as the -1 written
	/// for emptied slots, counts toward neither row.
	/// </summary>
	void Start () {
		//よく使うから最初からとっておく
		
		GlobalParam.FrontMemberNum = 0;
		GlobalParam.BackMemberNum = 0;

		for(int i = 0; i < 5;i++){
			if(PlayerPrefs.GetInt("TeamPositon"+i) == 0){
				GlobalParam.FrontMemberNum++;
			}else if(PlayerPrefs.GetInt("TeamPositon"+i) == 1){
				GlobalParam.BackMemberNum++;
			}
		}
		this.generateMissionMemberPlate();
	}
	
	/// <summary>
	/// 現在の選択クルートをStateAssetに渡す
	/// </summary>
	private void DataInstance(){
		// Members are packed into setMemberID in order, skipping -1 entries. Each unit's map
		// position is copied from the TeamPositon key at its original index i.
		int[] tmpMenber = GetState.GetMissionMember();//ミッションメンバーの取得

		this.SetMembar = 0;
		for(int i = 0; i < tmpMenber.Length;i++){
			if(tmpMenber[i] != -1){
				this.setMemberID[this.SetMembar] = tmpMenber[i];

				PlayerPrefs.SetInt("UnitPos"+tmpMenber[i],PlayerPrefs.GetInt("TeamPositon"+i));//マップに表示するユニットのポジションを登録しておく

				this.SetMembar++;	
				
			}
		}
		// The global gets this same array instance, so later edits to setMemberID are visible
		// through it.
		GlobalParam.tmpSetMember = this.setMemberID;
	}
	
	/// <summary>
	/// チームに設定されている全プレート削除
	/// </summary>
	private void DellListPlate(){
		// Both plate types under TeamPlate are destroyed, so the rebuild starts from an empty
		// list.
		UnitPlate[] plates =  this.TeamPlate.GetComponentsInChildren<UnitPlate>();
		foreach(UnitPlate plate in plates){
			Destroy(plate.gameObject);
		}	
		UnitChoicePlate[] choicePlate =  this.TeamPlate.GetComponentsInChildren<UnitChoicePlate>();
		foreach(UnitChoicePlate plate in choicePlate){
			Destroy(plate.gameObject);
		}
	}
	
	/// <summary>
	/// 再度プレートを生成する
	/// </summary>
	public void generateMissionMemberPlate(){

		// Resetting the count to 0 lets UintWindowOpen and UnitCancel run again after each
		// rebuild.
		GlobalParam.WindowOpenCount = 0;
		
		this.DataInstance();

		//プレートの配置
		//get state から 現時点での確立パーティを取得
		for(int i = 0; i < this.SetMembar; i++){

			GameObject plate = Instantiate(this.generatePlate) as GameObject;
			plate.transform.parent = TeamPlate.transform;
			plate.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
			
			plate.GetComponent<UnitPlate>().choiceFlg = true;
			
			// Plate i sits i*margin below startPlate; with a margin of 0.3, the third plate (i=2)
			// is 0.6 lower.
			Vector3 platepos = new Vector3(this.startPlate.transform.position.x,this.startPlate.transform.position.y-(i * this.margin),this.startPlate.transform.position.z);
			plate.transform.position = platepos;

			// The stored unit ID is converted to an index before the plate is initialised with it
			// and its slot.
			int tmpSetMember = GetState.CheckUnitIDIndex(this.setMemberID[i]);

			//生成したプレートを初期化	
			plate.GetComponent<UnitPlate>().InstancePlate(tmpSetMember,i,0);
			plate.GetComponent<UnitPlate>().detealWindow = this.detealWindow.GetComponent<UnitDetealWindow>();

		}
		if(this.SetMembar < 5){
			//追加ボタンを作る
			GameObject next = Instantiate(this.unitChoicePlate) as GameObject;
			next.transform.parent = TeamPlate.transform;
			next.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
			
			// The add-member plate takes the next free row, with x set to 0 instead of the start
			// plate's x.
			Vector3 platepos = new Vector3(0,this.startPlate.transform.position.y-(this.SetMembar * this.margin),this.startPlate.transform.position.z);
			next.transform.position = platepos;
		}
	}
	
	
	/// <summary>
	/// 右側一覧で選択したキャラクターIDを取得しStateAssetに連絡
	/// </summary>
	/// <param name="ID">I.</param>
	public void SetMemberID(int ID){
		//スペシャルダンジョンではHPを引き継ぐ
		if(Application.loadedLevelName == "SPDansion"){
			// In the special dungeon, the unit's current HP is carried into the battle row at the
			// slot it is about to fill.
			GlobalParam.BattleData[this.SetMembar,3] = GlobalParam.nowMemberHP[ID];
		}

		this.setMemberID[this.SetMembar] = ID;
		GlobalParam.tmpSetMember = this.setMemberID;
		GetState.SetAdventureMenber(this.setMemberID);

		// New members go to the front row while it has fewer than three; after that they go to the
		// back row.
		if(GlobalParam.FrontMemberNum < 3){
			PlayerPrefs.SetInt("TeamPositon"+this.SetMembar,0);
			PlayerPrefs.SetInt("UnitPos"+ID,0);
			GlobalParam.FrontMemberNum++;
		}else{
			PlayerPrefs.SetInt("TeamPositon"+this.SetMembar,1);
			PlayerPrefs.SetInt("UnitPos"+ID,1);
			GlobalParam.BackMemberNum++;
		}


		// The slot count advances only after its old value has been used as the index above.
		this.SetMembar++;

		this.DellListPlate();

		this.UnitWindowClose();

		this.generateMissionMemberPlate();

		if(GlobalParam.DansionSpecialFlg)	SPDansionReport.ShowPlayerPlate();
	}

	/// <summary>
	/// ユニットウィンドウを展開
	/// </summary>
	public void UintWindowOpen(){
		//ユニットウィンドウの起動
		if((GlobalParam.WindowOpenCount == 0 ) && (!GlobalParam.WindowOpenFlg)){
			// Opens only from a count of 0 with no window flag set, raising the count to 1, the
			// value UnitWindowClose checks before closing.
			GlobalParam.WindowOpenCount++;
			this.unitWindow.SetActive(true);

			this.backButton.SetActive(false);
			this.unitWindowController.ShowUnitWindow(0);
			this.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// ユニットウィンドウを閉じる
	/// </summary>
	public void UnitWindowClose(){
		//ユニットウィンドウの削除	
		if(GlobalParam.WindowOpenCount == 1 )
		{
			this.unitWindow.SetActive(false);
			this.backButton.SetActive(true);

			GlobalParam.WindowOpenCount--;
		}
	}

	/// <summary>
	/// 選択をキャンセルするボタンを押したとき
	/// </summary>
	/// <param name="ID">I.</param>
	public void UnitCancel(int ID){

		//なにもウィンドウが展開していないとき
		if(GlobalParam.WindowOpenCount == 0 ){
			// Runs only when no window is open. The first pass clears the matching ID and shifts
			// each later slot's TeamPositon key down by one; the second pass packs the remaining
			// IDs to the front.
			int tmpSetNum = 0;
			bool tmpFlg = false;
			//削除
			for(int i = 0;i < this.setMemberID.Length;i++){
				if(this.setMemberID[i] == ID){
					this.setMemberID[i] = -1;
					tmpFlg = true;	
					// The removed unit's row count is reduced by its saved slot value; any value
					// other than 0 is treated as back row.
					if(PlayerPrefs.GetInt("TeamPositon"+i) == 0){
						GlobalParam.FrontMemberNum--;
					}else{
						GlobalParam.BackMemberNum--;
					}
					if(this.setMemberID.Length-1 == i){
						PlayerPrefs.SetInt("TeamPositon"+i,-1);
					}
				}else if(tmpFlg){
					int tmpGroupID = PlayerPrefs.GetInt("TeamPositon"+i);
					int tmpSetGroupID = i-1;
					// Example: removing slot 1 copies key 2 into 1, key 3 into 2 and so on, and
					// the last slot gets -1, matching the packed IDs.
					PlayerPrefs.SetInt("TeamPositon"+tmpSetGroupID,tmpGroupID);
					if(this.setMemberID.Length-1 == i){
						PlayerPrefs.SetInt("TeamPositon"+i,-1);
					}

				}
			}
			
			//再格納 左に寄せる処理
			for(int i = 0; i < this.SetMembar;i++){
				if(this.setMemberID[i] != ID && this.setMemberID[i] != -1){
					this.setMemberID[tmpSetNum] = this.setMemberID[i];
					tmpSetNum++;
				}
			}
			//余った部分に-1を代入
			for(int i = tmpSetNum;i < this.SetMembar; i++){
				// Slots freed by packing are reset to -1.
				this.setMemberID[i] = -1;
			}

			GetState.SetAdventureMenber(this.setMemberID);
			//グローバルに代入
			GlobalParam.tmpSetMember = this.setMemberID;

			this.SetMembar--;
			this.DellListPlate();
			this.generateMissionMemberPlate();
			if(GlobalParam.DansionSpecialFlg)	SPDansionReport.ShowPlayerPlate();

		}
	}

	/// <summary>
	/// num 0 selects the front-row limit message and any other value the back-row one. Opening
	/// raises WindowOpenCount, which blocks UintWindowOpen and UnitCancel until the count returns
	/// to 0.
	/// </summary>
	public void ShowArrartWindow(int num){

		if(num == 0){
			if(GlobalParam.langage == 0){
				this.arrartLabel.text = "前列は3人までです";
			}else{
				this.arrartLabel.text = "You can choose up to 3 knights for the front row.";				
			}
		}else{
			if(GlobalParam.langage == 0){
				this.arrartLabel.text = "後列は3人までです";
			}else{
				this.arrartLabel.text = "You can choose up to 3 knights for the back row.";				
			}
		}
		//ウィンドウを開く
		GlobalParam.WindowOpenCount++;
		this.arratWindow.SetActive(true);
	}
}
