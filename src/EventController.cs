/*
 * Runs a scripted dialogue scene over one range of text rows, taken either from the special-event
 * tables or from the story tables, depending on saved progress. Start chooses that range and sets
 * the background and background music. Update waits stanbyTime before it shows the first row.
 * After that, each row that Clock queues in nextNum is handled in order: CheckEvent fires the
 * scripted actions for the row, the text is typed out, and the speaker is highlighted. When the
 * index reaches the end of the range, EventEnd saves progress and fades out to the Main scene.
 * While effectFlg is set, all of this is paused until an End*Effect callback clears it.
 */
using UnityEngine;

public class EventController : MonoBehaviour {
	public UILabel text;
	public UISprite[] chara;
	public  GameObject soundButton;
	public GameObject pointer;
	public GameObject skipButton;
	public UISprite BackTexture;
	public UIAtlas charaAtlas;

	private AudioListener lisner;
	public UISprite backTexture;
	public SoundController soundControoler;
	public GameObject socialWindow;
	/// <summary>
	/// CheckEvent action 4 subtracts from this value, and Clock sets it back to zero on every
	/// advance.
	/// </summary>
	private float seanAddTime;
	private bool clickFlg;
	private bool waitFlg;		//文字表示中に立つフラグ
	private int nextNum;		//テキストの要素
	private int NowNum;
	private int eventEndTextNum;
	private bool goBattleFlg;
	private bool endingFlg;
	private bool eventEndFlg;
	private bool spEventFLg;
	public GameObject[] stageObj;

	/// <summary>
	/// Set once the start delay has run out. From then on, Update shows rows only when Clock queues
	/// them.
	/// </summary>
	private bool stanbyFlg;
	private float stanbyAddTime;
	private float stanbyTime = 1.0f;
	/// <summary>
	/// On-screen positions of the two portraits when the scene starts. ShowSprite adds each
	/// sprite's offsets to these, not to the current position.
	/// </summary>
	private Vector3[] defaltSpriteVec = new Vector3[2];
	/// <summary>
	/// Row of the action table where the next CheckEvent scan begins, so rows for text that has
	/// already been passed are not scanned again.
	/// </summary>
	private int contenueCount;
	/// <summary>
	/// Set by action 7. It stops automatic progress and the end check, and makes the judge button
	/// appear once the typing is done.
	/// </summary>
	private bool jugeFlg;
	public GameObject jugeButton;
	public AudioSource audio;
	public AudioClip frendAudio;
	public GameObject flashEff;
	public GameObject flashSlowEff;
	public GameObject blackEff;
	public Animation gate;
	/// <summary>
	/// True while a flash or blackout effect plays. Update returns at once while it is set, so
	/// clicks, progress and the back key are all ignored.
	/// </summary>
	private bool effectFlg;

	public GameObject holyLight;
	public GameObject blackFade;
	public GameObject SkipButtonObj;
	public Color[] color;
	private bool farstTextFlg;
	private bool flashEffReversFlg;
	private bool flashSlowEffReversFlg;



	void Start () {
		Time.timeScale = 1.0f;

		//sEndingフラグが立っていないなら
		if (!PlayerPrefs.HasKey("NormalGameEndFlg"))
		{
			//進行度が神殺しの時個別セーブに鍵を
			if (PlayerPrefs.GetInt("CurrentEvent") == 14 || (PlayerPrefs.GetInt("CurrentEvent") == 0 && PlayerPrefs.HasKey("Unit10")))  //神殺し後
			{
				//クリアフラグ追加
				PlayerPrefs.SetInt("NormalGameEndFlg", 1);
				// A save at event 14, or at event 0 while it holds Unit10, is marked as finished.
				// Because the flag is set here, the check below takes the special-event branch.
				PlayerPrefs.SetInt("CurrentEvent", 14);
			}
		}


		int seleCount = 0;
		int bloodNum = 0;
		int skillID = 0;
		int lv = 1;
		string nodeName = "";
		defaltSpriteVec[0] = chara[0].transform.position;
		defaltSpriteVec[1] = chara[1].transform.position;
		blackFade.SetActive(true);


		if (PlayerPrefs.HasKey("NormalGameEndFlg"))
		{

			int spNum = PlayerPrefs.GetInt("CheckSPEventID");
			
			// Column 0 of a control row is the first text index of that event, and the next row's
			// column 0 is the exclusive end. For example, starts of 40 and 75 give rows 40 to 74.
			nextNum = EventData.SPEventCntorrolData[spNum, 0];
			NowNum = nextNum;

			// The last control row has no next row, so its range ends at the length of the text
			// table for the current language.
			if (spNum >= EventData.SPEventCntorrolData.GetLength(0) - 1)
			{
				if (GlobalParam.langage == 0)
					eventEndTextNum = EventData.SPEventTextJP.GetLength(0);
				else
					eventEndTextNum = EventData.SPEventTextEn.GetLength(0);
			}
			else
				eventEndTextNum = EventData.SPEventCntorrolData[spNum + 1, 0];



			if (spNum == 1)
				stageObj[0].SetActive(true);
			else if (spNum == 2)
				stageObj[1].SetActive(true);

			// Only the first special event, ID 0, replaces the background sprite.
			if (PlayerPrefs.GetInt("CheckSPEventID") < 1)
				backTexture.spriteName = "back_" + EventData.SPEventCntorrolData[spNum, 3].ToString();

			spEventFLg = true;

		}
		else
		{
			nextNum = EventData.eventCntorrolData[GlobalParam.storyMissonID, 0];
			NowNum = nextNum;

			if (GlobalParam.storyMissonID >= EventData.eventCntorrolData.GetLength(0) - 1)
			{
				if (GlobalParam.langage == 0)
					eventEndTextNum = EventData.eventTextJp.GetLength(0);
				else
					eventEndTextNum = EventData.eventTextEn.GetLength(0);
			}
			else 
				eventEndTextNum = EventData.eventCntorrolData[GlobalParam.storyMissonID + 1, 0];



				
			backTexture.spriteName = "back_" + EventData.eventCntorrolData[GlobalParam.storyMissonID, 3].ToString();

		}
		


		//BGMの再生
		if (GlobalParam.storyMissonID == 14)
		{
			// Music choice, in order: event 14 uses type 3, special events from ID 1 use type 2,
			// and all other events use type 4. The very first story event before the game is
			// finished keeps the current music and hides the sound button instead.
			soundControoler.bgmType = 3;
			soundControoler.bgmChangeFlg = true;
		}
		else if (PlayerPrefs.GetInt("CheckSPEventID") >= 1)
		{
			soundControoler.bgmType = 2;
			soundControoler.bgmChangeFlg = true;
		}
		else if (GlobalParam.storyMissonID == 0 && !PlayerPrefs.HasKey("NormalGameEndFlg"))
		{
			soundButton.SetActive(false);
		}
		else
		{
			soundControoler.bgmType = 4;
			soundControoler.bgmChangeFlg = true;
		}
		
	}

	/// <summary>
	/// The left mouse button either advances (Clock) or, while text is still typing, finishes the
	/// typing at once.
	/// </summary>
	void Update () {
		if (effectFlg)
			return;

		if (Input.GetMouseButtonDown(0))
		{
			if (clickFlg)
				Clock();
			else
				text.gameObject.GetComponent<TypewriterEffect>().Finish();
		} 
		
		if (stanbyFlg)
		{
			// A nextNum of 0 means no row is queued, so this block runs only in the frame after
			// Clock queues the next row. The first row is shown by the start-delay branch instead.
			if (nextNum != 0 && !eventEndFlg && !jugeFlg)
			{
				// Reaching the end schedules EventEnd one second later. Setting eventEndFlg keeps
				// this from being scheduled again and keeps SkipButton from ending the event
				// twice.
				if (nextNum >= eventEndTextNum)
				{

					if (GlobalParam.storyMissonID == 14)
					{
						Invoke("EventEnd", 1.0f);
						eventEndFlg = true;
					}
					else
					{
						Invoke("EventEnd", 1.0f);
						eventEndFlg = true;
					}
				}
				else 
				{
					// The scripted actions run before the text is set. An action can return false,
					// which hides this row's text while its actions still take effect.
					bool showFlg = CheckEvent();

					if (showFlg)
					{
						if (GlobalParam.langage == 0)
						{
							if (spEventFLg)
								text.text = EventData.SPEventTextJP[nextNum,0];
							else
								text.text = EventData.eventTextJp[nextNum, 0];
						}
						else
						{
							if (spEventFLg)
								text.text = EventData.SPEventTextEn[nextNum, 0];
							else
								text.text = EventData.eventTextEn[nextNum, 0];
						}

						// Restarts the typewriter so the new string is revealed from its first
						// character.
						text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();

						if (spEventFLg)
						{
							// Column 1 of the Japanese table names the speaker for both languages,
							// so the English table needs no speaker column.
							if (EventData.SPEventTextJP[nextNum, 1] == "0")//登場キャラが右
								TalkEffect(0);
							else if (EventData.SPEventTextJP[nextNum, 1] == "1")//登場キャラが左
								TalkEffect(1);
							else if (EventData.SPEventTextJP[nextNum, 1] == "2")//ナレーション
								TalkEffect(2);
						}
						else
						{
							if (EventData.eventTextJp[nextNum, 1] == "0")//登場キャラが右
								TalkEffect(0);
							else if (EventData.eventTextJp[nextNum, 1] == "1")//登場キャラが左
								TalkEffect(1);
							else if (EventData.eventTextJp[nextNum, 1] == "2")//ナレーション
								TalkEffect(2);
						}
							
								
					}

					// NowNum records the current row even when its text was hidden, so Clock's
					// NowNum + 1 still steps forward one row. Setting nextNum back to 0 keeps the
					// row from being handled again.
					NowNum = nextNum;
					nextNum = 0;
				}
			}
			
		}
		else 
		{
			// Start delay of stanbyTime (1 s). When it runs out, the row that Start put in nextNum
			// and NowNum is shown.
			stanbyAddTime += Time.deltaTime;
			if (stanbyAddTime > stanbyTime)
			{
				stanbyFlg = true;
				bool showFlg = CheckEvent();
				
				text.gameObject.GetComponent<TypewriterEffect>().enabled = true;
				if (showFlg)
				{
					
					if (GlobalParam.langage == 0)
					{
						if (spEventFLg)
							text.text = EventData.SPEventTextJP[nextNum,0];
						else
							text.text = EventData.eventTextJp[nextNum, 0];
					}
					else
					{
						if (spEventFLg)
							text.text = EventData.SPEventTextEn[nextNum, 0];
						else
							text.text = EventData.eventTextEn[nextNum, 0];
					}
						 
					text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();

					if (spEventFLg)
					{
						if (EventData.SPEventTextJP[nextNum, 1] == "0")//登場キャラが右
							TalkEffect(0);
						else if (EventData.SPEventTextJP[nextNum, 1] == "1")//登場キャラが左
							TalkEffect(1);
						else if (EventData.SPEventTextJP[nextNum, 1] == "2")//ナレーション
							TalkEffect(2);
					}
					else
					{
						if (EventData.eventTextJp[nextNum, 1] == "0")//登場キャラが右
							TalkEffect(0);
						else if (EventData.eventTextJp[nextNum, 1] == "1")//登場キャラが左
							TalkEffect(1);
						else if (EventData.eventTextJp[nextNum, 1] == "2")//ナレーション
							TalkEffect(2);
					}
					
				}
				// NowNum already holds the first row from Start, so only the queued index needs
				// clearing here.
				nextNum = 0;
				
				
			}
		}

		//決定ボタンの表示を出す
		if (jugeFlg && !text.gameObject.GetComponent<TypewriterEffect>().isActive && !jugeButton.activeSelf)	//文字送りが終わっていて かつ 表示が出ていなかったら 表示を出す
		{
			jugeButton.SetActive(true);
		}


		//Androidのバックキー終了処理
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKey(KeyCode.Escape))
			{
				Application.Quit();
			}
		}
		

	}

	/// <summary>
	/// Scans the action table from contenueCount. Each row whose column 0 equals nextNum fires:
	/// column 1 is the action type, column 2 its parameter, column 3 equal to 1 hides the text, and
	/// column 4 is the value saved for a unit. The scan assumes the table is sorted by text index.
	/// </summary>
	bool CheckEvent()
	{
		bool showFlg = true;

		if (spEventFLg)
		{
			//イベント　ファイル管理
			for (int j = contenueCount; j < EventData.SPExEventNum.GetLength(0); j++)
			{
				//npcTextに Flgが立っているイベントが起こるテキストの要素が格納されていたら
				if (EventData.SPExEventNum[j, 0] == nextNum)
				{
					//メッセージを非表示にするイベントフラグが立っていたら
					if (EventData.SPExEventNum[j, 3] == 1)
						showFlg = false;

					switch (EventData.SPExEventNum[j, 1])
					{
						case 0://スプライト表示 右
							ShowSprite(j, 0);
							break;
						case 1://スプライト非表示　右
							// Fades the right portrait out. HideSprite0 deactivates it after 0.5
							// s, once the fade has had time to play.
							chara[0].gameObject.GetComponent<TweenAlpha>().PlayReverse();
							Invoke("HideSprite0", 0.5f);
							break;
						case 2://スプライト表示 左
							ShowSprite(j, 1);
							break;
						case 3://スプライト非表示　左
							chara[1].gameObject.GetComponent<TweenAlpha>().PlayReverse();
							Invoke("HideSprite1", 0.5f);
							break;

						case 4://テキストスピードの変更
							seanAddTime -= EventData.SPExEventNum[j, 2];
							break;

						case 5://プレイヤー入力場所
							break;

						case 6://攻撃アニメーション
							chara[1].gameObject.GetComponent<Animation>().Play();
							break;

						case 7://判定ボタン表示
							jugeFlg = true;
							break;

						case 8://仲間が起こるイベント
							audio.PlayOneShot(frendAudio);//仲間増加音
							// Saves "Unit" + column 2 with the value in column 4. For example, 3
							// and 1 store Unit3 = 1.
							PlayerPrefs.SetInt("Unit" + EventData.SPExEventNum[j, 2], EventData.SPExEventNum[j, 4]);
							break;

						case 9://フラッシュエフェクト終わったらBGM変更
							flashEff.SetActive(true);
							// Actions 9 to 12 and 14 set effectFlg, so Update stays paused until
							// EndFlashEffect, EndFlashSlowEffect or EndBlackFadeEffect clears it.
							effectFlg = true;
							soundControoler.BGMController(false);
							soundControoler.SoundPlay(37);
							break;
						case 10://スローフラッシュ
							flashSlowEff.SetActive(true);
							effectFlg = true;
							soundControoler.bgmType = 5;//空襲のBGM
							soundControoler.bgmChangeFlg = true;
							break;
						case 11://真っ黒になる
							blackEff.SetActive(true);
							effectFlg = true;
							break;
						case 12://神様登場
							flashSlowEff.SetActive(true);
							effectFlg = true;
							soundControoler.bgmType = 4;
							soundControoler.bgmChangeFlg = true;
							// Turns on the holy light 4.5 s after the slow flash starts.
							Invoke("HolyLightOn", 4.5f);
							break;
						case 13://ゲートがしまる
							// Slows the gate's close clip to 0.05 of its normal speed.
							gate.GetComponent<Animation>()["close"].normalizedSpeed = 0.05f;
							gate.Play("close");

							break;
						case 14://ドンッってなってから
							soundControoler.SoundPlay(24);
							flashSlowEff.SetActive(true);
							effectFlg = true;
							break;
						case 15://神様ＢGM
							soundControoler.bgmType = 4;
							soundControoler.bgmChangeFlg = true;
							break;

					}

					// When the next row belongs to another text index, the scan stops and saves j
					// as the starting point. If the table's last row matches, the loop simply ends
					// and contenueCount keeps its old value.
					if ((j + 1 < EventData.SPExEventNum.GetLength(0)) && (EventData.SPExEventNum[j + 1, 0] != nextNum))
					{
						contenueCount = j;
						break;
					}
				}
			}
		}
		else
		{
			//イベント　ファイル管理
			for (int j = contenueCount; j < EventData.exEventNum.GetLength(0); j++)
			{
				//npcTextに Flgが立っているイベントが起こるテキストの要素が格納されていたら
				if (EventData.exEventNum[j, 0] == nextNum)
				{
					//メッセージを非表示にするイベントフラグが立っていたら
					if (EventData.exEventNum[j, 3] == 1)
						showFlg = false;

					switch (EventData.exEventNum[j, 1])
					{
						case 0://スプライト表示 右
							ShowSprite(j, 0);
							break;
						case 1://スプライト非表示　右
							chara[0].gameObject.GetComponent<TweenAlpha>().PlayReverse();
							Invoke("HideSprite0", 0.5f);
							break;
						case 2://スプライト表示 左
							ShowSprite(j, 1);
							break;
						case 3://スプライト非表示　左
							chara[1].gameObject.GetComponent<TweenAlpha>().PlayReverse();
							Invoke("HideSprite1", 0.5f);
							break;

						case 4://テキストスピードの変更
							seanAddTime -= EventData.exEventNum[j, 2];
							break;

						case 5://プレイヤー入力場所
			
							break;

						case 6://攻撃アニメーション
							chara[1].gameObject.GetComponent<Animation>().Play();
							break;

						case 7://判定ボタン表示
							jugeFlg = true;
							break;

						case 8://仲間が起こるイベント
							audio.PlayOneShot(frendAudio);//仲間増加音
							PlayerPrefs.SetInt("Unit" + EventData.exEventNum[j, 2], EventData.exEventNum[j, 4]);
							break;

						case 9://フラッシュエフェクト終わったらBGM変更
							flashEff.SetActive(true);
							effectFlg = true;
							soundControoler.BGMController(false);
							soundControoler.SoundPlay(37);
							break;
						case 10://スローフラッシュ
							flashSlowEff.SetActive(true);
							effectFlg = true;
							soundControoler.bgmType = 5;//空襲のBGM
							soundControoler.bgmChangeFlg = true;
							break;
						case 11://真っ黒になる
							blackEff.SetActive(true);
							effectFlg = true;
							break;

					}

					//次に処理する　配列が、同じセリフ数の配列でなかったら
					if ((j + 1 < EventData.exEventNum.GetLength(0)) && (EventData.exEventNum[j + 1, 0] != nextNum))
					{
						contenueCount = j;
						break;
					}
				}						
			}
		}

		return showFlg;
	}
	

	void HolyLightOn()
	{
		holyLight.SetActive(true);
	}


	void HideSprite0()
	{
		chara[0].gameObject.SetActive(false);
	}

	void HideSprite1()
	{
		chara[1].gameObject.SetActive(false);
	}

	public void EventEnd()
	{
		// A special event moves CheckSPEventID forward, and the stage-select screen reads that ID;
		// it also clears a pending NextEventID, which would bring the player straight back here.
		// A story event instead copies NextEventID into CurrentEvent.
		if (spEventFLg)
		{
			int spNum = PlayerPrefs.GetInt("CheckSPEventID");
			spNum++;
			PlayerPrefs.SetInt("NextEventID", 0);

			//次のステージでこのステージ選択を表示させる
			PlayerPrefs.SetInt("CheckSPEventID", spNum);

			// When the special ID reaches 3, unit 12 is added with its items set, and 5 is added
			// to StanbyBloodNum.
			if (spNum == 3)
			{
				PlayerPrefs.SetInt("Unit12", 1);
				PlayerPrefs.SetInt("UnitItem0_12", 0);
				PlayerPrefs.SetInt("UnitItem1_12", 376);
				PlayerPrefs.SetInt("UnitItem2_12", 2090);
				PlayerPrefs.SetInt("HaveItem2073", 0);
				PlayerPrefs.SetInt("HaveItem2090", 0);

				//初回加入ボーナス
				int bloodNum = PlayerPrefs.GetInt("StanbyBloodNum") + 5;
				PlayerPrefs.SetInt("StanbyBloodNum", bloodNum);
			}

		}
		else
		{
			// Runs before storyMissonID is reset at the end of this method, because CheckUnitAdd
			// reads the current mission's control row.
			CheckUnitAdd();

			//進行度のセーブ
			int currentEventIDNum = PlayerPrefs.GetInt("NextEventID");
			PlayerPrefs.SetInt("CurrentEvent", currentEventIDNum);
			PlayerPrefs.SetInt("NextEventID", 0);
		}



		//ストーリーフラグが立っていなかったら
		if (!PlayerPrefs.HasKey("OpningEvenEndFlg"))
			PlayerPrefs.SetInt("OpningEvenEndFlg", 1);

		//神殺しのイベント終了フラグ
		if (GlobalParam.storyMissonID == 14)
			PlayerPrefs.SetInt("NormalGameEndFlg", 1);
		

		GlobalParam.storyMissonID = -1;

		PlayerPrefs.Save();

		//黒まで暗くする

		blackFade.GetComponent<TweenAlpha>().ResetToBeginning();
		// Fades the black overlay from clear to opaque. SeanChangeMain loads Main 0.5 s later,
		// once the screen is dark.
		blackFade.GetComponent<TweenAlpha>().from = 0.0f;
		blackFade.GetComponent<TweenAlpha>().to = 1.0f;
		blackFade.GetComponent<TweenAlpha>().Play();

		Invoke("SeanChangeMain", 0.5f);
		
	}

	/// <summary>
	/// Column 1 of the mission's control row is a unit number, with -1 meaning no unit. Column 2 is
	/// the value saved for that unit. For example, 5 and 1 write Unit5 = 1, UnitItem0_5 = 0,
	/// UnitItem1_5 = 376 and UnitItem2_5 = -1.
	/// </summary>
	void CheckUnitAdd()
	{
		//仲間増加イベントがあったら
		if (EventData.eventCntorrolData[GlobalParam.storyMissonID, 1] != -1)
		{
			PlayerPrefs.SetInt("Unit" + EventData.eventCntorrolData[GlobalParam.storyMissonID, 1], EventData.eventCntorrolData[GlobalParam.storyMissonID, 2]);
			PlayerPrefs.SetInt("UnitItem0_" + EventData.eventCntorrolData[GlobalParam.storyMissonID, 1], 0);
			PlayerPrefs.SetInt("UnitItem1_" + EventData.eventCntorrolData[GlobalParam.storyMissonID, 1], 376);
			PlayerPrefs.SetInt("UnitItem2_" + EventData.eventCntorrolData[GlobalParam.storyMissonID, 1], -1);
		}
	}

	//スタート画面に戻る
	void SeanChangeMain()
	{
		PlayerPrefs.Save();

		Application.LoadLevel("Main");
	}

	//エンディング画面への移行
	void SeanChangeEnding()
	{
		// Sets the step the game returns to before the ending scene is loaded.
		GlobalParam.nextStep = GlobalParam.STEP.TITLE;
		Application.LoadLevel("EndingEvent");
	}

	private void Clock()
	{
		// Finishes the current line first, so a click never leaves text half typed.
		text.gameObject.GetComponent<TypewriterEffect>().Finish();

		if (clickFlg)
		{
			// Queues the next row. Update shows it on a later frame, and clickFlg stays false
			// until TextFinish sets it again.
			nextNum = NowNum + 1;
			clickFlg = false;
			seanAddTime = 0.0f;
			soundControoler.SoundPlay(36);

			// While a judge is pending, the pointer stays visible.
			if (!jugeFlg)
			pointer.SetActive(false);
		}


	}

	//スキップボタン
	public void SkipButton()
	{
		// If the event has already ended, by an earlier skip or by reaching the last row, the skip
		// is ignored.
		if (!eventEndFlg)
		{
			SkipButtonObj.GetComponent<Animation>().Play();

			EventEnd();
			eventEndFlg = true;
		}
		
	}

	//スプライトの表示
	void ShowSprite(int exEventNum, int side)
	{

		//sideの側に非アクティブになっていたら
		if (!chara[side].gameObject.activeSelf)
		{
			// Fades the portrait in only when it was hidden. A portrait already on screen just
			// swaps to the new image.
			chara[side].gameObject.SetActive(true);
			chara[side].gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
			chara[side].gameObject.GetComponent<TweenAlpha>().Play();
		}

		
		

		int height = 0;
		int width = 0;
		int textureID = 0;
		if (spEventFLg)
			textureID = EventData.SPExEventNum[exEventNum, 2];
		else
			textureID = EventData.exEventNum[exEventNum, 2];

		// SpriteParam columns: 0 is scale in percent, 1 is vertical offset, 2 is a facing flag,
		// and 4 is horizontal offset; both offsets are in hundredths. For example, 80 with a 500 ×
		// 300 atlas sprite gives a 400 × 240 portrait.
		float magnification = EventData.SpriteParam[textureID, 0] / 100.0f;

		string homeStrName = "";
		//キャラクターのサイズ
		
		if (side == 0)
		{
			// The facing flag has opposite meanings on the two sides: 1 flips the right portrait
			// but leaves the left one unflipped, so the same value mirrors the two images against
			// each other.
			if(EventData.SpriteParam[textureID, 2] == 1)//右側
				chara[side].flip = UIBasicSprite.Flip.Horizontally;
			else//回転しない
				chara[side].flip = UIBasicSprite.Flip.Nothing;
		}
		else
		{
			if (EventData.SpriteParam[textureID, 2] == 1)//左側
				chara[side].flip = UIBasicSprite.Flip.Nothing;
			else//回転しないと回転
				chara[side].flip = UIBasicSprite.Flip.Horizontally;
		}

		homeStrName = "character_" + textureID.ToString();
		height = (int)(charaAtlas.GetSprite(homeStrName).height * magnification);
		width = (int)(charaAtlas.GetSprite(homeStrName).width * magnification);

		//キャラクター画像の変更
		chara[side].spriteName = homeStrName;
		chara[side].height = height;
		chara[side].width = width;

		//座標の変更
		float posX = EventData.SpriteParam[textureID, 4] / 100.0f;
		// The horizontal offset is mirrored for the left portrait. For example, 50 moves the right
		// portrait +0.5 and the left one -0.5.
		if (side == 1)
			posX *= -1;

		chara[side].transform.position = new Vector3(defaltSpriteVec[side].x + posX, defaltSpriteVec[side].y + EventData.SpriteParam[textureID, 1] / 100.0f, defaltSpriteVec[side].z);
	}


	//テキストが表示終わった
	public void TextFinish()
	{
		// The first call only sets farstTextFlg. From the second call on, each call shows the
		// pointer and allows a click to advance.
		if (farstTextFlg)
		{
			pointer.SetActive(true);
			clickFlg = true;
		}
		else
		{
			farstTextFlg = true;
		}
	}


	//会話時のエフェクトの変更
	void TalkEffect(int side)
	{
		// The speaker is drawn on top (depth 2) in color[0], and the other portrait goes behind in
		// color[1].
		if (side == 0)//登場キャラが右
		{
			chara[0].depth = 2;
			chara[1].depth = 1;
			chara[0].color = color[0];
			chara[1].color = color[1];
			text.pivot = UIWidget.Pivot.TopLeft;
		}
		else if(side == 1)//登場キャラが左
		{
			chara[1].depth = 2;
			chara[0].depth = 1;
			chara[1].color = color[0];
			chara[0].color = color[1];
			text.pivot = UIWidget.Pivot.TopLeft;
		}
		else if (side == 2)//ナレーション
		{
			// Narration dims both portraits, shows the whole text at once and centres it.
			chara[1].color = color[1];
			chara[0].color = color[1];
			text.gameObject.GetComponent<TypewriterEffect>().Finish();
			text.pivot = UIWidget.Pivot.Center;
		}
	}

	public void EndFlashEffect()
	{
		// The first call plays the flash back out in reverse; the next call clears effectFlg and
		// resumes the scene. The flag is never reset.
		if (flashEffReversFlg)
		{
			effectFlg = false;
		}
		else
		{
			flashEffReversFlg = true;
			flashEff.GetComponent<TweenAlpha>().PlayReverse();
		}
	}

	public void EndFlashSlowEffect()
	{
		if (flashSlowEffReversFlg)
		{
			effectFlg = false;
		}
		else
		{
			flashSlowEffReversFlg = true;
			flashSlowEff.GetComponent<TweenAlpha>().PlayReverse();
}
	}

	public void EndBlackFadeEffect()
	{
		// A single call resumes the scene, because the blackout has no reverse phase.
		effectFlg = false;
	}
	
}
