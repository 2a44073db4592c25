/*
 * Serves dialogue one line per call for battle events, three tutorials, a blood-altar tutorial and
 * the end of boss fights, picking Japanese or English text by GlobalParam.langage. Every builder
 * shares one static cursor, contenewCount, so one conversation must run to its end before another
 * starts. The caller stores a BattleControoler in the static field before the first call. When a
 * conversation ends, the builder resets the cursor, clears talkFlg, applies any
 * end-of-conversation effects and nulls the field, so the next conversation needs it set again.
 */
using UnityEngine;

public class EventTalkLog : MonoBehaviour 
{
	/// <summary>
	/// Set by the caller before a conversation starts. It is dereferenced only when a conversation
	/// ends, then nulled.
	/// </summary>
	public static BattleControoler battleControoler;
	/// <summary>
	/// Shared read position for every builder: a row index into an EventData table for the scans,
	/// or an index into a tutorial array. It is reset to 0 at each conversation end.
	/// </summary>
	private static int contenewCount;
	/// <summary>
	/// True once a table scan has matched a row of the current block, so the next non-matching row
	/// ends the block instead of being skipped. The tutorial builders never touch it.
	/// </summary>
	private static bool findFlg;

	/// <summary>
	/// Returns the next story line for the current event, one per call, from EventData.BattleTextJp
	/// when langage is 0 and from BattleTextEn otherwise. Special dungeons use SpecialDansionID+100
	/// as the event key; for example, ID 5 looks up rows keyed "105". The end of the table ends the
	/// last block as another row does.
	/// </summary>
	public static string BuildTalkText()
	{
		string getTalk = string.Empty;
		int eventID = 0;
		if(GlobalParam.langage == 0)
		{
			if(GlobalParam.DansionSpecialFlg)
			{
				eventID = GlobalParam.SpecialDansionID+100;
			}else{
				eventID = GlobalParam.MissionID;
			}
			// Runs one step past the last row on purpose. At i equal to GetLength(0), the first
			// test fails and the else branch runs, which closes a block that reaches the end of
			// the table.
			for(int i = contenewCount;i<=EventData.BattleTextJp.GetLength(0);i++)
			{
				// Rows for one event must be contiguous. Example with keys "3","5","5","7" and
				// eventID 5: call one skips row 0 and returns row 1 with the cursor at 2; call two
				// returns row 2 with the cursor at 3; call three sees row 3, finds findFlg set,
				// resets and returns an empty string.
				if(i<EventData.BattleTextJp.GetLength(0) && EventData.BattleTextJp[i,0] == eventID.ToString())
				{
					getTalk = EventData.BattleTextJp[i,1];
					// Resumes the next call just after this row, so each call returns a single
					// line.
					contenewCount = i+1;
					findFlg = true;
					break;
				}else{
					// Before any match, non-matching rows are skipped. If the event has no rows,
					// the loop ends with an empty string and leaves the cursor and flags
					// unchanged.
					if(findFlg){
						contenewCount = 0;
						findFlg = false;
						// Dereferences the controller, so it must be set when the block ends.
						// Nulling it afterwards forces a fresh assignment for the next
						// conversation.
						battleControoler.talkFlg = false;
						battleControoler = null;
						break;
					}
				}
			}
		}else{
			// Same key choice and scan as the Japanese branch, run against the English table. It
			// depends on both tables listing the same keys in the same order.
			if(GlobalParam.DansionSpecialFlg)
			{
				eventID = GlobalParam.SpecialDansionID+100;
			}else{
				eventID = GlobalParam.MissionID;
			}
			
			for(int i = contenewCount;i<=EventData.BattleTextEn.GetLength(0);i++)
			{
				if(i<EventData.BattleTextEn.GetLength(0) && EventData.BattleTextEn[i,0] == eventID.ToString())
				{
					getTalk = EventData.BattleTextEn[i,1];
					contenewCount = i+1;
					findFlg = true;
					break;
				}else{
					if(findFlg){
						contenewCount = 0;
						findFlg = false;
						battleControoler.talkFlg = false;
						battleControoler = null;
						break;
					}
				}
			}
		}
		// An empty string can mean either that the block has ended or that no row was found.
		return getTalk;
	}

	static string[] BattleTyutoreal0Jp = new string[]{"アメリア：\n団長！","アメリア：\n念のため世界灯台の探索の仕方を確認しましょう","アメリア：\n世界灯台は数十階にもなる巨大な塔になっています","アメリア：\n私たちは階段を見つけてどんどん上の階へ上がっていき","アメリア：\n最上階までたどり着くことが目的です","アメリア：\n階段までは一本道なので、この通路を進んでいけば階段にたどり着くはずです","アメリア：\n移動は私たちが勝手にやりますから団長は何もしなくて大丈夫です","アメリア：\nそれじゃあ行きましょうか"};
	static string[] BattleTyutoreal0En = new string[]{"Amelia:\nOrder Master!","Amelia:\nJust in case, let me confirm the method of searching the Lighthouse of the World.","Amelia:\nThe Lighthouse of the World is a huge tower with tens of floors.","Amelia:\nWe will find the stairs and quickly ascend to the upper floors.","Amelia:\nThe goal is to reach the top floor.","Amelia:\nSince it's a straight path to the stairs, we'll reach the stairs as long as we follow this path.","Amelia:\nSince we'll move at will,\nyou won't have to do anything.","Amelia:\nSo, let's go then?"};
	/// <summary>
	/// Walks the tutorial array one line per call. Only the Japanese array's length is checked, so
	/// the English array needs at least as many entries.
	/// </summary>
	public static string BuildTyutorealTalk0Text()
	{
		string getTalk = string.Empty;
		
		if(contenewCount <= BattleTyutoreal0Jp.Length-1)
		{
			if(GlobalParam.langage == 0)
				getTalk = BattleTyutoreal0Jp[contenewCount];
			else
				getTalk = BattleTyutoreal0En[contenewCount];

			// After the last line the cursor equals Length, so the next call takes the closing
			// branch and returns an empty string.
			contenewCount ++;
		}else{
			contenewCount = 0;
			battleControoler.talkFlg = false;
			battleControoler.tyutorealSprite.SetActive(false);
			// This tutorial alone also sets GlobalParam.eventID to -1 when it ends.
			GlobalParam.eventID = -1;
			battleControoler = null;
			// Marks this tutorial as seen under its own key, so each tutorial keeps a separate
			// flag.
			PlayerPrefs.SetInt("TrainingTyutorealFlg4",1);
		}
		return getTalk;
	}

	static string[] BattleTyutoreal1Jp = new string[]{"アメリア：\n団長！\n敵が現れました！","アメリア：\nちょうどいいので敵との戦闘について少し確認しましょう","アメリア：\n戦闘は私たち騎士が勝手に行います","アメリア：\n団長は後ろで見ていてください","アメリア：\nといっても、ただ見ているだけでは困りますよ","アメリア：\n騎士のHPが少なくなったら団長だけが使える能力「血の癒し」を使ってHPを回復してあげてください","アメリア：\n回復は騎士の顔をタップすればできますからね","アメリア：\nただし「血の癒し」を使える回数は制限があるので注意が必要です","アメリア：\n「血の癒し」が使える回数は画面左上に表示されていますからね","アメリア：\nさぁ、では戦闘を始めましょうか！"};
	static string[] BattleTyutoreal1En = new string[]{"Amelia:\nOrder Master\nAn Enemy is here!","Amelia:\nSince this is the perfect occasion, let's confirm a little bit about combat.","Amelia:\nUs knights will fight on our own.","Amelia:\nPlease watch from behind, Order Master.","Amelia:\nHowever, we'll be in trouble if you just watch.","Amelia:\nIf a knight's HP is low, only you can use the 'heal' power, so please use it to restore our HP.","Amelia:\nTo heal, just tap on the knight's face.","Amelia:\nHowever, you must be careful since there is a limit to the number of times you can use 'heal'.","Amelia:\nThe number of times you can use 'heal' is shown on the upper right hand of the screen.","Amelia:\nOK, let's fight!"};
	/// <summary>
	/// Same cursor walk as the first tutorial. Its close only hides the sprite, releases the
	/// controller and records its flag.
	/// </summary>
	public static string BuildTyutorealTalk1Text()
	{
		string getTalk = string.Empty;
		
		if(contenewCount <= BattleTyutoreal1Jp.Length-1)
		{
			if(GlobalParam.langage == 0)
				getTalk = BattleTyutoreal1Jp[contenewCount];
			else
				getTalk = BattleTyutoreal1En[contenewCount];

			contenewCount ++;
		}else{
			contenewCount = 0;
			battleControoler.talkFlg = false;
			battleControoler.tyutorealSprite.SetActive(false);
			battleControoler = null;
			PlayerPrefs.SetInt("TrainingTyutorealFlg5",1);
		}
		return getTalk;
	}

	static string[] BattleTyutoreal2Jp = new string[]{"アメリア：\n団長！\n上の階への階段を見つけましたよ！","アメリア：\n階段を見つけたら一度街に戻るか、上の階へ行くかを団長が判断することになります","アメリア：\n街に戻る場合はそれまでに手に入れたゴールドやアイテムを持ち帰ることができます","アメリア：\n上の階へ行く場合は騎士のHPや「血の癒し」の使用回数はそのままで次の階を探索することになります","アメリア：\nもし全滅してしまったら、その探索で手に入れたゴールドやアイテムは全て失うので","アメリア：\nいいアイテムを見つけた場合はおとなしく街に帰ったほうがいいかもしれません","アメリア：\nただ、上の階に行かないことには世界灯台は奪還できません","アメリア：\nある程度強くなったらどんどん上の階を目指しましょう","アメリア：\n何階かおきにショートカットも開通していくので、１階から探索し直さなくて済みますよ","アメリア：\nちなみに最初のショートカットは３階にあります","アメリア：\nそれでは団長、後はお任せします！"};
	static string[] BattleTyutoreal2En = new string[]{"Amelia:\nOrder Master!\nWe found the stairs to the upper floors!","Amelia:\nOnce we find the stairs, you must decide whether to return to town or continue on to the upper floors.","Amelia:\nIf you return to town, you can bring back the gold and items you've collected.","Amelia:\nIf you continue on to the upper floors, the knights' HP and the number of times you can use  'heal' will remain the same, and you can search the next floor.","Amelia:\nIf your whole party perishes, you will lose all of the gold and items you've collected during that search.","Amelia:\nIf you find a good item, it may be a good idea to quietly return to town.","Amelia:\nHowever, you won't be able to recapture the Lighthouse of the World if you don't go to the upper floors.","Amelia:\nOnce you've become strong enough, quickly climb up on to the upper floors.","Amelia:\nA shortcut will open up on many of the floors, so you won't have to search again all the way from the first floor.","Amelia:\nBy the way, the first shortcut is on the third floor.","Amelia:\nI'll leave the rest to you, Order Master!"};
	/// <summary>
	/// Same walk, but the closing call returns a stairs-found message instead of an empty string,
	/// so the caller still has text to show.
	/// </summary>
	public static string BuildTyutorealTalk2Text()
	{
		string getTalk = string.Empty;
		
		if(contenewCount <= BattleTyutoreal2Jp.Length-1)
		{
			if(GlobalParam.langage == 0)
				getTalk = BattleTyutoreal2Jp[contenewCount];
			else
				getTalk = BattleTyutoreal2En[contenewCount];

			contenewCount ++;
		}else{
			contenewCount = 0;
			battleControoler.talkFlg = false;
			battleControoler.tyutorealSprite.SetActive(false);
			battleControoler = null;
			// Switches the global step and shows the choice button on the DansionController
			// object. This needs an active object with that exact name, or Find returns null.
			GlobalParam.nowStep = GlobalParam.STEP.CLEARMOVE;
			GameObject.Find("DansionController").GetComponent<DansionVewer>().ShowJugeButton(4);
			if(GlobalParam.langage == 0)
				getTalk = "階段を発見した！";
			else
				getTalk = "You’ve discovered the stairs!";
			PlayerPrefs.SetInt("TrainingTyutorealFlg6",1);
		}
		return getTalk;
	}

	/// <summary>
	/// Same scan as BuildTalkText, applied to the boss-end tables. When the block ends it clears
	/// the boss flags, kills the enemy, records the kill under the special dungeon ID and grants
	/// any event item.
	/// </summary>
	public static string BuildDevikKingBattleEndTalkText()
	{
		string getTalk = string.Empty;
		int eventID = 0;
		if(GlobalParam.langage == 0)
		{
			if(GlobalParam.DansionSpecialFlg)
			{
				eventID = GlobalParam.SpecialDansionID+100;
			}else{
				eventID = GlobalParam.MissionID;
			}
			// Same block scan and sentinel row as BuildTalkText, run over the boss-end tables.
			for(int i = contenewCount;i<=EventData.DevilBattleEndJp.GetLength(0);i++)
			{
				if(i<EventData.DevilBattleEndJp.GetLength(0) && EventData.DevilBattleEndJp[i,0] == eventID.ToString())
				{
					getTalk = EventData.DevilBattleEndJp[i,1];
					contenewCount = i+1;
					findFlg = true;
					break;
				}else{
					if(findFlg){
						contenewCount = 0;
						findFlg = false;
						battleControoler.talkFlg = false;
						battleControoler.devilKingFlg = false;
						battleControoler.devilBattlEndFlg = false;
						// Ends the boss: the enemy dies, then the ObjectSprite found by name plays
						// its death action. Both run before the controller reference is dropped.
						battleControoler.DeadEnemy(-100,0);
						GameObject.Find("ObjectSprite").GetComponent<ObjectSprite>().DeadAction();
						battleControoler = null;
						PlayerPrefs.SetInt("DemonKingKillFlg"+GlobalParam.SpecialDansionID,1);
						// Runs after the kill flag is written and uses the same SpecialDansionID.
						EventItemCheck();
						break;
					}
				}
			}
		}else{
			if(GlobalParam.DansionSpecialFlg)
			{
				eventID = GlobalParam.SpecialDansionID+100;
			}else{
				eventID = GlobalParam.MissionID;
			}
			
			for(int i = contenewCount;i<=EventData.DevilBattleEndEn.GetLength(0);i++)
			{
				if(i<EventData.DevilBattleEndEn.GetLength(0) && EventData.DevilBattleEndEn[i,0] == eventID.ToString())
				{
					getTalk = EventData.DevilBattleEndEn[i,1];
					contenewCount = i+1;
					findFlg = true;
					break;
				}else{
					if(findFlg){
						contenewCount = 0;
						findFlg = false;
						battleControoler.talkFlg = false;
						battleControoler.devilKingFlg = false;
						battleControoler.devilBattlEndFlg = false;
						battleControoler.DeadEnemy(-100,0);
						GameObject.Find("ObjectSprite").GetComponent<ObjectSprite>().DeadAction();
						battleControoler = null;
						PlayerPrefs.SetInt("DemonKingKillFlg"+GlobalParam.SpecialDansionID,1);
						EventItemCheck();
						break;
					}
				}
			}
		}
		return getTalk;
	}

	/// <summary>
	/// Writes HaveItem2073 when the special dungeon ID is one of five: 38 writes 1, 44 writes 2, 50
	/// writes 3, 56 writes 4 and 62 writes 5. Any other ID leaves the stored value as it is. Each
	/// write replaces the earlier value.
	/// </summary>
	static void EventItemCheck()
	{
		switch(GlobalParam.SpecialDansionID)
		{
		case 38:
			PlayerPrefs.SetInt("HaveItem2073",1);
			break;
		case 44:
			PlayerPrefs.SetInt("HaveItem2073",2);
			break;
		case 50:
			PlayerPrefs.SetInt("HaveItem2073",3);
			break;
		case 56:
			PlayerPrefs.SetInt("HaveItem2073",4);
			break;
		case 62:
			PlayerPrefs.SetInt("HaveItem2073",5);
			break;
		}
	}

	static string[] BattleTyutoreal3Jp = new string[]{"ドゥーガルド：\n団長よ！\nここに血の祭壇があるぞ","ドゥーガルド：\nお主は当然血の祭壇について知っておるとは思うが、一応確認じゃ","ドゥーガルド：\n血の祭壇ではお主の能力を使って「血の扉」を設置することができるぞ","ドゥーガルド：\n「血の扉」を設置すれば、次からはその場所から探索を開始できるようになるんじゃ","ドゥーガルド：\nただし、２つ注意しなければならぬことがある","ドゥーガルド：\n一つ目は血の扉は一つしか設置できないということじゃ","ドゥーガルド：\n別の場所に血の扉を設置したら前の血の扉は消えてしまうぞ","ドゥーガルド：\nそして２つ目じゃが、血の扉を使うと「血の癒し」を消費するんじゃ","ドゥーガルド：\n消費する「血の癒し」の数は血の扉の場所が遠いほど多くなっていくからの","ドゥーガルド：\n血の祭壇についてはこんなところじゃ","ドゥーガルド：\nまぁ、お主には入らぬ説明だったかのう"};
	static string[] BattleTyutoreal3En = new string[]{"Duggard:\nOrder Master!\nThere's a Blood Altar here.","Duggard:\nAlthough I believe you know about Blood Altars, I wish to confirm.","Duggard:\nYou can place `Blood Portals` at blood altars by using your abilities.","Duggard:\nIf a `Blood Portal` is set up, you can begin your exploration from that location next time.","Duggard:\nHowever, there are two things that you should be careful about.","Duggard:\nThe first is that you can only place one Blood Portal at a time.","Duggard:\nIf a Blood Portal is set up, the Blood Portals set up earlier will disappear.","Duggard:\nThe second point is that `the healing of blood` is consumed when using Blood Portals.","Duggard:\nThis is because the amount of `the healing of blood` consumed increases as the distance to the Blood Portal increases.","Duggard:\nThat's all I got on Blood Altars.","Duggard:\nWell, maybe it was an explanation you didn't really need."};
	/// <summary>
	/// The blood-altar tutorial uses the same cursor walk. On close it returns a discovery message
	/// and restores the dungeon UI.
	/// </summary>
	public static string BuildTyutorealTalk3Text()
	{
		string getTalk = string.Empty;
		
		if(contenewCount <= BattleTyutoreal3Jp.Length-1)
		{
			if(GlobalParam.langage == 0)
				getTalk = BattleTyutoreal3Jp[contenewCount];
			else
				getTalk = BattleTyutoreal3En[contenewCount];

			contenewCount ++;
		}else{
			contenewCount = 0;
			battleControoler.talkFlg = false;
			battleControoler.tyutorealSprite.SetActive(false);
			battleControoler = null;
			// Returns to the clear-move step, shows the camp menu, then calls
			// ShowEndDansionText(3). That method is called on a BattleControoler fetched from
			// DansionController, not on the static field, which is already null here.
			GlobalParam.nowStep = GlobalParam.STEP.CLEARMOVE;
			GameObject.Find("DansionController").GetComponent<DansionVewer>().ShowCampMenueButton();
			GameObject.Find("DansionController").GetComponent<BattleControoler>().ShowEndDansionText(3);
			if(GlobalParam.langage == 0)
				getTalk = "血の祭壇を発見した！";
			else
				getTalk = "You’ve discovered the altar of blood!";
			// Stored under its own key, separate from the other tutorial flags.
			PlayerPrefs.SetInt("TrainingTyutorealFlg10",1);
		}
		return getTalk;
	}


}
