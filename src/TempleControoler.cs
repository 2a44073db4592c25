/*
 * Runs a temple screen where gold buys one of two luck effects. Update computes floorCount once
 * from saved clear progress, then handles clicks through the typewriter text. Each offer button
 * shows a price that grows with floorCount squared and opens the shared yes/no prompt with event
 * 5, which routes back to YesButton or NoButton here. YesButton charges for the stored magicType,
 * saves MagicEffect and gold, and schedules the flash and closing lines with Invoke. A saved
 * MagicEffect other than -1 makes both offers refuse, and timed ShowText calls bring back the
 * greeting.
 */
using UnityEngine;

public class TempleControoler : MonoBehaviour {
	/// <summary>
	/// テキスト
	/// </summary>
	public UILabel text;
	/// <summary>
	/// ジャッジボタン
	/// </summary>
	public GameObject JugeButton;
	/// <summary>
	/// 選ばれた寺院の種類
	/// </summary>
	private int magicType;
	/// <summary>
	/// エフェクトがなっているか
	/// </summary>
	private bool effectFlg;
	/// <summary>
	/// テキストを表示するか
	/// </summary>
	private bool textShowFlg;
	/// <summary>
	/// フロアカウント
	/// </summary>
	private int floorCount;//ダンジョンがクリアされた回数にかかわる
	/// <summary>
	/// フロアカウントを算出したかどうか
	/// </summary>
	private bool instanceFlg;
	/// <summary>
	/// Hidden while an offer is shown and reshown by ShowText.
	/// </summary>
	public GameObject menuButton;
	/// <summary>
	/// サウンド用のスクリプト
	/// </summary>
	public SoundController soundControoler;
	/// <summary>
	/// 最初のテキストかどうか
	/// </summary>
	private bool farstTextFlg;
	/// <summary>
	/// クリックしていいか
	/// </summary>
	private bool clickFlg;
	/// <summary>
	/// ポインター
	/// </summary>
	public GameObject pointer;
	/// <summary>
	/// Activated and faded in by ShowMagicEffect.
	/// </summary>
	public GameObject flashEff;
	/// <summary>
	/// テキスト指定
	/// </summary>
	string defaltTextJp ="サムエレ：\n幸薄き者よ、この寺院で何を求めるのです？";
	/// <summary>
	/// ShowText and Clock put this greeting back, in Japanese or English according to
	/// GlobalParam.langage.
	/// </summary>
	string defaltTextEn = "Samuele:\nO unfortunate one, what do you seek from this temple?";

	void Update () {
		// floorCount is computed only on the first frame and then cached for all price
		// calculations.
		if(!instanceFlg){
			//フロアカウントの算出
			int clearTotalCount = 0;

			int ClearCount = PlayerPrefs.GetInt("ClearDansion");
			this.floorCount = 1;
			// floorCount starts at 1 and rises by one for each area whose running clear total is
			// passed. With area sizes 3, 3, 3 and ClearDansion 5, the sum reaches 6 at the second
			// area, so floorCount ends at 2.
			for(int i = 0;i < MissionData.AreaDatas.GetLength(0);i++ ){
				clearTotalCount += MissionData.AreaDatas[i,0];
				if( (ClearCount + 1) <= clearTotalCount){
					break;
				}
				this.floorCount++;
			}

			if(PlayerPrefs.HasKey("ClearSPDansion")){
				// Every three special clears add 2, counting ClearSPDansion + 1: 5 clears give
				// (int)(6/3f) * 2 = 4.
				this.floorCount += (int)((PlayerPrefs.GetInt("ClearSPDansion")+1)/3f) * 2;//スペシャルダンジョンはクリアした場合、1周したかわりに２カウントとします
			}

			// After the normal ending, each of the five listed kill keys that exists adds 3.
			if(PlayerPrefs.HasKey("NormalGameEndFlg")){
				if(PlayerPrefs.HasKey("DemonKingKillFlg38")){
					this.floorCount += 3;
				}
				
				if(PlayerPrefs.HasKey("DemonKingKillFlg44")){
					this.floorCount += 3;
				}

				if(PlayerPrefs.HasKey("DemonKingKillFlg50")){
					this.floorCount += 3;
				}

				if(PlayerPrefs.HasKey("DemonKingKillFlg56")){
					this.floorCount += 3;
				}
				
				if(PlayerPrefs.HasKey("DemonKingKillFlg62")){
					this.floorCount += 3;
				}
			}

			this.instanceFlg = true;
		}

		// A click while text is showing calls Clock once typing has ended (clickFlg set by
		// TextFinish); otherwise it completes the typing at once.
		if(this.textShowFlg && Input.GetMouseButtonDown(0)){
			if(this.clickFlg){
				this.Clock();
				this.textShowFlg = false;
			}else{
				this.text.gameObject.GetComponent<TypewriterEffect>().Finish();
			}
		}
	}

	/// <summary>
	/// テキストを出力力
	/// </summary>
	void ShowText(){
		// Invoked by name after each dialogue; it brings back the menu and retypes the greeting.
		if(!this.menuButton.activeSelf){
			this.menuButton.SetActive(true);
		}
		this.text.gameObject.GetComponent<TypewriterEffect>().Finish();

		if(GlobalParam.langage == 0){
			this.text.text =　defaltTextJp;
		}else{
			this.text.text = defaltTextEn;
		}
		this.text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();

	}

	/// <summary>
	/// テキストを飛ばす
	/// </summary>
	void Clock(){
		// Acts only after TextFinish set clickFlg; it clears the flag and the pointer, then
		// retypes the greeting.
		this.text.gameObject.GetComponent<TypewriterEffect>().Finish();
		if(this.clickFlg){
			this.clickFlg = false;
			this.text.gameObject.GetComponent<TypewriterEffect>().Finish();

			if(GlobalParam.langage == 0){
				this.text.text =　defaltTextJp;
			}else{
				this.text.text = defaltTextEn;
			}
			this.text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();
			this.pointer.SetActive(false);
		}
	}

	/// <summary>
	/// ランダムで幸運を受ける確認画面を表示
	/// </summary>
	public void TorejyarAppearUpButton(){
		//呼び出し中以外
		if(!this.JugeButton.activeSelf){
			// Ignored while the prompt is up; otherwise the menu is hidden for the duration of the
			// dialogue.
			this.menuButton.SetActive(false);
			//テキストがウェイト中だったら飛ばす
			this.text.gameObject.GetComponent<TypewriterEffect>().Finish();

			// Offered only when no effect animation is running and the saved MagicEffect is -1.
			// Price is 10 + 2*floorCount², so 28 at floorCount 3.
			if(!this.effectFlg){//効果をもらっていなかったら
				if(PlayerPrefs.GetInt("MagicEffect") == -1){//効果が何もかかっていなかったら
					//確認画面を開く
					this.magicType = 1;
					//料金計算
					int gold = 10 + ((this.floorCount * this.floorCount)*2);
					//textを表示
					this.text.gameObject.GetComponent<TypewriterEffect>().Finish();

					if(GlobalParam.langage == 0){
						// [fff700] and [-] are label color markup around the price.
						this.text.text = "サムエレ：\n"+"[fff700]"+gold+"G"+"[-]を寄付し、小さき幸運を受けますか？(モンスターが宝箱を落とす確率UP)";
					}else{
						this.text.text = "Samuele:\nWould you like to donate [fff700]" + gold+"G"+ "[-], and receive a bit of luck?(increases the possibility that a monster will drop a Treasure Chest)";				
					}

					this.text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();

					//ジャッジボタンを表示
					this.JugeButton.SetActive(true);
					// Event 5 makes the prompt call this script's YesButton or NoButton.
					this.JugeButton.SendMessage("InstanceJugeButton",5);
				}else{
					//効果がすでにかかっていた場合

					//textを表示
					this.text.gameObject.GetComponent<TypewriterEffect>().Finish();

					if(GlobalParam.langage == 0){
						this.text.text = "サムエレ：\nなんと強欲な…\n幸運は一つしか授けることはできません";
					}else{
						this.text.text = "Samuele:\nHow greedy you are...\nBut I can only bestow one bit of luck.";				
					}

					this.text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();

				
					// With an effect already saved, a refusal is shown and the greeting returns
					// after 2.2 seconds.
					this.Invoke("ShowText",2.2f);
				}
			}
		}
	}

	/// <summary>
	/// アイテムレアアップを受ける確認画面を出す
	/// </summary>
	public void NiceItemUpButton(){
		//呼び出し中以外
		if(!this.JugeButton.activeSelf){
			this.menuButton.SetActive(false);
			//テキストがウェイト中だったら飛ばす
			this.text.gameObject.GetComponent<TypewriterEffect>().Finish();

			if(!this.effectFlg){//効果をもらっていなかったら
				// Same checks as the small-luck offer; price is 80 + 5*floorCount², so 125 at
				// floorCount 3.
				if(PlayerPrefs.GetInt("MagicEffect") == -1){//効果が何もかかっていなかったら
					//確認画面を開く
					this.magicType = 2;
					//料金計算
					int gold = 80 + ((this.floorCount * this.floorCount)*5);

					//textを表示
					this.text.gameObject.GetComponent<TypewriterEffect>().Finish();
					if(GlobalParam.langage == 0){
						this.text.text = "サムエレ：\n"+"[fff700]"+gold+"G"+"[-]を寄付し、大きな幸運を受けるか？(レア度の高いアイテム出現率UP)";
					}else{
						this.text.text = "Samuele:\nWould you like to donate [fff700]" + gold+"G"+ "[-], and receive a large amount of luck?(increases the possibility that you will find a highly rare Item)";				
					}
					this.text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();

					//ジャッジボタンを表示
					this.JugeButton.SetActive(true);
					this.JugeButton.SendMessage("InstanceJugeButton",5);
				}else{
					//効果がすでにかかっていた場合

					//textを表示
					this.text.gameObject.GetComponent<TypewriterEffect>().Finish();
					if(GlobalParam.langage == 0){
						this.text.text = "サムエレ：\nなんと強欲な…\n幸運は一つしか授けることはできません";
					}else{
						this.text.text = "Samuele:\nHow greedy you are...\nBut I can only bestow one bit of luck.";				
					}
					this.text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();
				
					this.Invoke("ShowText",2.2f);
				}
			}
		}
	}

	/// <summary>
	/// ジャッジボタンでyesを押した
	/// </summary>
	public void YesButton(){
		//料金設定
		int needGold= 0;
		// Recomputes the price from magicType using the same formulas as the two offer buttons, so
		// all three places must change together.
		switch(this.magicType){
			case 1:	//小さな幸運
				needGold = 10 + ((this.floorCount * this.floorCount)*2);
				break;
			case 2:		//大きな幸運
				needGold = 80 + ((this.floorCount * this.floorCount)*5);
				break;
		}

		//ジャッジボタンを非表示
		this.JugeButton.SetActive(false);
		this.text.gameObject.GetComponent<TypewriterEffect>().Finish();

		// With enough gold, effectFlg blocks new offers until EffectEnd, and MagicEffect and gold
		// are saved together. The flash follows at 1.5 seconds and the closing line at 3.5
		// seconds.
		if(needGold <= GlobalParam.haveGold){
			//その効果を使用
			this.effectFlg = true;
			PlayerPrefs.SetInt("MagicEffect",this.magicType);
			GlobalParam.haveGold -= needGold;
			PlayerPrefs.SetInt("HaveGold",GlobalParam.haveGold);
			PlayerPrefs.Save();

			//テキスト出力」
			this.text.gameObject.GetComponent<TypewriterEffect>().Finish();

			if(GlobalParam.langage == 0){
				this.text.text = "サムエレ：\nよろしい\nでは目を閉じなさい…";
			}else{
				this.text.text = "Samuele:\nVery well then\nNow close your eyes...";				
			}

			this.text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();

			//エフェクトを発動
			this.Invoke("ShowMagicEffect",1.5f);
			this.Invoke("EffectEnd",3.5f);
		}else{
			//テキスト出力」
			this.text.gameObject.GetComponent<TypewriterEffect>().Finish();
			
			if(GlobalParam.langage == 0){
				this.text.text = "サムエレ：\nGoldが足りないようですが…？";
			}else{
				this.text.text = "Samuele:\nIt appears that you do not have enough Gold...?";				
			}

			this.text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();
		
			// Short of gold, nothing is charged and the greeting returns after 1.8 seconds.
			this.Invoke("ShowText",1.8f);
		}
	}

	/// <summary>
	/// ジャッジボタンでnoを押した
	/// </summary>
	public void NoButton(){

		//テキスト出力」
		this.text.gameObject.GetComponent<TypewriterEffect>().Finish();

		if(GlobalParam.langage == 0){
			this.text.text = "サムエレ：\nあ、そうですか";
		}else{
			this.text.text = "Samuele:\nAh, I see.";	
		}

		this.text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();

		this.JugeButton.SetActive(false);
		// Lets Update handle clicks on this reply until the greeting returns.
		this.textShowFlg = true;

		this.Invoke("ShowText",1.15f);
	}

	/// <summary>
	/// 効果を実際に使った時の演出
	/// </summary>
	void ShowMagicEffect(){
		this.flashEff.gameObject.SetActive(true);
		this.flashEff.GetComponent<TweenAlpha>().Play();

		this.soundControoler.SoundPlay(38);
	}

	/// <summary>
	/// 効果の演出ブロック終了
	/// </summary>
	void EffectEnd(){

		//テキスト表示
		if(GlobalParam.langage == 0){
			this.text.text = "サムエレ：\n終わりましたよ";
		}else{
			this.text.text = "Samuele:\nIt is finished.";
		}


		// Clears effectFlg; the saved MagicEffect still makes the offers refuse while it is not
		// -1.
		this.textShowFlg = true;
		//演出のブロック終了
		this.effectFlg = false;

		this.Invoke("ShowText",1f);
	}


	/// <summary>
	///テキスト送り終了時
	/// </summary>
	public void TextFinish(){
		// The first call only records that it happened; later calls show the pointer and allow a
		// click to reach Clock.
		if(this.farstTextFlg){
			this.pointer.SetActive(true);
			this.clickFlg = true;
		}else{
			this.farstTextFlg = true;
		}
	}
}
