/*
 * Plays a normal dungeon run in the Dansion scene through Play and checks what the screen,
 * GlobalParam and PlayerPrefs show, then calls the battle, trap, chest and drop rules directly.
 * Depart builds a save, seeds Random and loads the scene, so each seed gives a fixed course of
 * events. Until, PlayOn, Answer and Talk then advance game time, and Until records every message
 * line into Seen for later asserts. The rule tests reach private members by reflection and sample
 * random outcomes many times, asserting ranges or counts rather than single draws.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The normal dungeon run, played through the host: departing and walking, battles, traps,
// fountains and chests, the blood potion and the speed, auto and details buttons, the boss and the
// stairs, the result and the game over; then the rules underneath.
public class DansionTests
{
	static DansionParts D { get { return Scenes.dansion; } }

	// A save with the starting party (units 0, 1, 2 at the given level) that has seen the given
	// dungeon tutorials (4 walk, 5 battle, 6 stairs), sent to a floor as the dungeon window sends it;
	// keep departs again on the save as it stands. The statics the game keeps for a whole session
	// start as in a new session.
	static void Depart(int mission, int seed, int level = 1, int[] tutorials = null, Action save = null, SystemLanguage language = SystemLanguage.English, bool keep = false)
	{
		// Play.Home is given the seed and Play.Restart is not, so keep seeds Random itself before
		// restarting on the save as it stands.
		if (keep) { UnityEngine.Random.InitState(seed); Play.Restart(language); }
		else Play.Home(language, seed);
		// A tutorial marked seen plays no talk; a test that passes its own list leaves the missing
		// ones unseen, so their talk plays.
		foreach (int f in tutorials ?? new[] { 4, 5, 6 }) PlayerPrefs.SetInt("TrainingTyutorealFlg" + f, 1);
		for (int u = 0; u < 3; u++) PlayerPrefs.SetInt("Unit" + u, level);
		save?.Invoke();
		Play.Restart(language);
		// Each static field of the two classes that is not readonly, constant or an array is set
		// to its type's default (0, false or null); array fields are left as they are.
		foreach (Type t in new[] { typeof(EventTalkLog), typeof(BattleControoler) })
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsInitOnly && !f.IsLiteral && !f.FieldType.IsArray) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		// Seen is cleared before the scene loads, so it holds only this run's lines.
		GlobalParam.totalDistance = 0;
		GlobalParam.MissionID = mission;
		Seen = "";
		Engine.LoadScene("Dansion");
	}

	// Plays on until the condition holds, answering nothing; fails with the screen if it never does.
	// Seen keeps every message line shown on the way.
	static string Seen = "";
	static string lastMessage;
	/// <summary>
	/// Checks in 0.1 s steps of game time up to the limit, and a failing assert carries the screen
	/// and the engine's errors. Each message is compared with the last one recorded, so a line
	/// repeated back to back is recorded once.
	/// </summary>
	static void Until(Func<bool> done, float seconds = 120f)
	{
		for (float t = 0; t < seconds && !done(); t += 0.1f)
		{
			Play.Wait(0.1f);
			if (Message != lastMessage) Seen += (lastMessage = Message) + "\n";
		}
		Assert.True(done(), Play.Screen + string.Join("\n", Engine.Errors));
	}
	static Func<bool> Shows(string text) { return () => Message.Contains(text); }

	// Taps through the talk under way, a line at a time.
	static void Talk()
	{
		// Up to 30 taps 0.6 s apart; the final assert fails if the talk is still running after
		// that.
		for (int i = 0; i < 30 && D.battle.talkFlg; i++)
		{
			Play.TapScreen();
			Play.Wait(0.6f);
			if (Message != lastMessage) Seen += (lastMessage = Message) + "\n";
		}
		Assert.False(D.battle.talkFlg);
	}

	static string Message { get { return D.message.text; } }
	static string Plate(int i) { return D.plates[i].HPLabel.text; }

	/// <summary>
	/// With no tutorials seen, the walk tutorial keeps the camera still until its talk ends and
	/// sets TrainingTyutorealFlg4. The camera then moves more than 30 units and Distance drops
	/// below 14 from the 15 shown at the start.
	/// </summary>
	[Fact]
	public void DepartureShowsThePartyAndPlaysTheWalkTutorialThenTheCameraWalksToEvents()
	{
		Depart(0, 1, tutorials: new int[0]);
		Play.Wait(0.1f);
		string screen = Play.Screen;
		foreach (string shown in new[] { "Bolton\n70/70", "Leon\n80/80", "Amelia\n60/60", "F1\n", "\n15\n", "x1\n", "Start!", "Amelia:\nOrder Master!" })
			Assert.Contains(shown, screen);
		Assert.Equal(3, GlobalParam.BattleData[1, 10]);
		float z = D.camera.transform.position.z;
		Play.Wait(2f);
		Assert.Equal(z, D.camera.transform.position.z);
		Talk();
		Assert.Equal(1, PlayerPrefs.GetInt("TrainingTyutorealFlg4"));
		Assert.False(D.battle.tyutorealSprite.activeSelf);
		Play.Wait(2f);
		Assert.True(D.camera.transform.position.z > z + 30f);
		Assert.True(GlobalParam.Distance < 14);
		Assert.Equal(GlobalParam.Distance.ToString(), D.viewer.distanceLabel.text);
		Assert.Equal(7000 + 750 + 500 + 1000, D.battle.MaxEncountPar);
		Until(() => GlobalParam.eventID != -1);
		Play.NoErrors();
	}

	/// <summary>
	/// Seed 18 without tutorial 5 meets a Cave Bat, and the battle talk plays first with no
	/// YesButton. The fight then runs by itself: Bolton falls to 0/70 and takes the dead colour,
	/// liveMember drops to 2, and the kill gives 27 gold and a chest holding one item.
	/// </summary>
	[Fact]
	public void FirstBattleIsExplainedThenFoughtTurnByTurnAndTheKillDropsGoldAndAChest()
	{
		Depart(0, 18, tutorials: new[] { 4, 6 });
		Until(Shows("Cave Bat appeared!"));
		Assert.True(D.battle.talkFlg);
		Assert.False(Play.Shows("YesButton"));
		Talk();
		Assert.Contains("Amelia:\nOrder Master\nAn Enemy is here!\n", Seen);
		Assert.Equal(1, PlayerPrefs.GetInt("TrainingTyutorealFlg5"));
		Until(Shows("Leon is now under paralysis!"));
		Assert.Contains("Cave Bat used [ffa500]Paralysis of the needle[-]!\nLeon took [fff700]", Message);
		Assert.Contains("AILMENT", Play.Screen);
		Until(Shows("Leon is paralyzed and can’t move!"));
		Until(Shows("Bolton has become unable to fight!"));
		Until(() => Plate(0) == "0/70");
		Assert.Equal(D.plates[0].deadColor, D.plates[0].playerSprite.color);
		Assert.Equal(2, GlobalParam.liveMember);
		Until(Shows("[FF4500]You defeated Cave Bat![-]"));
		Assert.Matches("Bolton used \\[ffa500\\]War Cry\\[-\\]!\nEveryone’s ATK has risen \\[fff700\\]20%\\[-\\]!", Seen);
		Assert.Contains("A critical hit!", Seen);
		Until(Shows("You have acquired [fff700]27 Gold[-]!"));
		Assert.Equal(27, GlobalParam.getGold);
		Until(Shows("The Cave Bat dropped a Treasure Chest!"));
		Assert.True(Play.Shows("TreasureChest2(Clone)"));
		Until(Shows("You have discovered the [00d5ff]Holy Hammer[-]!"));
		Assert.Equal(1, GlobalParam.getItemCount);
		Assert.Equal("Holy Hammer", ItemData.ItemNameEn[GlobalParam.getItemID[0]]);
		Until(() => GlobalParam.eventID == -1);
		Until(() => !Play.Shows("TreasureChest2(Clone)"), 2f);
		Play.NoErrors();
	}

	// A rogue of the promoted class with the most tech joins the party's back row.
	static void Rogue()
	{
		PlayerPrefs.SetInt("Unit4", 50);
		PlayerPrefs.SetInt("NewClass4", 8);
		PlayerPrefs.SetInt("UnitItem0_4", 0);
		PlayerPrefs.SetInt("UnitItem1_4", 376);
		PlayerPrefs.SetInt("UnitItem2_4", -1);
		PlayerPrefs.SetInt("UnitPos4", 1);
		PlayerPrefs.SetInt("TeamPositon3", 1);
		PlayerPrefs.SetString("MissionMember", "0,1,2,4,-1");
	}

	// Plays on answering yes to each fight and chest on the way.
	static void PlayOn(Func<bool> done, float seconds = 300f)
	{
		Until(() =>
		{
			if (GlobalParam.nowStep == GlobalParam.STEP.GAME && Play.Shows("YesButton")) Play.Tap("YesButton");
			return done();
		}, seconds);
	}

	static void Answer(string button)
	{
		Until(() => Play.Shows(button));
		Play.Tap(button);
	}

	/// <summary>
	/// Seed 2 with the rogue: Leon fails and Juriy then succeeds, so nobody loses HP. Seed 66
	/// without the rogue: the explosion hits all three, each losing a quarter of max HP rounded
	/// down (17 of 70, 20 of 80, 15 of 60), and no one falls.
	/// </summary>
	[Fact]
	public void TrapIsDisarmedByAMemberWithTheTechOrFiresOnTheWholeParty()
	{
		Depart(0, 2, save: Rogue);
		Until(Shows("It’s a trapdoor!"));
		Until(Shows("Juriy has succeeded in deactivating the trapdoor!"));
		Assert.Contains("Leon has failed to deactivate the trapdoor!", Seen);
		Until(() => GlobalParam.eventID == -1);
		Assert.Equal(new[] { "70/70", "80/80", "60/60", "8715/8715" }, new[] { Plate(0), Plate(1), Plate(3), Plate(4) });

		Depart(0, 66);
		Until(Shows("The Explosion trap has been activated!"));
		Assert.Contains("Leon has failed to deactivate the trapdoor!\n", Message);
		Until(Shows("Everyone has suffered damage!"));
		Until(() => GlobalParam.eventID == -1);
		Assert.Equal(new[] { "53/70", "60/80", "45/60" }, new[] { Plate(0), Plate(1), Plate(3) });
		Assert.Equal(3, GlobalParam.liveMember);
		Assert.DoesNotContain("unable to fight", Seen);
		Play.NoErrors();
	}

	[Fact]
	public void FountainsHealOrStrengthenTheParty()
	{
		// Seed 7 finds the healing fountain. Seed 83 finds the power fountain, which writes 25
		// into upState[i, 0] for each of the three and shows one ATK UP icon for each.
		Depart(0, 7);
		Until(Shows("You have discovered the Fountain of Healing!"));
		Until(Shows("Everyone has recovered damage!"));
		Assert.Contains("\n17\n", Play.Screen);
		Depart(0, 83);
		Until(Shows("You have discovered the Fountain of Power!"));
		Until(Shows("Everyone’s ATK have risen [fff700]25%[-]!"));
		for (int i = 0; i < 3; i++) Assert.Equal(25, GlobalParam.upState[i, 0]);
		Assert.Equal(3, Play.Screen.Split("ATK UP").Length - 1);
		Until(() => GlobalParam.eventID == -1);
		Play.NoErrors();
	}

	/// <summary>
	/// Four seeds cover the chest outcomes. 231 with the rogue opens it for item 1005, 19 declines
	/// and the chest vanishes at once, 267 springs a Guillotine on Leon for 48 with nothing gained,
	/// and 387 checks the trap drawn with the chest.
	/// </summary>
	[Fact]
	public void ChestIsOpenedByAMemberOrLeftOrItsTrapFiresWhenNobodyCanOpenIt()
	{
		Depart(0, 231, save: Rogue);
		Until(Shows("You have discovered a Treasure Chest!"));
		Assert.Contains("Don’t open", Play.Screen);
		Play.Tap("YesButton");
		Until(Shows("Juriy has succeeded in deactivating the Treasure Chest!"));
		Assert.Contains("You have discovered the [00d5ff]Ring of Renewal[-]!", Message);
		Assert.Equal(1005, GlobalParam.getItemID[0]);
		Until(() => GlobalParam.eventID == -1);

		Depart(0, 19);
		Answer("NoButton");
		Assert.Equal("Give up the Treasure Chest…", Message);
		Play.Wait(0.1f);
		Assert.False(Play.Shows("TreasureChest2(Clone)"));
		Until(() => GlobalParam.eventID == -1);

		Depart(0, 267);
		Answer("YesButton");
		Until(Shows("The Guillotine trap has been activated!"));
		Until(Shows("Leon has suffered [fff700]48[-] hits of damage!"));
		Until(() => GlobalParam.eventID == -1);
		Assert.Equal(0, GlobalParam.getItemCount);

		// The attempts are rated against the trap that then fires, drawn with the chest.
		Depart(0, 387);
		Answer("YesButton");
		// trapID is private, so it is read by reflection right after the yes and before the
		// explosion message.
		Assert.Equal(1, typeof(ReportTorejarLog).GetField("trapID", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(D.setting.reportTorejarLog));
		Until(Shows("The Explosion trap has been activated!"));
		Play.NoErrors();
	}

	/// <summary>
	/// SkipButton switches timeScale between 1.65 and 1.2 and swaps the sprite, and AutoButton
	/// switches between Full and Semi Auto. Under full auto the juge object is not active once the
	/// first event starts.
	/// </summary>
	[Fact]
	public void BloodHealsAMemberUntilNoneIsLeftAndTheButtonsToggleSpeedAutoAndDetails()
	{
		Depart(0, 3);
		Play.Wait(0.5f);
		Play.Tap("SkipButton");
		Assert.Equal(1.65f, Time.timeScale);
		Assert.Equal("Icon_BW_0021", D.battle.skipButton.GetComponent<UIButton>().normalSprite);
		Play.Tap("SkipButton");
		Assert.Equal(1.2f, Time.timeScale);
		Assert.Equal("Icon_BW_0014", D.battle.skipButton.GetComponent<UIButton>().normalSprite);
		Play.Tap("AutoButton");
		Assert.Equal("Full\nAuto", D.battle.autoButtonLabel.text);
		Assert.True(GlobalParam.autoFlg);
		Until(() => GlobalParam.StartEventFlg && GlobalParam.eventID == 0);
		Assert.False(D.juge.gameObject.activeSelf);
		Until(() => Message.Contains("Bolton took"));
		// One blood heals 50, capped at the max HP of 70, so from 45 it gives 70, not 95. A tap
		// with none left changes no HP and starts the count label's TweenScale pulse.
		int hp = GlobalParam.BattleData[0, 3];
		Play.Tap("FrontPlate0/bloodRecoverButton");
		Assert.Equal(Math.Min(70, hp + 50), GlobalParam.BattleData[0, 3]);
		Assert.Equal("x0", D.battle.bloodNumLavel.text);
		Assert.Contains("\n50\n", Play.Screen);
		TweenScale pulse = D.battle.bloodNumLavel.GetComponent<TweenScale>();
		Assert.False(pulse.enabled);
		Play.Tap("FrontPlate0/bloodRecoverButton");
		Assert.True(pulse.enabled);
		Assert.Equal(0, GlobalParam.bloodNum);
		Play.Tap("FrontPlate0/UnitInfomationWindowOpen");
		Assert.True(D.detail.gameObject.activeSelf);
		foreach (string shown in new[] { "Bolton", "Warrior", "War Cry", "Wooden Sword", "Cloth Tunic", "None" })
			Assert.Contains("\n" + shown + "\n", Play.Screen);
		Play.Tap("CloseUnitDetealWindow");
		Assert.False(D.detail.gameObject.activeSelf);
		Play.Tap("AutoButton");
		Assert.Equal("Semi\nAuto", D.battle.autoButtonLabel.text);
		Play.NoErrors();
	}

	/// <summary>
	/// Seed 1 runs from the first fight, then finds a chest with 20 gold and a Battle Axe, then
	/// meets a fight that wipes the party. The result shows 20G, but HaveGold stays at 500, no
	/// HaveItem4 key is written and ClearDansion stays 0.
	/// </summary>
	[Fact]
	public void RunningAwayThenFallingLosesWhatTheRunFoundAndTheResultLeadsHome()
	{
		Depart(0, 1);
		Until(() => Play.Shows("NoButton"));
		Assert.Contains("Fight\nRun\n", Play.Screen);
		Play.Tap("NoButton");
		Until(Shows("You got away safely!"));
		Answer("YesButton");
		Until(Shows("You have acquired [fff700]20 Gold[-]!"));
		Until(Shows("You have discovered the [00ff55]Battle Axe[-]!"));
		Answer("YesButton");
		Until(Shows("[ff0000]The whole party has fallen…[-]"));
		Assert.Equal(GlobalParam.STEP.GAMEOVER, GlobalParam.nowStep);
		Assert.Contains("Your party fell...", Play.Screen);
		Until(() => Play.Shows("CloseResultWindow"));
		Until(() => D.result.getGoldLabel.text == "20G");
		Assert.Equal(500, PlayerPrefs.GetInt("HaveGold"));
		Assert.False(PlayerPrefs.HasKey("HaveItem4"));
		Assert.Equal(0, PlayerPrefs.GetInt("ClearDansion"));
		// Both share buttons report the lost haul; Play.Screen records what was opened, which is
		// checked here in escaped form.
		Play.Tap("GameOverPostTwitter");
		Assert.Contains(Uri.EscapeDataString("All item was lost in The Lighthouse of the World 1th floor.\n[lost items]\nUncommon items 1\n20Gold\n"), Play.Screen);
		Play.Tap("GameOverPostLine");
		Assert.Contains("[opened] http://line.me/R/msg/text/?", Play.Screen);
		Play.Tap("CloseResultWindow");
		Play.Wait(1.5f);
		Assert.Equal("Main", Play.Scene);
		Assert.Equal(500, GlobalParam.haveGold);
		Play.NoErrors();
	}

	/// <summary>
	/// Level 30 on mission 2 with ClearDansion 1 flags a boss, which appears at Distance 0. The win
	/// moves to CLEARMOVE, raises ClearDansion to 2 and sets NextEventID 1, and closing the result
	/// loads the Event scene with storyMissonID 1.
	/// </summary>
	[Fact]
	public void BossBlocksTheLastStepAndItsStairsEndTheRunWithTheNextStoryPlayedAtHome()
	{
		Depart(2, 5, 30, save: () => PlayerPrefs.SetInt("ClearDansion", 1));
		Play.Wait(0.1f);
		Assert.True(D.battle.bossFlg);
		PlayOn(Shows("Goblin Chief blocks the way!"));
		Assert.Equal(0, GlobalParam.Distance);
		Assert.Contains("A boss appears!", Play.Screen);
		Talk();
		Assert.Contains("Amelia:\nCommander, the master of this floor is here!\nLeon:\nOur first big one. Stay sharp.\n", Seen);
		Until(Shows("You defeated Goblin Chief!"));
		Until(() => GlobalParam.nowStep == GlobalParam.STEP.CLEARMOVE);
		Assert.Equal(2, PlayerPrefs.GetInt("ClearDansion"));
		Assert.Equal(1, PlayerPrefs.GetInt("NextEventID"));
		Until(Shows("You’ve opened a shortcut!"));
		Assert.Equal(GlobalParam.STEP.GAMECLEAR, GlobalParam.nextStep);
		Answer("CloseResultWindow");
		Play.Wait(1.5f);
		Assert.Equal("Event", Play.Scene);
		Assert.Equal(1, GlobalParam.storyMissonID);
		Play.NoErrors();
	}

	/// <summary>
	/// Seed 46 at level 30 without tutorial 6 reaches the stairs (eventID 10) with their talk.
	/// Going forward moves to MissionID 1 and F2, heals each member 20 up to max HP and keeps the
	/// gold and items found. hp is worked out before the tap, and member 2 is first checked to
	/// differ from it so the heal shows. Returning from F2 ends with ClearDansion 1.
	/// </summary>
	[Fact]
	public void FirstStairsAreExplainedThenGoingOnKeepsThePartyAndReturningEndsTheRun()
	{
		Depart(0, 46, 30, new[] { 4, 5 }, () => PlayerPrefs.SetInt("UnitItem2_0", 1008));
		PlayOn(() => D.battle.talkFlg);
		Assert.Equal(10, GlobalParam.eventID);
		Talk();
		Assert.Contains("Amelia:\nOrder Master!\nWe found the stairs to the upper floors!\n", Seen);
		Assert.Equal("You’ve discovered the stairs!", Message);
		Assert.Contains("Go forward\nReturn to town\n", Play.Screen);
		Assert.Equal(1, PlayerPrefs.GetInt("TrainingTyutorealFlg6"));
		int gold = GlobalParam.getGold, items = GlobalParam.getItemCount;
		int[] hp = new int[3];
		for (int i = 0; i < 3; i++) hp[i] = Math.Min(GlobalParam.maxHP[i], GlobalParam.BattleData[i, 3] + 20);
		Assert.NotEqual(hp[2], GlobalParam.BattleData[2, 3]);
		Play.Tap("YesButton");
		Play.Wait(0.5f);
		Assert.Equal(1, GlobalParam.MissionID);
		Assert.Contains("F2\n", Play.Screen);
		Assert.Equal(hp, new[] { GlobalParam.BattleData[0, 3], GlobalParam.BattleData[1, 3], GlobalParam.BattleData[2, 3] });
		Assert.Equal(new[] { gold, items }, new[] { GlobalParam.getGold, GlobalParam.getItemCount });
		PlayOn(Shows("You’ve discovered the stairs!"));
		Answer("NoButton");
		Until(() => Play.Shows("CloseResultWindow"));
		Assert.Equal(1, PlayerPrefs.GetInt("ClearDansion"));
		Play.NoErrors();
	}

	[Fact]
	public void ResultCountsTheGoldUpListsTheFindsAndSavesThemOrSellsWhatIsKnown()
	{
		Depart(0, 207, save: Rogue);
		PlayOn(Shows("You’ve discovered the stairs!"));
		Assert.Equal(1005, GlobalParam.getItemID[0]);
		int gold = GlobalParam.getGold, items = GlobalParam.getItemCount;
		Answer("NoButton");
		Until(() => Play.Shows("CloseResultWindow"));
		Until(() => D.result.getGoldLabel.text != "0");
		Assert.NotEqual(gold + "G", D.result.getGoldLabel.text);
		Until(() => D.result.getGoldLabel.text == gold + "G");
		Assert.Contains("Your acquired Items\nRing of Renewal\nYou will recover 5 HP with every step you take. / HP+10\n\nRARE\nNEW\n", Play.Screen);
		Assert.False(Play.Shows("GameOverPostLine") || Play.Shows("GameOverPostTwitter"));
		Assert.Equal(items, D.result.ItemGrid.transform.childCount);
		Assert.Equal(500 + gold, PlayerPrefs.GetInt("HaveGold"));
		Assert.Equal(1, PlayerPrefs.GetInt("HaveItem1005"));
		Assert.Equal(items, PlayerPrefs.GetInt("GetItemNum"));
		int blood = 0;
		for (int i = 0; i < items; i++) blood += ItemData.ItemDatas[GlobalParam.getItemID[i], 4] + 1;
		Assert.Equal(blood, PlayerPrefs.GetInt("StanbyBloodNum"));
		Play.Tap("CloseResultWindow");
		Play.Wait(1.5f);
		Assert.Equal("Main", Play.Scene);
		Assert.Equal(500 + gold, GlobalParam.haveGold);

		// keep replays seed 207 on the saved state, so the same gold and items come back. With
		// NewItemOnlyFlg the known ring is not listed, AutoSellFlg 3 adds 180 gold beyond both
		// runs' gold, the ring count stays 1 and StanbyBloodNum does not rise.
		Depart(0, 207, save: () => { PlayerPrefs.SetInt("NewItemOnlyFlg", 1); PlayerPrefs.SetInt("AutoSellFlg", 3); }, keep: true);
		PlayOn(Shows("You’ve discovered the stairs!"));
		Assert.Equal(new[] { gold, items }, new[] { GlobalParam.getGold, GlobalParam.getItemCount });
		Answer("NoButton");
		Until(() => Play.Shows("CloseResultWindow"));
		Assert.Contains("Your acquired Items\n(New Items Only)\n", Play.Screen);
		Assert.DoesNotContain("Ring of Renewal", Play.Screen);
		Assert.Equal(500 + 2 * gold + 180, PlayerPrefs.GetInt("HaveGold"));
		Assert.Equal(1, PlayerPrefs.GetInt("HaveItem1005"));
		Assert.Equal(blood, PlayerPrefs.GetInt("StanbyBloodNum"));
		Play.NoErrors();
	}

	// The rules underneath, tried on a walking party (units 0, 1, 2 at level 1) against row 5.

	static void Stats(int row, int atk, int intel, int def)
	{
		GlobalParam.BattleData[row, 1] = atk;
		GlobalParam.BattleData[row, 2] = intel;
		GlobalParam.BattleData[row, 4] = def;
	}

	/// <summary>
	/// 400 draws find the lowest and highest damage, so both ends of the spread are hit. The ranges
	/// fit power times 0.9 to 1.1 less half the defence: ATK 100 gives 90 to 110, less 30 is 60 to
	/// 80; a 50% ATK up gives 150, so 105 to 135; a 100% defence down drops the 30, giving 135 to
	/// 165. Setting a state's count (column 2) to 0 switches it off even though its amount stays.
	/// </summary>
	[Fact]
	public void DamageIsTheStrongerPowerLessHalfItsDefenceMovedByStatesWithAFloor()
	{
		Depart(0, 1);
		Play.Wait(0.1f);
		ReportBattleLog log = D.setting.reportBattleLog;
		Func<(int, int)> range = () =>
		{
			int lo = int.MaxValue, hi = 0;
			for (int i = 0; i < 400; i++) { int d = log.DamageSet(0, 5); lo = Math.Min(lo, d); hi = Math.Max(hi, d); }
			return (lo, hi);
		};
		Stats(0, 100, 50, 10);
		Stats(5, 10, 40, 60);
		Assert.Equal((60, 80), range());
		GlobalParam.upState[0, 0] = 50; GlobalParam.upState[0, 2] = 2;
		Assert.Equal((105, 135), range());
		GlobalParam.defDownState[5, 0] = 100; GlobalParam.defDownState[5, 2] = 1;
		Assert.Equal((135, 165), range());
		GlobalParam.upState[0, 2] = GlobalParam.defDownState[5, 2] = 0;
		Stats(0, 50, 100, 10);
		Assert.Equal((80, 100), range());
		// Against defence 1000 the result holds at 2 for ATK 20, and an active 95% ATK down lowers
		// it to 1.
		Stats(0, 20, 5, 10);
		Stats(5, 10, 40, 1000);
		Assert.Equal((2, 2), range());
		GlobalParam.downState[0, 0] = 95; GlobalParam.downState[0, 2] = 1;
		Assert.Equal((1, 1), range());
	}

	/// <summary>
	/// Each BattleLogGenerate(0) call runs one turn, in row order 0, 1, 2, 5. b[1, 5] picks
	/// Amelia's skill: 6 gives Healing (Leon 20 to 52, cooldown 4, so her next turn is a plain
	/// attack) and 72 gives Resurrection (Leon back at 60 HP, liveMember 2 to 3). Bolton's
	/// paralysis with count 2 costs two turns, Leon's count-1 state ends on his own turn, and the
	/// enemy's poison lasts one turn.
	/// </summary>
	[Fact]
	public void SkillsHealAndReviveWithACooldownAndStatesRunOutOnTheirHoldersTurns()
	{
		Depart(0, 1);
		Play.Wait(0.1f);
		ReportBattleLog log = D.setting.reportBattleLog;
		log.InstanceEnemyData();
		log.BuildEnemyData();
		int[,] b = GlobalParam.BattleData;
		b[1, 5] = 6;
		b[2, 3] = 20;
		GlobalParam.otherState[0, 0] = 1; GlobalParam.otherState[0, 2] = 2;
		D.viewer.ShowEffect(2, 7, 5, -1);
		GlobalParam.downState[2, 0] = 20; GlobalParam.downState[2, 2] = 1;
		GlobalParam.otherState[5, 0] = 4; GlobalParam.otherState[5, 2] = 1;
		Assert.Equal("Bolton is paralyzed and can’t move!\n", log.BattleLogGenerate(0));
		Assert.Equal("Amelia used [ffa500]Healing[-]!\nLeon recovered [00ff55]32[-] HP!\n", log.BattleLogGenerate(0));
		Assert.Equal(52, b[2, 3]);
		Assert.Equal(4, GlobalParam.skillReCharge[1]);
		Assert.StartsWith("Leon attacks!\n", log.BattleLogGenerate(0));
		Assert.Equal(0, GlobalParam.downState[2, 2]);
		Assert.StartsWith(EnemyTookPoison(b), log.BattleLogGenerate(0));
		Assert.Equal("Bolton is paralyzed and can’t move!\n", log.BattleLogGenerate(0));
		b[2, 3] = 20;
		Assert.StartsWith("Amelia attacks!\n", log.BattleLogGenerate(0));
		Assert.Equal(20, b[2, 3]);
		log.BattleLogGenerate(0);
		Assert.DoesNotContain("poison", log.BattleLogGenerate(0));
		string bolton = log.BattleLogGenerate(0);
		Assert.StartsWith("Bolton ", bolton);
		Assert.DoesNotContain("paralyzed", bolton);
		Play.Wait(0.1f);
		Assert.False(D.plates[2].stateObj[1].activeSelf);
		Assert.Equal(0, GlobalParam.downState[2, 0]);

		b[1, 5] = 72;
		GlobalParam.skillReCharge[1] = 0;
		b[2, 3] = 0; b[2, 6] = -1;
		GlobalParam.liveMember = 2;
		Assert.Equal("Amelia used [ffa500]Resurrection[-]!\nLeon is back in the fight!\n", log.BattleLogGenerate(0));
		Assert.Equal(new[] { 60, 0, 3 }, new[] { b[2, 3], b[2, 6], GlobalParam.liveMember });
		Play.NoErrors();
	}

	/// <summary>
	/// Poison damage is the enemy's max HP divided by 10 and truncated, with the name taken from
	/// MonsterNameEn by BattleData[5, 0].
	/// </summary>
	static string EnemyTookPoison(int[,] b)
	{
		return MonsterData.MonsterNameEn[b[5, 0]] + " took [fff700]" + (int)(GlobalParam.maxHP[5] / 10f) + "[-] poison damage!\n";
	}

	/// <summary>
	/// escapeSuccesNum 5 makes the run fail, and the Venom Spider then attacks first. Enemy HP is
	/// set to 1 to end the fight quickly, and the count then reads 4.
	/// </summary>
	[Fact]
	public void RunningAwayGetsHarderWithEachEscapeAndAFailedRunLetsTheEnemyStrikeFirst()
	{
		Depart(0, 1);
		Until(() => Play.Shows("NoButton"));
		GlobalParam.escapeSuccesNum = 5;
		Play.Tap("NoButton");
		Assert.Equal("You couldn’t get away!", Message);
		Until(() => Message != "You couldn’t get away!");
		Assert.StartsWith("Venom Spider attacks!\n", Message);
		GlobalParam.BattleData[5, 3] = 1;
		Until(Shows("You have acquired"));
		Assert.Equal(4, GlobalParam.escapeSuccesNum);
		Play.NoErrors();
	}

	/// <summary>
	/// The private CheckTrapSccsec is called 1000 times for member 0, whose BattleData column 4 is
	/// the value under test. At 1 nothing succeeds. At 40 a rarity 2 chest opens more often than a
	/// trap is disarmed, and a rarity 3 chest less often but still sometimes. At 300 traps succeed
	/// more than 950 times on mission 0 but fewer on mission 70.
	/// </summary>
	[Fact]
	public void DisarmAndUnlockSucceedMoreOftenTheMoreTheTechBeatsTheFloorLevel()
	{
		Depart(0, 1);
		Play.Wait(0.1f);
		ReportTrapLog trap = D.setting.reportTrapLog;
		ReportTorejarLog chest = D.setting.reportTorejarLog;
		Func<object, int> wins = report =>
		{
			MethodInfo m = report.GetType().GetMethod("CheckTrapSccsec", BindingFlags.Instance | BindingFlags.NonPublic);
			int n = 0;
			for (int i = 0; i < 1000; i++) if ((bool)m.Invoke(report, new object[] { 0 })) n++;
			return n;
		};
		FieldInfo rarity = typeof(ReportTorejarLog).GetField("torejarRareID", BindingFlags.Instance | BindingFlags.NonPublic);
		GlobalParam.BattleData[0, 4] = 1;
		Assert.Equal(0, wins(trap));
		Assert.Equal(0, wins(chest));
		GlobalParam.BattleData[0, 4] = 40;
		int trapWins = wins(trap);
		rarity.SetValue(chest, 2);
		int rareWins = wins(chest);
		rarity.SetValue(chest, 3);
		int sRareWins = wins(chest);
		Assert.True(rareWins > trapWins && trapWins > sRareWins && sRareWins > 0, rareWins + " " + trapWins + " " + sRareWins);
		GlobalParam.BattleData[0, 4] = 300;
		Assert.True(wins(trap) > 950);
		GlobalParam.MissionID = 70;
		Assert.True(wins(trap) < 950);
	}

	/// <summary>
	/// kill returns what DeadEnemy adds to getGold. Monster 0 gives 13; spEnemyFlg doubles it to
	/// 26, GoldBust triples it (78 with the flag, 39 without), goldPlus 2 gives 15 and toratLevel
	/// 90 gives 7. Monster 97 at toratLevel 3 gives 1450, shown as a message after 1.2 s.
	/// </summary>
	[Fact]
	public void KillGoldFollowsTheLevelsTheGoldItemsALeaderAndTheBoostWhileItLasts()
	{
		Depart(0, 1);
		Play.Wait(0.1f);
		Func<int, int> kill = monster => { int before = GlobalParam.getGold; D.battle.DeadEnemy(monster, -1); return GlobalParam.getGold - before; };
		Assert.Equal(13, kill(0));
		GlobalParam.spEnemyFlg = true;
		Assert.Equal(26, kill(0));
		PlayerPrefs.SetInt("GoldBust", 1);
		Assert.Equal(78, kill(0));
		GlobalParam.spEnemyFlg = false;
		Assert.Equal(39, kill(0));
		PlayerPrefs.SetInt("GoldBust", 0);
		GlobalParam.goldPlus = 2;
		Assert.Equal(15, kill(0));
		GlobalParam.goldPlus = 0;
		GlobalParam.toratLevel = 90;
		Assert.Equal(7, kill(0));
		GlobalParam.toratLevel = 3;
		Assert.Equal(1450, kill(97));
		Play.Wait(1.2f);
		Assert.Equal("You have acquired [fff700]1450 Gold[-]!\n", Message);

		// GoldBustTime holds DateTime ticks. A boost set 9 minutes ago survives the scene load,
		// and one set 11 minutes ago is switched off.
		foreach (int minutes in new[] { 9, 11 })
		{
			Depart(0, 1, save: () =>
			{
				PlayerPrefs.SetInt("GoldBust", 1);
				PlayerPrefs.SetString("GoldBustTime", DateTime.Now.AddMinutes(-minutes).Ticks.ToString());
			});
			Play.Wait(0.1f);
			Assert.Equal(minutes < 10 ? 1 : 0, PlayerPrefs.GetInt("GoldBust"));
		}
		Play.NoErrors();
	}

	/// <summary>
	/// Seed 32 meets a Slime Leader with three times MonsterDatas[0, 2] HP; its kill gives 26 gold
	/// and a TreasureChest3 whose item has rarity 3.
	/// </summary>
	[Fact]
	public void ALeaderHasThreeTimesTheHpAndAlwaysDropsAnSRareChest()
	{
		Depart(0, 32);
		PlayOn(Shows("Slime Leader appeared!"));
		Assert.Equal(3 * MonsterData.MonsterDatas[0, 2], GlobalParam.BattleData[5, 3]);
		Until(Shows("You have acquired [fff700]26 Gold[-]!"));
		Until(Shows("The Slime Leader dropped a Treasure Chest!"));
		Assert.True(Play.Shows("TreasureChest3(Clone)"));
		Until(Shows("You have discovered the [ff00f7]"));
		Assert.Equal(3, ItemData.ItemDatas[GlobalParam.getItemID[0], 4]);
		Play.NoErrors();
	}

	/// <summary>
	/// DropItemChoice runs 2000 times against monster 0, with getItemCount reset after each call so
	/// every draw starts empty; -1 means no drop. MagicEffect 1 must give 1.7 to 2.3 times the
	/// drops of -1. The real enemy is put back before playing on. The run ends with MagicEffectDell
	/// 1, and the next home sets MagicEffect to -1, so the temple offers it again.
	/// </summary>
	[Fact]
	public void ATempleBlessingDoublesTheChestDropsOfOneRunAndTheNextHomeClearsIt()
	{
		Depart(10, 1, save: () => { PlayerPrefs.SetInt("MagicEffect", 1); PlayerPrefs.SetInt("TrainingTyutorealFlg7", 1); });
		Play.Wait(0.1f);
		MethodInfo choice = typeof(ReportBattleLog).GetMethod("DropItemChoice", BindingFlags.Instance | BindingFlags.NonPublic);
		Func<int> drops = () =>
		{
			int n = 0;
			for (int i = 0; i < 2000; i++, GlobalParam.getItemCount = 0)
				if ((int)choice.Invoke(D.setting.reportBattleLog, null) != -1) n++;
			return n;
		};
		int saved = GlobalParam.BattleData[5, 0];
		GlobalParam.BattleData[5, 0] = 0;
		int blessed = drops();
		PlayerPrefs.SetInt("MagicEffect", -1);
		int plain = drops();
		Assert.InRange(blessed, plain * 17 / 10, plain * 23 / 10);
		PlayerPrefs.SetInt("MagicEffect", 1);
		GlobalParam.BattleData[5, 0] = saved;
		PlayOn(() => Play.Shows("CloseResultWindow"));
		Assert.Equal(1, PlayerPrefs.GetInt("MagicEffectDell"));
		Play.Tap("CloseResultWindow");
		Play.Wait(1.5f);
		Assert.Equal(-1, PlayerPrefs.GetInt("MagicEffect"));
		Play.Tap("OpenTempleWindow");
		Play.Wait(3f);
		Play.Tap("TorejyarAppearUpButton");
		Play.Wait(4f);
		Assert.Contains("receive a bit of luck?", Scenes.temple.text.text);
		Play.NoErrors();
	}

	/// <summary>
	/// GetDropItemList runs first, and each rarity from 0 to 4 is then drawn 300 times under a
	/// fixed seed. Every id must have that rarity in column 4, a column 5 other than -1, and must
	/// not be 2073 or 2090. Under MagicEffect 2, 440 to 560 of 2000 rarity 1 draws come back as
	/// rarity 2, about one in four.
	/// </summary>
	[Fact]
	public void DropsComeFromTheAskedRarityButNeverTheUnitsOrTheDemonKingsOwnItemAndALargeBlessingRaisesOneInFour()
	{
		GetDoropItem.GetDropItemList();
		UnityEngine.Random.InitState(1);
		PlayerPrefs.SetInt("MagicEffect", -1);
		for (int rarity = 0; rarity <= 4; rarity++)
		{
			System.Collections.Generic.HashSet<int> seen = new System.Collections.Generic.HashSet<int>();
			for (int i = 0; i < 300; i++) seen.Add(GetDoropItem.GetDropItemID(rarity));
			Assert.True(seen.Count > 1);
			foreach (int id in seen)
			{
				Assert.Equal(rarity, ItemData.ItemDatas[id, 4]);
				Assert.NotEqual(-1, ItemData.ItemDatas[id, 5]);
				Assert.DoesNotContain(id, new[] { 2073, 2090 });
			}
		}
		PlayerPrefs.SetInt("MagicEffect", 2);
		int raised = Enumerable.Range(0, 2000).Count(i => ItemData.ItemDatas[GetDoropItem.GetDropItemID(1), 4] == 2);
		Assert.InRange(raised, 440, 560);
		Assert.Equal(4, ItemData.ItemDatas[GetDoropItem.GetDropItemID(4), 4]);
	}

	/// <summary>
	/// GameEnd on mission 0 with ClearDansion 5 moves to CLEARMOVE but leaves ClearDansion at 5,
	/// and mission 2 has no boss once ClearDansion is 5. From ClearDansion 1, GameEnd raises it to
	/// 2 and sets NextEventID to 1 for CurrentEvent 0 and to -1 for CurrentEvent 3. Mission 76 at
	/// ClearDansion 75 goes straight to GAMECLEAR and records 76.
	/// </summary>
	[Fact]
	public void ClearingRaisesTheClearedFloorAndAStoryBossSetsTheNextEventOrNone()
	{
		Depart(0, 1, save: () => PlayerPrefs.SetInt("ClearDansion", 5));
		Play.Wait(0.1f);
		D.battle.GameEnd();
		Assert.Equal(GlobalParam.STEP.CLEARMOVE, GlobalParam.nextStep);
		Assert.Equal(5, PlayerPrefs.GetInt("ClearDansion"));

		Depart(2, 1, save: () => PlayerPrefs.SetInt("ClearDansion", 5));
		Play.Wait(0.1f);
		Assert.False(D.battle.bossFlg);

		foreach (int current in new[] { 0, 3 })
		{
			Depart(2, 1, save: () => { PlayerPrefs.SetInt("ClearDansion", 1); PlayerPrefs.SetInt("CurrentEvent", current); });
			Play.Wait(0.1f);
			Assert.True(D.battle.bossFlg && D.battle.BossAppearFlg);
			D.battle.GameEnd();
			Assert.Equal(2, PlayerPrefs.GetInt("ClearDansion"));
			Assert.Equal(current == 0 ? 1 : -1, PlayerPrefs.GetInt("NextEventID"));
		}
		// Distance 0 lets the walk reach the shortcut, after which nextStep is GAMECLEAR and
		// NextEventID reads 0.
		GlobalParam.Distance = 0;
		Until(Shows("You’ve opened a shortcut!"));
		Assert.Equal(GlobalParam.STEP.GAMECLEAR, GlobalParam.nextStep);
		Assert.Equal(0, PlayerPrefs.GetInt("NextEventID"));

		Depart(76, 1, 30, save: () => PlayerPrefs.SetInt("ClearDansion", 75));
		Until(Shows("blocks the way!"));
		D.battle.GameEnd();
		Assert.Equal(GlobalParam.STEP.GAMECLEAR, GlobalParam.nextStep);
		Assert.Equal(76, PlayerPrefs.GetInt("ClearDansion"));
		Play.NoErrors();
	}
}
