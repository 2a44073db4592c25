/*
 * Plays the special dungeon in the running game, and also calls its enemy setup directly. Depart
 * builds the save, restarts the program and zeroes the scalar statics of the talk log, battle and
 * dungeon report classes; Go then mimics a special departure and loads the SPDansion scene. Run
 * advances game time in 0.1 s steps, answering yes prompts and tapping through talks, and gathers
 * each new message into Seen. That lets assertions check both the current message and what came
 * before it. Each test fixes its random seed, and the expected texts, HP values and wave counts
 * are those produced with that seed.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The special dungeon, played through the host: a depth run with its camp menu, the devil hole, the
// boss floor's holy light; the demon kings, the blood altar and the blood portal; then the rules
// underneath (enemies by depth, HP carried between floors, the vortex's waves).
public class SPDansionTests
{
	static DansionParts D { get { return Scenes.spDansion; } }

	// A save with the starting party (units 0, 1, 2 at the level given, each in its first new class) past
	// the dungeon tutorials and with the special dungeon open, sent to a depth as the dungeon window
	// sends it; keep departs again on the save as it stands. The statics the game keeps for a whole
	// session start as in a new one. A depth below 0 stays at home.
	static void Depart(int id, int seed, Action save = null, bool keep = false, int level = 31)
	{
		// Without keep, the save is rebuilt: tutorials 4 to 6 are done, units 0 to 2 are at the
		// given level with NewClass 0, 2 and 4, and CheckSPEventID is 1.
		if (!keep)
		{
			Play.Home(SystemLanguage.English, seed);
			foreach (int f in new[] { 4, 5, 6 }) PlayerPrefs.SetInt("TrainingTyutorealFlg" + f, 1);
			for (int u = 0; u < 3; u++) { PlayerPrefs.SetInt("Unit" + u, level); PlayerPrefs.SetInt("NewClass" + u, u * 2); }
			PlayerPrefs.SetInt("CheckSPEventID", 1);
		}
		// The save action runs after the base save, so its keys override it, and before the
		// restart reads them.
		save?.Invoke();
		// Reseeding just before Restart gives a keep departure the same random sequence as a fresh
		// one with that seed.
		UnityEngine.Random.InitState(seed);
		Play.Restart();
		// Restart resets only GlobalParam, so these three classes' scalar statics are set to 0,
		// false or null here; arrays and generic collections keep their contents.
		foreach (Type t in new[] { typeof(EventTalkLog), typeof(BattleControoler), typeof(SPDansionReport) })
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsInitOnly && !f.IsLiteral && !f.FieldType.IsArray && !f.FieldType.IsGenericType) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		// Seen starts empty on each departure, so messages from an earlier run cannot satisfy a
		// Contains check.
		Seen = "";
		if (id >= 0) Go(id);
	}

	// What DansionSelectController does on a special departure.
	static void Go(int id)
	{
		GlobalParam.DansionSpecialFlg = true;
		GlobalParam.SpecialDansionID = id;
		// This is integer division: depths 0 to 2 start at 0 m, and depth 38 at 1200 m.
		GlobalParam.totalDistance = id / 3 * 100;
		// The departing party and its rows are copied to the Start keys, as a special departure
		// from the dungeon window does.
		PlayerPrefs.SetString("StartParty", PlayerPrefs.GetString("MissionMember"));
		for (int i = 0; i < 5; i++) PlayerPrefs.SetInt("StartTeamPositon" + i, PlayerPrefs.GetInt("TeamPositon" + i));
		Engine.LoadScene("SPDansion");
		Play.Wait(0.1f);
	}

	// Plays on until the condition holds, saying yes to each fight and chest and tapping through the
	// talks. Seen keeps every message line shown on the way.
	static string Seen = "";
	/// <summary>
	/// Counts the Yes taps Run makes, across all runs; Vortex compares it before and after.
	/// </summary>
	static int Asked;
	static string Message { get { return D.message.text; } }
	static void Run(Func<bool> done, float seconds = 300f)
	{
		// The loop stops after the given seconds of game time, and the final assert reports the
		// screen and the engine's errors.
		for (float t = 0; t < seconds && !done(); t += 0.1f)
		{
			// Prompts are only answered in the GAME step, so a YesButton shown in any other step
			// is left alone.
			if (GlobalParam.nowStep == GlobalParam.STEP.GAME && Play.Shows("YesButton")) { Play.Tap("YesButton"); Asked++; }
			// While a talk runs, the screen is tapped every sixth tick, about every 0.6 s;
			// rounding t * 10 keeps float drift from skipping a multiple of 6.
			if (D.battle.talkFlg && Math.Round(t * 10) % 6 == 0) Play.TapScreen();
			Play.Wait(0.1f);
			// A message is added only when it differs from the last line added, so a line shown
			// for many ticks appears once.
			if (!Seen.EndsWith(Message + "\n")) Seen += Message + "\n";
		}
		Assert.True(done(), Play.Screen + string.Join("\n", Engine.Errors));
	}
	static Func<bool> Shows(string text) { return () => Message.Contains(text); }

	static T[] Shown<T>() where T : Component
	{
		return Engine.AllObjects().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).Where(c => c != null).ToArray();
	}
	static string[] Names(GameObject under)
	{
		return Shown<UnitPlate>().Where(p => p.transform.parent == under.transform).Select(p => p.nameText.text).ToArray();
	}
	static void Press(GameObject under, string name, string button)
	{
		UnitPlate plate = Shown<UnitPlate>().Single(p => p.transform.parent == under.transform && p.nameText.text == name);
		Engine.Tap(plate.GetComponentsInChildren<UIButton>().Single(b => b.name == button).gameObject);
		Play.Wait(0.3f);
	}
	// The party's plates on the dungeon screen, as "name hp/max".
	static string Party()
	{
		// Only active plates are joined, so a benched or removed member drops out of the string.
		return string.Join(", ", D.plates.Where(p => p.gameObject.activeSelf).Select(p => p.nameLabel.text + " " + p.HPLabel.text));
	}
	/// <summary>
	/// Counts active objects with the name, which shows whether an effect such as HolyEffect is on.
	/// </summary>
	static int Lit(string name) { return Engine.AllObjects().Count(g => g.name == name && g.activeInHierarchy); }

	[Fact]
	public void DepthRunKeepsHpShowsMetresAndItsCampEditsThePartyGoesOnAndLightsTheBossFloor()
	{
		// Seed 22, with Feeney (unit 3) at Lv31 in class 6, so the camp's list has someone to add.
		Depart(0, 22, () => { PlayerPrefs.SetInt("Unit3", 31); PlayerPrefs.SetInt("NewClass3", 6); });
		Assert.Contains("\n0m\n", Play.Screen);
		Run(() => Play.Shows("GoFowrdButton"));
		Assert.Equal("You found a faint light!", Message);
		Assert.Equal(35, GlobalParam.totalDistance);
		Assert.Contains("\n35m\n", Play.Screen);
		// BattleData row i holds a unit id in column 0 and that unit's HP in column 3, which must
		// match nowMemberHP for the id.
		for (int i = 0; i < 3; i++) Assert.Equal(GlobalParam.BattleData[i, 3], GlobalParam.nowMemberHP[GlobalParam.BattleData[i, 0]]);
		string party = Party();
		// Current HP depends on the fights; the maxima are fixed.
		Assert.Matches("^Bolton \\d+/3699, Leon \\d+/3380, Amelia \\d+/2741$", party);

		Play.Tap("TeamWindowOpen");
		// While the team window is open, the camp's go and skip buttons are hidden.
		Assert.False(Play.Shows("GoFowrdButton") || Play.Shows("SkipButton"));
		GameObject team = Scenes.spTeam.TeamPlate;
		Assert.Equal(new[] { "Bolton", "Amelia", "Leon" }, Names(team));
		Press(team, "Amelia", "DesideButton");
		// Amelia comes last in the string, so removing her leaves exactly the part before ",
		// Amelia".
		Assert.Equal(party.Substring(0, party.IndexOf(", Amelia")), Party());
		Play.Tap("ButtonOn");
		Play.Wait(0.3f);
		// The list offers every owned unit outside the party: the removed Amelia, and Feeney.
		Assert.Equal(new[] { "Amelia", "Feeney" }, Names(Scenes.spUnitWindow.Grid).OrderBy(n => n));
		Press(Scenes.spUnitWindow.Grid, "Feeney", "DesideButton");
		Assert.Equal(new[] { "Bolton", "Leon", "Feeney" }, Names(team));
		// Feeney joins at full HP because he has not fought.
		Assert.Equal(party.Substring(0, party.IndexOf(", Amelia")) + ", Feeney 3166/3166", Party());
		Play.Tap("CloseTeamWindow");
		Play.Tap("GoFowrdButton");
		Play.Wait(0.5f);
		// Going on raises the depth by one, while the metres stay at 35.
		Assert.Equal(1, GlobalParam.SpecialDansionID);
		Assert.Contains("\n35m\n", Play.Screen);
		Assert.Equal(party.Substring(0, party.IndexOf(", Amelia")) + ", Feeney 3166/3166", Party());
		Run(() => Play.Shows("GoFowrdButton"));
		Play.Tap("GoFowrdButton");

		Run(Shows("blocks the way!"));
		// The vortex on the way sends two to five waves of LV22 or LV23 monsters before it
		// disappears.
		Assert.Matches("A vortex of darkness appeared!\n(A monster is coming out from the center of it!\nLV2[23] [^\n]+ appeared!\n(?s:.)*?){2,5}The vortex of darkness disappeared!", Seen);
		// ClearSPDansion is 1 when the boss appears and 2 once the light is lit.
		Assert.Equal(1, PlayerPrefs.GetInt("ClearSPDansion"));
		Assert.Equal(0, Lit("HolyEffect"));
		Run(Shows("You lit the Light of the Holy Grail!"));
		Assert.Contains("Amelia:\nA guardian of the abyss!\nLeon:\nWe cut our way through!\n", Seen);
		Assert.Equal(2, PlayerPrefs.GetInt("ClearSPDansion"));
		Play.Wait(0.2f);
		Assert.True(Lit("HolyEffect") > 0);
		Run(() => Play.Shows("CloseResultWindow"));
		Assert.Contains("\n100m\n", Play.Screen);
		Play.Tap("CloseResultWindow");
		Play.Wait(1.5f);
		Assert.Equal("Main", Play.Scene);
		// The camp's swap does not outlast the run: the home party is back to units 0, 1 and 2.
		Assert.Equal("0,1,2,-1,-1", PlayerPrefs.GetString("MissionMember"));
		Play.NoErrors();
	}

	[Fact]
	public void ADemonKingsFightEndsInItsTalkAndTheAltarPlacesThePortalWhereItThenAppears()
	{
		// The save sets ClearSPDansion, CheckSPEventID and a blood maximum of 10, and the party
		// departs to depth 38 at Lv50.
		Action save = () => { PlayerPrefs.SetInt("ClearSPDansion", 32); PlayerPrefs.SetInt("CheckSPEventID", 2); PlayerPrefs.SetInt("BloodHaveMaxNum", 10); };
		Depart(38, 1, save, level: 50);
		Assert.Equal("x6", D.battle.bloodNumLavel.text);
		// Run goes first until the king appears, then until its opening talk ends, so Seen holds
		// the whole talk.
		Run(Shows("LV59 Ash Demon King has revealed itself!"));
		Run(() => !D.battle.talkFlg);
		Assert.Contains("Demon King:\nFoolish knights, sleep here forever.\nAmelia:\nA demon king...! Everyone, all you have!\n", Seen);
		// When talkFlg rises again, the king's closing talk has begun, and its kill flag is still
		// 0.
		Run(() => D.battle.talkFlg);
		Assert.Equal("Demon King:\nUgh... but my kin still wait in the abyss...", Message);
		Assert.Equal(0, PlayerPrefs.GetInt("DemonKingKillFlg38"));
		Run(Shows("The LV59 Ash Demon King dropped a Treasure Chest!"));
		Assert.Contains("Amelia:\nEven so, we go on.\nYou have acquired [fff700]", Seen);
		// After the drop, the kill flag for depth 38 is set and one item 2073 is in stock.
		Assert.Equal(new[] { 1, 1 }, new[] { PlayerPrefs.GetInt("DemonKingKillFlg38"), PlayerPrefs.GetInt("HaveItem2073") });
		Run(Shows("You have discovered the [fff900]Dark Red Lump[-]!"));

		Run(() => Play.Shows("GoFowrdButton"));
		// The first find of the altar brings Duggard's explanation and sets tutorial flag 10.
		Assert.Contains("Duggard:\nOrder Master!\nThere's a Blood Altar here.\n", Seen);
		Assert.Equal("You’ve discovered the altar of blood!", Message);
		Assert.Equal(1, PlayerPrefs.GetInt("TrainingTyutorealFlg10"));
		// No portal is lit until BloodPortalButton is pressed; placing it saves depth 38 as
		// BloodPortalID.
		Assert.Equal(0, Lit("BloodPortal"));
		Play.Tap("BloodPortalButton");
		Assert.Contains("\nYou have placed a Blood Portal at this location.\n", Play.Screen);
		Assert.Equal(38, PlayerPrefs.GetInt("BloodPortalID"));
		Play.Wait(0.2f);
		Assert.True(Lit("BloodPortal") > 0);
		Play.Tap("ArratWindow/CloseWindow");
		Play.Tap("ReturnTownButton");
		Run(() => Play.Shows("CloseResultWindow"));
		Play.Tap("CloseResultWindow");
		Play.Wait(1.5f);
		Assert.Equal("Main", Play.Scene);

		// Beaten, the king gives way to the depth's boss; the altar is not explained again, and the
		// portal stands where it was placed before anything is pressed.
		Depart(38, 2, keep: true);
		Run(Shows("blocks the way!"));
		// With the king's kill flag set, the floor's boss is the Dark Dragon instead.
		Assert.Equal("LV59 Dark Dragon blocks the way!", Message);
		Run(() => Play.Shows("GoFowrdButton"));
		Assert.Equal("You’ve discovered a Blood Altar!", Message);
		Assert.DoesNotContain("Duggard", Seen);
		Play.Wait(0.2f);
		Assert.True(Lit("BloodPortal") > 0);
		Assert.True(Play.Shows("BloodPortalButton"));
		Play.NoErrors();
	}

	[Fact]
	public void TheLastDemonKingsTalksRunToTheEndOfTheirTables()
	{
		// At depth 62, the king's talks before and after the fight are checked in Seen, and
		// HaveItem2073 reaches 5 at the kill.
		Depart(62, 1, () => { PlayerPrefs.SetInt("ClearSPDansion", 61); PlayerPrefs.SetInt("CheckSPEventID", 2); PlayerPrefs.SetInt("BloodHaveMaxNum", 10); }, level: 50);
		Run(Shows("has revealed itself!"));
		Run(() => !D.battle.talkFlg);
		Assert.Contains("Demon King:\nI am the king of the abyss. Kneel.\nAmelia:\nWe end it all here!\n", Seen);
		// Waits on the kill flag, not on a message, then for the talk that follows it to end.
		Run(() => PlayerPrefs.GetInt("DemonKingKillFlg62") == 1);
		Assert.Equal(5, PlayerPrefs.GetInt("HaveItem2073"));
		Run(() => !D.battle.talkFlg);
		Assert.Contains("Amelia:\nIt's over... let's go home, Commander.\n", Seen);
		Play.NoErrors();
	}

	[Fact]
	public void AFloorPickedAndCancelledBeforeTheSpecialListLeavesTheEntranceItsCamp()
	{
		// Depth -1 stays at home; the save clears 75 floors of the normal dungeon and marks
		// tutorial 8 done.
		Depart(-1, 23, () => { PlayerPrefs.SetInt("ClearDansion", 75); PlayerPrefs.SetInt("TrainingTyutorealFlg8", 1); });
		Play.Tap("OpenDansionWindow");
		Play.Wait(1f);
		// A normal floor is picked and declined, then the list is switched and the special
		// Entrance is taken.
		Play.Tap("The top floor");
		Play.Wait(3f);
		Play.Tap("NoButton");
		Play.Tap("DansionChange");
		Play.Tap("Entrance");
		Play.Wait(3f);
		Play.Tap("YesButton");
		Play.Wait(1f);
		Assert.Equal("SPDansion", Play.Scene);
		// The run must end at the depth-0 camp's faint light, and not on anything tied to the
		// declined floor.
		Run(() => Play.Shows("GoFowrdButton"), 120f);
		Assert.Equal("You found a faint light!", Message);
		Play.NoErrors();
	}

	[Fact]
	public void TheCampRefusesToGoOnWithAnEmptyPartyUntilAMemberIsAdded()
	{
		Depart(0, 23);
		Run(() => Play.Shows("GoFowrdButton"));
		Play.Tap("TeamWindowOpen");
		foreach (string name in new[] { "Bolton", "Leon", "Amelia" }) { Play.Wait(0.1f); Play.Tap(name + "/DesideButton"); }
		Play.Tap("CloseTeamWindow");
		Play.Tap("GoFowrdButton");
		Play.Wait(0.5f);
		// Going on with nobody in the party brings up an alert and leaves the depth at 0.
		Assert.Contains("\nYou have not chosen your party members.\n", Play.Screen);
		Assert.Equal(0, GlobalParam.SpecialDansionID);
		Play.Tap("ArratWindow/CloseWindow");
		Play.Tap("TeamWindowOpen");
		Play.Tap("ButtonOn");
		Play.Wait(0.3f);
		Play.Tap("Leon/DesideButton");
		Play.Tap("CloseTeamWindow");
		Play.Tap("GoFowrdButton");
		Play.Wait(0.5f);
		Assert.Equal(1, GlobalParam.SpecialDansionID);
		// After going on, Leon is the first, and here only, plate in the party.
		Assert.StartsWith("Leon ", Party());
		Play.NoErrors();
	}

	// The rules underneath.

	static int[] Enemy(int depth, bool boss)
	{
		// Sets the depth, rebuilds the enemy tables and fills slot 0 as a normal or boss enemy.
		// BattleData row 5 holds that enemy, returned as columns 1 to 4 plus monstarMaxHP.
		GlobalParam.SpecialDansionID = depth;
		SPDansionReport.InstanceEnemyData();
		SPDansionReport.SetSPDansionEnemyData(0, boss);
		int[,] b = GlobalParam.BattleData;
		return new[] { b[5, 1], b[5, 2], b[5, 3], b[5, 4], SPDansionReport.monstarMaxHP };
	}

	[Fact]
	public void EnemiesGrowEveryThreeDepthsABossIsStrongerAndOnlyAPortalStartCostsBlood()
	{
		Depart(0, 1);
		Assert.Equal(new[] { 558, 503, 1810, 280, 1810 }, Enemy(0, false));
		// Depths 0 and 2 share a band of three, so their enemies match.
		Assert.Equal(Enemy(0, false), Enemy(2, false));
		Assert.Equal(new[] { 1254, 1335, 4806, 516, 4806 }, Enemy(30, false));
		// At depth 30, a boss is higher than a normal enemy in every returned value.
		Assert.Equal(new[] { 1460, 1535, 6247, 541, 6247 }, Enemy(30, true));

		// Each departure is from a fresh save with a blood maximum of 5, and each depth shows its
		// own blood count.
		foreach ((int depth, string blood) in new[] { (33, "x5"), (36, "x2"), (39, "x1") })
		{
			Depart(depth, 1, () => PlayerPrefs.SetInt("BloodHaveMaxNum", 5));
			Assert.Equal(blood, D.battle.bloodNumLavel.text);
		}
		// A portal asked about, then a floor of the normal dungeon picked: that run is not charged.
		GlobalParam.DansionSpecialFlg = false;
		Engine.LoadScene("Dansion");
		Play.Wait(0.1f);
		// SpecialDansionID still holds 39 from the last departure, yet the normal dungeon shows
		// the full x5.
		Assert.Equal(39, GlobalParam.SpecialDansionID);
		Assert.Equal("x5", Scenes.dansion.battle.bloodNumLavel.text);
		Play.NoErrors();
	}

	[Fact]
	public void HpIsCarriedFromFloorToFloorEvenOnTheBenchAndANewRunStartsWhole()
	{
		// Feeney (unit 3) at Lv10 is the reserve to swap in.
		Depart(0, 3, () => PlayerPrefs.SetInt("Unit3", 10));
		Run(() => Play.Shows("GoFowrdButton"));
		// Leon is unit 2; with seed 3 he has taken damage on the first floor.
		int leon = GlobalParam.nowMemberHP[2];
		Assert.True(leon < 3380);
		Play.Tap("TeamWindowOpen");
		GameObject team = Scenes.spTeam.TeamPlate;
		Press(team, "Leon", "DesideButton");
		Play.Tap("ButtonOn");
		Press(Scenes.spUnitWindow.Grid, "Feeney", "DesideButton");
		Play.Tap("CloseTeamWindow");
		Play.Tap("GoFowrdButton");
		Play.Wait(0.5f);
		Run(() => Play.Shows("GoFowrdButton"));
		string party = Party();
		Assert.DoesNotContain("Leon", party);
		// Benched for a whole floor, Leon keeps exactly the HP he had.
		Assert.Equal(leon, GlobalParam.nowMemberHP[2]);
		Play.Tap("TeamWindowOpen");
		Play.Tap("ButtonOn");
		Press(Scenes.spUnitWindow.Grid, "Leon", "DesideButton");
		// Leon comes back with that same HP; the entries are compared sorted, so plate order does
		// not matter.
		Assert.Equal(party.Split(", ").Append("Leon " + leon + "/3380").OrderBy(p => p), Party().Split(", ").OrderBy(p => p));
		Play.Tap("CloseTeamWindow");
		Play.Tap("ReturnTownButton");
		Run(() => Play.Shows("CloseResultWindow"));
		Play.Tap("CloseResultWindow");
		Play.Wait(1.5f);

		// A new run on the same save starts the original three at full HP.
		Depart(0, 3, keep: true);
		Assert.Equal("Bolton 3699/3699, Leon 3380/3380, Amelia 2741/2741", Party());
		Play.NoErrors();
	}

	// Plays through the next vortex: its waves, the enemies beaten in it and the fights asked about.
	static (int, int, int) Vortex()
	{
		// Counts wave lines, defeats and Yes taps between the vortex's first message and its last,
		// by slicing Seen at the length it had when the vortex appeared.
		Run(Shows("A vortex of darkness appeared!"));
		int asked = Asked, seen = Seen.Length;
		Run(Shows("The vortex of darkness disappeared!"));
		string hole = Seen.Substring(seen);
		return (Regex.Matches(hole, "A monster is coming out from the center of it!").Count, Regex.Matches(hole, "You defeated").Count, Asked - asked);
	}

	[Fact]
	public void AVortexSendsItsDrawnWavesUnaskedAndAPartyFallenInsideLeavesTheNextRunWhole()
	{
		Depart(2, 74);
		var vortex = Vortex();
		int waves = SPDansionReport.randEnemyNum;
		// randEnemyNum is the wave count drawn for this vortex; every wave must be beaten without
		// a single Yes.
		Assert.InRange(waves, 2, 5);
		Assert.Equal((waves, waves, 0), vortex);

		Depart(2, 74);
		// Waits until enemyCount is 2 with eventID 0 and StartEventFlg set, then drops the party
		// to 1 HP and raises the enemy's columns 1 and 3 to 50000 so the party falls.
		Run(() => SPDansionReport.enemyCount == 2 && GlobalParam.eventID == 0 && GlobalParam.StartEventFlg);
		for (int i = 0; i < 3; i++) GlobalParam.BattleData[i, 3] = 1;
		GlobalParam.BattleData[5, 1] = GlobalParam.BattleData[5, 3] = 50000;
		Run(() => Play.Shows("CloseResultWindow"));
		Assert.Equal(GlobalParam.STEP.GAMEOVER, GlobalParam.nowStep);
		Play.Tap("CloseResultWindow");
		Play.Wait(1.5f);
		Assert.Equal("Main", Play.Scene);
		int before = Asked;
		// Go without Depart: the statics stay as the lost run left them, and only the random seed
		// is set anew.
		UnityEngine.Random.InitState(8);
		Go(2);
		// The first asked fight comes before the vortex; the vortex after it must again send all
		// its waves unasked and have all of them beaten.
		Run(() => Asked > before);
		vortex = Vortex();
		waves = SPDansionReport.randEnemyNum;
		Assert.Equal((waves, waves, 0), vortex);
		Run(Shows("You lit the Light of the Holy Grail!"));
		Play.NoErrors();
	}
}
