/*
 * Runs the castle dialogue screen: a character's text is typed out in Japanese when
 * GlobalParam.langage is 0 and in English otherwise, and the menu, the yes/no button object and
 * other windows are shown or hidden around it. CheckEvent picks the first step: leave for the
 * Event scene, award pending medals, or show the default greeting. Update then waits for clicks to
 * move the award dialogue forward. The upgrade and medal-reset flows all follow the same pattern.
 * A prompt opens jugeButton with a numeric code, a Yes handler spends BloodPoint from PlayerPrefs
 * and saves, and delayed Invoke calls show the result and then return to ShowText. Every change to
 * BloodPoint is copied into ShowGold.nowBloodNum so the shown counter follows it.
 */
using UnityEngine;

public class CassleControoler : MonoBehaviour {

	public UILabel text;
	private bool clickFlg;
	/// <summary>
	/// Seconds that must pass before a click can move the dialogue forward. stanbyAddTime counts up
	/// toward this value in Update.
	/// </summary>
	private float stanbyTime = 1.0f;
	private float stanbyAddTime;
	private float seanAddTime;
	/// <summary>
	/// Set after pending medals have been awarded. While it is true, the next click after the
	/// standby time restores the default text.
	/// </summary>
	private bool textWaintFlg;
	public GameObject pointer;
	public ShowGold showBloodScript;
	public SoundController soundControoler;
	public GameObject rankingWindow;
	public LeaderBoardController leaderBoradControoler;
	public GameObject medalResetButton;
	/// <summary>
	/// Set by CheckEvent when StanbyBloodNum is above zero. While it is true, Update waits to award
	/// those medals.
	/// </summary>
	private bool bloodPlusFlg;
	public GameObject charaObj;

	public GameObject statePlate;

	private string defaltTextJp = "クラウス：\n私が手伝えることはあるか？";
	private string defaltTextEn = "Klaus:\nIs there anything I can do to help?";
	/// <summary>
	/// TextFinish ignores its first call and uses this flag to record that the first call has
	/// happened.
	/// </summary>
	private bool farstTextFlg;

	public ItemColectionWindowControoler itemCollectionControoler;

	public GameObject menueButton;

	public GameObject jugeButton;
	public GameObject flashEff;
	public UILabel rankingMedalLabel;

	// Use this for initialization
	void Start () {
		// ClearDansion is compared with the last row index of MissionData.MissionDatas. For
		// example, with 10 rows, a value of 9 or more loads the Event scene right away, unless the
		// CheckSPEventID key already exists.
		if(PlayerPrefs.GetInt("ClearDansion") >= MissionData.MissionDatas.GetLength(0)-1 && !PlayerPrefs.HasKey("CheckSPEventID")){
			Application.LoadLevel("Event");
		}
	}

	// Update is called once per frame
	void Update () {
		// Nothing here runs until the TrainingTyutorealFlg2 key exists.
		if(PlayerPrefs.HasKey("TrainingTyutorealFlg2")){
			if(bloodPlusFlg){
				// A click before the standby time has passed only completes the text being typed.
				// On every other frame the timer counts up, so the award needs a later click made
				// after the timer passes stanbyTime.
				if(Input.GetMouseButtonDown(0) && stanbyAddTime < stanbyTime){
					text.gameObject.GetComponent<TypewriterEffect>().Finish();
				}else{
					stanbyAddTime += Time.deltaTime;
					if(stanbyAddTime >= stanbyTime && Input.GetMouseButtonDown(0)){
						stanbyAddTime = 0;
						// ShowBloodPlusText(1) reads StanbyBloodNum for its message, so it must
						// run before that key is set to zero further down.
						ShowBloodPlusText(1);
						bloodPlusFlg = false;

						// The pending amount is added to both TotalMedal and BloodPoint. For
						// example, TotalMedal 40, BloodPoint 12 and a pending 5 give 45 and 17,
						// and the pending value becomes 0.
						int totalMedal = PlayerPrefs.GetInt("TotalMedal");
						totalMedal += PlayerPrefs.GetInt("StanbyBloodNum");
						PlayerPrefs.SetInt("TotalMedal",totalMedal);
						if(PlayerPrefs.HasKey("Sinin")){
							leaderBoradControoler.ScorePost(totalMedal,0);
						}

						int bPoint = PlayerPrefs.GetInt("BloodPoint");
						bPoint += PlayerPrefs.GetInt("StanbyBloodNum");
						PlayerPrefs.SetInt("BloodPoint",bPoint);
						PlayerPrefs.SetInt("StanbyBloodNum",0);
						PlayerPrefs.Save();
						// Setting this starts ShowGold counting the displayed number toward the
						// new balance.
						showBloodScript.nowBloodNum = bPoint;

						textWaintFlg = true;
					}
				}
			}else{
				if(!textWaintFlg){
					if(Input.GetMouseButtonDown(0)){
						text.gameObject.GetComponent<TypewriterEffect>().Finish();
					}
				}else{
					// The timer starts again from zero after the award, so a second full standby
					// must pass before the click that brings back the greeting.
					stanbyAddTime += Time.deltaTime;
						if(stanbyAddTime >= stanbyTime && Input.GetMouseButtonDown(0)){
							textWaintFlg = false;
							stanbyAddTime = 0;
							ShowText();
						}
				}
			}
		}
	}

	/// <summary>
	/// The medal-reset button appears only when NormalGameEndFlg exists and MedalResetFlg does not.
	/// Because MedalResetYesButton sets MedalResetFlg, the button stays hidden after a reset.
	/// </summary>
	private void ShowText(){
		text.gameObject.GetComponent<TypewriterEffect>().Finish();
		if(GlobalParam.langage == 0){
			text.text = defaltTextJp;
		}else{
			text.text = defaltTextEn;
		}
		text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();

		if(!menueButton.activeSelf){
			menueButton.SetActive(true);
		}
		if(!PlayerPrefs.HasKey("MedalResetFlg") && PlayerPrefs.HasKey("NormalGameEndFlg")){
			medalResetButton.SetActive(true);
		}else{
			medalResetButton.SetActive(false);
		}
	}

	/// <summary>
	/// A non-zero NextEventID takes priority and leaves the scene. Otherwise pending medals start
	/// the award dialogue with the menu hidden, and if there are none, the greeting is shown.
	/// </summary>
	public void CheckEvent(){
		int nextEventID = PlayerPrefs.GetInt("NextEventID");
		int stanbyBloodNum = PlayerPrefs.GetInt("StanbyBloodNum");

		clickFlg = false;
		if(nextEventID != 0){
			statePlate.SetActive(false);
			GlobalParam.storyMissonID = nextEventID;
			Application.LoadLevel("Event");
		}else if(stanbyBloodNum > 0 && nextEventID == 0){
			ShowBloodPlusText(0);
			charaObj.SetActive(true);
			menueButton.SetActive(false);
			bloodPlusFlg = true;
		}else{
			charaObj.SetActive(true);
			ShowText();
		}
	}

	/// <summary>
	/// Does nothing while jugeButton is active, so text during a yes/no prompt is not replaced. num
	/// 0 shows the first award message, and any other value shows the amount from StanbyBloodNum.
	/// </summary>
	private void ShowBloodPlusText(int num){
		if(!jugeButton.activeSelf){
			text.gameObject.GetComponent<TypewriterEffect>().Finish();
			if(GlobalParam.langage == 0){
				if(num == 0){
					text.text = "クラウス：\n新しいアイテムを見つけたようだな";
				}else{
					text.text = "クラウス：\nこのアイテムであれば勲章を[fff700]"+PlayerPrefs.GetInt("StanbyBloodNum").ToString()+"個[-]与えよう";
				}
			}else{
				if(num == 0){
					text.text = "Klaus:\nIt appears you've found a new Item.";
				}else{
					text.text = "Klaus:\nFor this Item, I'll give you [fff700]"+PlayerPrefs.GetInt("StanbyBloodNum").ToString()+"[-] Medals.";
				}
			}
			text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();
		}
	}

	/// <summary>
	/// Only calls after the first one show the pointer and set clickFlg. Every call brings the menu
	/// back if it is hidden.
	/// </summary>
	public void TextFinish(){
		if(farstTextFlg){
			pointer.SetActive(true);
			clickFlg = true;
		}else{
			farstTextFlg = true;
		}

		if(!menueButton.activeSelf){
			menueButton.SetActive(true);
		}
	}

	/// <summary>
	/// Ignored while a yes/no prompt is open. The menu is hidden while the collection window is
	/// shown.
	/// </summary>
	public void OpenColectionWindow(){
		if(!jugeButton.activeSelf){
			itemCollectionControoler.gameObject.SetActive(true);
			itemCollectionControoler.CallShopItemWindow(0);
			menueButton.SetActive(false);
		}	
	}
	/// <summary>
	/// Closing is blocked while GlobalParam.WindowOpenFlg is true.
	/// </summary>
	public void CloseColectionWindow(){
		if(!GlobalParam.WindowOpenFlg){
			itemCollectionControoler.gameObject.SetActive(false);
			menueButton.SetActive(true);
		}	
	}

	/// <summary>
	/// The offered level is BloodHaveMaxNum+1, and its cost is NeedBloodMaxNum at that index. If
	/// the index reaches the table length, only a refusal is shown and no prompt opens. For
	/// example, with 6 entries and BloodHaveMaxNum 5, nowLevel is 6 and the player is refused.
	/// Otherwise jugeButton opens with code 8.
	/// </summary>
	public void MoreBloodButton(){
		if(!jugeButton.activeSelf){
			int nowLevel = PlayerPrefs.GetInt("BloodHaveMaxNum")+1;

			text.gameObject.GetComponent<TypewriterEffect>().Finish();
			if(nowLevel >= UnitData.NeedBloodMaxNum.GetLength(0)){
				if(GlobalParam.langage == 0){
					text.text = "クラウス：\nこれ以上は増やせないな";
				}else{
					text.text = "Klaus:\nIt can not be increased more than now.";
				}
			}else{
				if(GlobalParam.langage == 0){
					text.text = "クラウス：\n勲章を[fff700]"+UnitData.NeedBloodMaxNum[nowLevel].ToString()+"個[-]使って\n血の癒しの使用回数を[fff700]"+nowLevel.ToString()+"回[-]にするか？";
				}else{
					text.text = "Klaus:\nDo you want to use [fff700]"+UnitData.NeedBloodMaxNum[nowLevel].ToString()+"[-] Medals to increase the number of times you can use the healing of blood?";
				}
				jugeButton.SetActive(true);
				menueButton.SetActive(false);
				jugeButton.SendMessage("InstanceJugeButton",8);
			}
			text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();
		}
	}

	/// <summary>
	/// The level is read again from PlayerPrefs instead of being passed in. On success the cost is
	/// taken off and the new level is saved before the flash and sounds play. For example,
	/// BloodPoint 30 with cost 20 leaves 10. FinishMoreBlood runs one second later. If the player
	/// cannot pay, a message shows and the greeting returns after 1.5 seconds.
	/// </summary>
	public void MoreBloodYesButton(){
		int nowLevel = PlayerPrefs.GetInt("BloodHaveMaxNum")+1;
		int bPoint = PlayerPrefs.GetInt("BloodPoint");

		if(bPoint >= UnitData.NeedBloodMaxNum[nowLevel]){
			bPoint -= UnitData.NeedBloodMaxNum[nowLevel];
			PlayerPrefs.SetInt("BloodPoint",bPoint);
			PlayerPrefs.SetInt("BloodHaveMaxNum",nowLevel);
			PlayerPrefs.Save();
			showBloodScript.nowBloodNum = bPoint;
			flashEff.SetActive(true);
			flashEff.GetComponent<TweenAlpha>().Play();
			soundControoler.SoundPlay(38);
			Invoke("FinishMoreBlood",1.0f);
			soundControoler.SoundPlay(24);
		}else{
			text.gameObject.GetComponent<TypewriterEffect>().Finish();
			if(GlobalParam.langage == 0){
				text.text = "クラウス：\n勲章が足りないようだな";
			}else{
				text.text = "Klaus:\nIt appears you don't have enough Medals";
			}
			text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();
			Invoke("ShowText",1.5f);
		}
	}
	/// <summary>
	/// The saved level has already gone up, so nowLevel here is the level after it. Three outcomes
	/// follow: the last level was reached, the next level can be paid for and is offered again with
	/// code 8, or the next level cannot be paid for. In the first and last cases the greeting
	/// returns after 1.5 seconds.
	/// </summary>
	private void FinishMoreBlood(){
		int nowLevel = PlayerPrefs.GetInt("BloodHaveMaxNum")+1;
		int bPoint = PlayerPrefs.GetInt("BloodPoint");

		if(nowLevel >= UnitData.NeedBloodMaxNum.GetLength(0)){
			text.gameObject.GetComponent<TypewriterEffect>().Finish();
			if(GlobalParam.langage == 0){
				text.text = "クラウス：\nよし、増やしたぞ！";
			}else{
				text.text = "Klaus:\nAlright, I've increased it";
			}
			text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();
			Invoke("ShowText",1.5f);
		}else if(bPoint >= UnitData.NeedBloodMaxNum[nowLevel]){
			text.gameObject.GetComponent<TypewriterEffect>().Finish();
			if(GlobalParam.langage == 0){
				text.text = "クラウス：\nよし、増やしたぞ！\n勲章を[fff700]"+UnitData.NeedBloodMaxNum[nowLevel].ToString()+"個[-]使って\n血の癒しの使用回数を[fff700]"+nowLevel.ToString()+"回[-]にするか？";
			}else{
				text.text = "Klaus:\nAlright, I've increased it.\nDo you want to use [fff700]"+UnitData.NeedBloodMaxNum[nowLevel].ToString()+"[-] Medals to increase the number of times you can use the healing of blood?";
			}
			text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();

			jugeButton.SetActive(true);
			menueButton.SetActive(false);
			jugeButton.SendMessage("InstanceJugeButton",8);
		}else{
			text.gameObject.GetComponent<TypewriterEffect>().Finish();
			if(GlobalParam.langage == 0){
				text.text = "クラウス：\nよし、増やしたぞ！";
			}else{
				text.text = "Klaus:\nAlright, I've increased it";
			}
			text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();
			Invoke("ShowText",1.5f);
		}


	}

	/// <summary>
	/// Restores the greeting and the menu directly instead of calling ShowText, so the reset
	/// button's visibility stays as it was.
	/// </summary>
	public void MoreBloodNoButton(){
		text.gameObject.GetComponent<TypewriterEffect>().Finish();
		if(GlobalParam.langage == 0){
			text.text = defaltTextJp;
		}else{
			text.text = defaltTextEn;
		}
		text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();
		menueButton.SetActive(true);
	}

	/// <summary>
	/// Works like MoreBloodButton, but BloodRecoverPoint is two-dimensional: column 0 is the medal
	/// cost and column 1 is the new recovery amount. The prompt uses code 9.
	/// </summary>
	public void BloodRecoverUpButton(){
		if(!jugeButton.activeSelf){
			int nowLevel = PlayerPrefs.GetInt("BloodRecoverLevel")+1;

			text.gameObject.GetComponent<TypewriterEffect>().Finish();
			if(nowLevel >= UnitData.BloodRecoverPoint.GetLength(0)){
				if(GlobalParam.langage == 0){
					text.text = "クラウス：\nこれ以上は増やせないな";
				}else{
					text.text = "Klaus:\nIt can not be increased more than now.";
				}
			}else{
				if(GlobalParam.langage == 0){
					text.text = "クラウス：\n勲章を[fff700]"+UnitData.BloodRecoverPoint[nowLevel,0].ToString()+"個[-]使って\n血の癒しの回復量を[fff700]"+UnitData.BloodRecoverPoint[nowLevel,1].ToString()+"[-]にするか？";
				}else{
					text.text = "Klaus:\nUse [fff700]"+UnitData.BloodRecoverPoint[nowLevel,0].ToString()+"[-] medals and increase amount recovered by Healings of Blood to [fff700]"+UnitData.BloodRecoverPoint[nowLevel,1].ToString()+"[-]?";
				}
				jugeButton.SetActive(true);
				menueButton.SetActive(false);
				jugeButton.SendMessage("InstanceJugeButton",9);
			}
			text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();
		}
	}

	/// <summary>
	/// Same flow as MoreBloodYesButton, using column 0 of BloodRecoverPoint for the cost.
	/// FinishloodRecover runs one second later.
	/// </summary>
	public void BloodRecoverUpYesButton(){
		int nowLevel = PlayerPrefs.GetInt("BloodRecoverLevel")+1;
		int bPoint = PlayerPrefs.GetInt("BloodPoint");

		if(bPoint >= UnitData.BloodRecoverPoint[nowLevel,0]){
			bPoint -= UnitData.BloodRecoverPoint[nowLevel,0];
			PlayerPrefs.SetInt("BloodPoint",bPoint);
			PlayerPrefs.SetInt("BloodRecoverLevel",nowLevel);
			PlayerPrefs.Save();
			showBloodScript.nowBloodNum = bPoint;
			flashEff.SetActive(true);
			flashEff.GetComponent<TweenAlpha>().Play();
			soundControoler.SoundPlay(38);
			Invoke("FinishloodRecover",1.0f);
			soundControoler.SoundPlay(24);
		}else{
			text.gameObject.GetComponent<TypewriterEffect>().Finish();
			if(GlobalParam.langage == 0){
				text.text = "クラウス：\n勲章が足りないようだな";
			}else{
				text.text = "Klaus:\nIt appears you don't have enough Medals";
			}
			text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();
			Invoke("ShowText",1.5f);
		}
	}
	/// <summary>
	/// Same three outcomes as FinishMoreBlood, with the follow-up offer using code 9.
	/// </summary>
	private void FinishloodRecover(){
		int nowLevel = PlayerPrefs.GetInt("BloodRecoverLevel")+1;
		int bPoint = PlayerPrefs.GetInt("BloodPoint");

		if(nowLevel >= UnitData.BloodRecoverPoint.GetLength(0)){
			text.gameObject.GetComponent<TypewriterEffect>().Finish();
			if(GlobalParam.langage == 0){
				text.text = "クラウス：\nよし、増やしたぞ！";
			}else{
				text.text = "Klaus:\nAlright, I've increased it.";
			}
			text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();
			Invoke("ShowText",1.5f);
		}else if(bPoint >= UnitData.BloodRecoverPoint[nowLevel,0]){
			text.gameObject.GetComponent<TypewriterEffect>().Finish();
			if(GlobalParam.langage == 0){
				text.text = "クラウス：\nよし、増やしたぞ！\n勲章を[fff700]"+UnitData.BloodRecoverPoint[nowLevel,0].ToString()+"個[-]使って\n血の癒しの回復量を[fff700]"+UnitData.BloodRecoverPoint[nowLevel,1].ToString()+"[-]にするか？";
			}else{
				text.text = "Klaus:\nAlright, I've increased it.\nUse [fff700]"+UnitData.BloodRecoverPoint[nowLevel,0].ToString()+"[-] medals and increase amount recovered by Healings of Blood to [fff700]"+UnitData.BloodRecoverPoint[nowLevel,1].ToString()+"[-]?";
			}
			text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();

			jugeButton.SetActive(true);
			menueButton.SetActive(false);
			jugeButton.SendMessage("InstanceJugeButton",9);
		}else{
			text.gameObject.GetComponent<TypewriterEffect>().Finish();
			if(GlobalParam.langage == 0){
				text.text = "クラウス：\nよし、増やしたぞ！";
			}else{
				text.text = "Klaus:\nAlright, I've increased it.";
			}
			text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();
			Invoke("ShowText",1.5f);
		}


	}
	/// <summary>
	/// Restores the greeting and the menu without changing the reset button.
	/// </summary>
	public void BloodRecoverUpNoButton(){
		text.gameObject.GetComponent<TypewriterEffect>().Finish();
		if(GlobalParam.langage == 0){
			text.text = defaltTextJp;
		}else{
			text.text = defaltTextEn;
		}
		text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();
		menueButton.SetActive(true);
	}

	/// <summary>
	/// The Japanese display adds a counter suffix to TotalMedal. The score is posted again each
	/// time this opens, but only when the Sinin key exists.
	/// </summary>
	public void OpenRankingWindow(){
		if(!jugeButton.activeSelf){
			rankingWindow.SetActive(true);
			menueButton.SetActive(false);
			if(GlobalParam.langage == 0){
				rankingMedalLabel.text = PlayerPrefs.GetInt("TotalMedal").ToString()+"個";
			}else{
				rankingMedalLabel.text = PlayerPrefs.GetInt("TotalMedal").ToString();
			}

			int totalMedal = PlayerPrefs.GetInt("TotalMedal");
			if(PlayerPrefs.HasKey("Sinin")){
				leaderBoradControoler.ScorePost(totalMedal,0);
			}
		}
	}

	public void CloseRankingWindow(){
		if(!GlobalParam.WindowOpenFlg){
			rankingWindow.SetActive(false);
			menueButton.SetActive(true);
		}
	}

	/// <summary>
	/// Opens the first reset confirmation with code 15. MedalResetLastCheck below opens the second
	/// one with code 16.
	/// </summary>
	public void MedalResetButton(){
		text.gameObject.GetComponent<TypewriterEffect>().Finish();
		if(GlobalParam.langage == 0){
			text.text = "クラウス：\n今まで使用した勲章を全てリセットするか？\n※勲章をリセットすると血の癒しの使用回数と血の癒しの回復量が初期状態に戻ります。また、クラスチェンジしている騎士は初期クラスに戻ります。";
		}else{
			text.text = "Klaus:\nReset all the medals used so far?\n*Resetting your medals will reset the number of Healings of Blood uses available and the amount Healing of Blood recovers to their initial states. Also, knights who have changed classes will revert to their starting class.";
		}
		text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();
		jugeButton.SetActive(true);
		menueButton.SetActive(false);
		jugeButton.SendMessage("InstanceJugeButton",15);
	}

	public void MedalResetLastCheck(){
		text.gameObject.GetComponent<TypewriterEffect>().Finish();
		if(GlobalParam.langage == 0){
			text.text = "クラウス：\n勲章リセットは１回しかできないが、それでもやるか？";
		}else{
			text.text = "Klaus:\nMedals can be reset only once. Proceed?";
		}
		text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();
		jugeButton.SetActive(true);
		menueButton.SetActive(false);
		jugeButton.SendMessage("InstanceJugeButton",16);
	}

	/// <summary>
	/// Every medal ever earned becomes spendable again, because BloodPoint is set to TotalMedal.
	/// Both upgrade levels go back to their starting values, and MedalResetFlg is set so ShowText
	/// hides the reset button from then on.
	/// </summary>
	public void MedalResetYesButton(){
		PlayerPrefs.SetInt("BloodHaveMaxNum",1);
		PlayerPrefs.SetInt("BloodRecoverLevel",0);
		
		int nowTotalMedal = PlayerPrefs.GetInt("TotalMedal");
		PlayerPrefs.SetInt("BloodPoint",nowTotalMedal);
		PlayerPrefs.SetInt("MedalResetFlg",1);

		PlayerPrefs.SetInt("ClassChangeNum",0);
		// Only units that have a NewClass key are changed: the key is deleted and Unit+i is set to
		// 30.
		for(int i=0;i<UnitData.UnitDatas.GetLength(0);i++){
			if(PlayerPrefs.HasKey("NewClass"+i)){
				PlayerPrefs.DeleteKey("NewClass"+i);
				PlayerPrefs.SetInt("Unit"+i,30);
			}
		}

		PlayerPrefs.Save();
		showBloodScript.nowBloodNum = nowTotalMedal;
		flashEff.SetActive(true);
		flashEff.GetComponent<TweenAlpha>().Play();
		soundControoler.SoundPlay(38);
		Invoke("FinishMedalReset",1.0f);
		soundControoler.SoundPlay(24);
	}

	/// <summary>
	/// Shows the reset confirmation, then brings back the greeting after 1.5 seconds.
	/// </summary>
	public void FinishMedalReset(){
		text.gameObject.GetComponent<TypewriterEffect>().Finish();
		if(GlobalParam.langage == 0){
			text.text = "クラウス：\nよし、リセットしたぞ";
		}else{
			text.text = "Klaus:\nOK! Medals reset!";
		}
		text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();
		Invoke("ShowText",1.5f);
	}
}
