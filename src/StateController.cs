using UnityEngine;

/// <summary>
/// The dungeon scene's steps. Other scripts ask for a step through GlobalParam.nextStep; each frame
/// a newly asked step becomes GlobalParam.nowStep and is acted on once. BattleControoler walks and
/// runs the events in GAME and walks to the stairs in CLEARMOVE. DansionCollider and the tutorial
/// talks set nowStep themselves while nextStep stays as it was, so only a change of nextStep is
/// acted on.
/// </summary>
public class StateController : MonoBehaviour {

	public BattleControoler battleControoler;
	/// <summary>
	/// 結果ウィンドウ(ResultController)。非表示で置いておく
	/// </summary>
	public GameObject resultWindow;
	/// <summary>
	/// GameTextShowで出す文字
	/// </summary>
	public UILabel gameTextLabel;

	private GlobalParam.STEP tmpStep = GlobalParam.STEP.NONE;

	static string[] gameTextJp = new string[]{"探索開始！","フロアクリア！","探索終了","全滅…","ボス出現！"};
	static string[] gameTextEn = new string[]{"Start!","Floor clear!","Back to town","Your party fell...","A boss appears!"};

	/// <summary>
	/// Sets up the floor before any Start: its distance to the stairs and the first step, GAME. A new
	/// run starts with nothing found; the next floor of the same run (restartFlg) keeps what was found.
	/// </summary>
	void Awake()
	{
		if(!GlobalParam.restartFlg)
		{
			GlobalParam.getGold = 0;
			GlobalParam.getItemCount = 0;
			GlobalParam.itemOverFlg = false;
			GlobalParam.getcommonItemNum = 0;
			GlobalParam.getUncommonItemNum = 0;
			GlobalParam.getRareItemNum = 0;
			GlobalParam.getSRareItemNum = 0;
			GlobalParam.getRegendItemNum = 0;
		}

		//階段までの距離
		if(GlobalParam.DansionSpecialFlg)
		{
			GlobalParam.Distance = SPDansionReport.DansionSpecialMissonData[GlobalParam.SpecialDansionID % 3,0];
		}
		else
		{
			GlobalParam.Distance = MissionData.MissionDatas[GlobalParam.MissionID,0];
		}

		GlobalParam.eventID = -1;
		GlobalParam.StartEventFlg = false;
		// A party that fell inside a vortex of darkness left it unfinished; no floor starts in one.
		SPDansionReport.startEventFlg = false;
		SPDansionReport.enemyCount = 0;
		GlobalParam.holyEffFlg = false;
		GlobalParam.nowStep = GlobalParam.STEP.NONE;
		GlobalParam.nextStep = GlobalParam.STEP.GAME;
	}

	void Update()
	{
		if(GlobalParam.nextStep != tmpStep)
		{
			tmpStep = GlobalParam.nextStep;
			GlobalParam.nowStep = GlobalParam.nextStep;

			switch(GlobalParam.nowStep)
			{
			case GlobalParam.STEP.GAME:
				GameStart();
				break;
			case GlobalParam.STEP.CLEARMOVE:
				GameTextShow(1);
				break;
			case GlobalParam.STEP.GAMECLEAR:
				GameClear();
				break;
			case GlobalParam.STEP.GAMEOVER:
				GameOver();
				break;
			case GlobalParam.STEP.GAMERESTART:
				GameRestart();
				break;
			}
		}
	}

	/// <summary>
	/// Sets the speed that the skip button shows and, on the first visit, starts the dungeon
	/// tutorial talk.
	/// </summary>
	void GameStart()
	{
		if(GlobalParam.skipFlg)
		{
			if(PlayerPrefs.GetInt("PlaySpeedType") == 1){Time.timeScale = 2f;}
			else{Time.timeScale = 1.65f;}
		}
		else
		{
			Time.timeScale = 1.2f;
		}

		GameTextShow(0);

		if(!PlayerPrefs.HasKey("TrainingTyutorealFlg4"))
		{
			battleControoler.talkFlg = true;
			EventTalkLog.battleControoler = battleControoler;
			battleControoler.tyutorealSprite.SetActive(true);
			battleControoler.tyutorealSprite.GetComponent<TweenPosition>().ResetToBeginning();
			battleControoler.tyutorealSprite.GetComponent<TweenPosition>().Play();
			// 10 and 11 are the stairs and altar talks; this talk only needs an ID with no event of
			// its own, so the party stands still until the talk sets it back to -1.
			GlobalParam.eventID = 9;
			battleControoler.messageText.text = EventTalkLog.BuildTyutorealTalk0Text();
		}
	}

	void GameClear()
	{
		Time.timeScale = 1f;
		GameTextShow(2);
		Invoke("ShowResult",2f);
	}

	/// <summary>
	/// Everything found in this run is lost: the result window saves nothing. The gold and the
	/// counts of each rarity stay for the share of the loss (SocialController.GameOverPost*).
	/// </summary>
	void GameOver()
	{
		Time.timeScale = 1f;
		GlobalParam.getItemCount = 0;
		GameTextShow(3);
		Invoke("ShowResult",2f);
	}

	/// <summary>
	/// The next floor (or the next depth of the special dungeon) with the same party, its HP and
	/// blood and what it has found; the items that act on a floor move (party heal, blood +2) act.
	/// </summary>
	void GameRestart()
	{
		battleControoler.HPRecover(2);
		GlobalParam.restartFlg = true;
		if(GlobalParam.DansionSpecialFlg)
		{
			GlobalParam.SpecialDansionID ++;
		}
		else
		{
			GlobalParam.MissionID ++;
		}
		Application.LoadLevel(Application.loadedLevelName);
	}

	/// <summary>
	/// Opens the result window and, unless the party fell, saves what it adds
	/// (ResultController.InstanceData).
	/// </summary>
	void ShowResult()
	{
		resultWindow.SetActive(true);
		GlobalParam.WindowOpenCount++;
		if(GlobalParam.nowStep != GlobalParam.STEP.GAMEOVER)
		{
			resultWindow.SendMessage("InstanceData");
		}
		// The temple's blessing lasts one run: the next home screen clears it.
		if(PlayerPrefs.GetInt("MagicEffect") > 0)
		{
			PlayerPrefs.SetInt("MagicEffectDell", 1);
		}
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Shows a banner for 2 seconds: 0 start, 1 floor clear, 2 back to town, 3 party fell,
	/// 4 a boss appears.
	/// </summary>
	public void GameTextShow(int textType)
	{
		if(GlobalParam.langage == 0)
		{
			gameTextLabel.text = gameTextJp[textType];
		}
		else
		{
			gameTextLabel.text = gameTextEn[textType];
		}
		gameTextLabel.gameObject.SetActive(true);
		CancelInvoke("GameTextHide");
		Invoke("GameTextHide",2f);
	}

	void GameTextHide()
	{
		gameTextLabel.gameObject.SetActive(false);
	}
}
