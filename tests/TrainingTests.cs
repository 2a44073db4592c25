/*
 * Drives the training screen through scripted taps and checks both the dialogue text and the
 * PlayerPrefs keys that the screen writes. Save writes a starting save and restarts the game, and
 * Training opens the screen. Pick, Tap and ChangeLeon then step through the unit list and the
 * yes/no buttons, each followed by a fixed wait so that timed windows have moved on before the
 * asserts run. The tests cover gold-priced level-ups with their level caps, and medal-priced class
 * changes, reverts and refusals. Every test ends with Play.NoErrors.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TrainingTests
{
	// A save past the opening and the training tutorial that also owns Feeney (3), Juriy (4) and Beatrix
	// (12), unequipped, with these keys, started anew.
	static void Save(params (string key, int value)[] keys)
	{
		// Play.Home runs before any key is written, so the keys set below sit on top of that state
		// and are the ones in effect when Play.Restart loads the game.
		Play.Home();
		PlayerPrefs.SetInt("TrainingTyutorealFlg1", 1);
		foreach (int id in new[] { 3, 4, 12 })
		{
			PlayerPrefs.SetInt("Unit" + id, 1);
			// Each unit has three item slots keyed by slot then unit id, so unit 3 gets
			// UnitItem0_3, UnitItem1_3 and UnitItem2_3.
			for (int s = 0; s < 3; s++) PlayerPrefs.SetInt("UnitItem" + s + "_" + id, -1);
		}
		// The caller's keys are written last, so they override the defaults above, including the
		// tutorial flag and the Unit levels.
		foreach (var k in keys) PlayerPrefs.SetInt(k.key, k.value);
		Play.Restart();
	}

	/// <summary>
	/// Almost every assertion compares this dialogue label, which is why each expected string keeps
	/// the speaker prefix and the colour markup.
	/// </summary>
	static string Text { get { return Scenes.training.text.text; } }
	const string Greeting = "Zordan:\nSo now, who wants to be trained today?";

	static void Tap(string button) { Play.Tap(button); Play.Wait(0.3f); }
	static void Training() { Tap("OpenTraningWindow"); Play.Wait(1f); }

	// A finger on the select button of a unit's plate in the list.
	static void Pick(string name)
	{
		// Single throws unless exactly one plate shows the name, so a test fails right here if the
		// unit is missing from the list or listed twice.
		UnitPlate plate = Scenes.unitWindow.Grid.GetComponentsInChildren<UnitPlate>().Single(p => p.nameText.text == name);
		Engine.Tap(plate.GetComponentsInChildren<UIButton>().Single(b => b.name == "DesideButton").gameObject);
		Play.Wait(0.3f);
	}
	// Asks to change Leon's class and says yes to the class offered.
	static void ChangeLeon() { Tap("ClassChangeButton"); Pick("Leon"); Tap("YesButton"); }
	/// <summary>
	/// Reads the level label of the named plate in the unit list, not the saved level, so it shows
	/// what the list displays after a change.
	/// </summary>
	static string Level(string name) { return Scenes.unitWindow.Grid.GetComponentsInChildren<UnitPlate>().Single(p => p.nameText.text == name).LevelText.text; }
	static string[] Labels(params UILabel[] labels) { return labels.Select(l => l.text).ToArray(); }

	[Fact]
	public void LevelUpShowsStatsAndPriceThenPaysRaisesTheLevelPlaysTheEffectAndReturnsToTheList()
	{
		Save(("Unit3", 2), ("HaveGold", 500));
		// Deleting the flag after Save makes the tutorial run. The loop below taps through it for
		// at most 20 one-second rounds, stopping as soon as the greeting appears.
		PlayerPrefs.DeleteKey("TrainingTyutorealFlg1");
		Training();
		for (int i = 0; i < 20 && Text != Greeting; i++) { Play.TapScreen(); Play.Wait(1f); }
		Assert.Equal(Greeting, Text);
		Assert.Equal(1, PlayerPrefs.GetInt("TrainingTyutorealFlg1"));

		Tap("OpenUnitWindow");
		Pick("Feeney");
		// Feeney is at level 2 here, so the price is 5*2*2+50 = 70.
		Assert.Equal("Zordan:\nDo you want to train Feeney with [fff700]70G[-]?", Text);
		// Lv, HP, ATK, DEF, TEC now and at the next level.
		Assert.Equal(new[] { "2", "3", "90", "109", "11", "14", "14", "18", "7", "9" }, Labels(Scenes.levelUp.StatsuLabel));
		Assert.Equal("character_3", Scenes.levelUp.charaSprite.spriteName);
		// While the level-up window is up, the list's back collider is off. The assertion further
		// down checks that it comes back once the dialogue returns to the greeting.
		Assert.False(Scenes.unitWindow.backCollider.activeSelf);
		Tap("YesButton");
		Assert.Equal(3, PlayerPrefs.GetInt("Unit3"));
		// 500 gold minus the 70 price leaves 430, both in the saved key and in
		// GlobalParam.haveGold.
		Assert.Equal(430, PlayerPrefs.GetInt("HaveGold"));
		Assert.Equal(430, GlobalParam.haveGold);
		Assert.True(Scenes.training.LevelUpWindow.activeSelf);
		Assert.True(Scenes.levelUp.LevelUpEffect.activeSelf);
		Assert.False(Play.Shows("YesButton"));
		Play.Wait(2f);
		Assert.False(Scenes.training.LevelUpWindow.activeSelf);
		Assert.False(Scenes.levelUp.LevelUpEffect.activeSelf);
		Assert.Equal("Zordan:\nI'm gonna train 'em good and hard!", Text);
		Assert.Equal("3", Level("Feeney"));
		Assert.Equal("430G", Scenes.gold.getGoldLabel.text);
		Play.Wait(1.5f);
		Assert.Equal(Greeting, Text);
		// The count stays at 1 while the unit list is still open, and it drops to 0 only when the
		// list is closed.
		Assert.Equal(1, GlobalParam.WindowOpenCount);
		Assert.True(Scenes.unitWindow.backCollider.activeSelf);
		Tap("UnitWindow/CloseWindow");
		Assert.Equal(0, GlobalParam.WindowOpenCount);
		Assert.False(Play.Shows("DesideButton"));
		Play.NoErrors();
	}

	[Fact]
	public void PriceIsFactorTimesLevelSquaredPlus50AndHalfAgainAfterAClassChangeShortGoldSaysSoAndNoCloses()
	{
		// Juriy is class 8 at Lv3: (5*3*3+50)*1.5 = 142; Feeney at Lv2: 5*2*2+50 = 70.
		Save(("Unit3", 2), ("NewClass4", 8), ("Unit4", 3), ("NewUnit8", 3), ("HaveGold", 150));
		Training();
		Tap("OpenUnitWindow");
		Pick("Juriy");
		Assert.Equal("Zordan:\nDo you want to train Juriy with [fff700]142G[-]?", Text);
		Tap("YesButton");
		// Training a unit that has a class writes the new level to both keys: Unit4 and NewUnit8
		// each go from 3 to 4.
		Assert.Equal(4, PlayerPrefs.GetInt("Unit4"));
		Assert.Equal(4, PlayerPrefs.GetInt("NewUnit8"));
		// 150 minus 142 leaves 8 gold, which is too little for Feeney's 70 in the next part.
		Assert.Equal(8, PlayerPrefs.GetInt("HaveGold"));
		Play.Wait(4f);
		Assert.Equal(Greeting, Text);

		Pick("Feeney");
		Assert.Equal("Zordan:\nDo you want to train Feeney with [fff700]70G[-]?", Text);
		Tap("YesButton");
		Assert.Equal("Zordan:\nYou don't have enough Gold!", Text);
		// With too little gold the level and the gold both stay as they were.
		Assert.Equal(2, PlayerPrefs.GetInt("Unit3"));
		Assert.Equal(8, GlobalParam.haveGold);
		Assert.True(Play.Shows("NoButton"));
		Tap("NoButton");
		Assert.False(Play.Shows("NoButton"));
		Assert.False(Scenes.training.LevelUpWindow.activeSelf);
		Assert.Equal(Greeting, Text);
		// After No the window flag is cleared but the count is still 1, so the list stays open and
		// picking Feeney again reopens the level-up window.
		Assert.False(GlobalParam.WindowOpenFlg);
		Assert.Equal(1, GlobalParam.WindowOpenCount);
		Pick("Feeney");
		Assert.True(Scenes.training.LevelUpWindow.activeSelf);
		Play.NoErrors();
	}

	[Fact]
	public void LevelCapIs40ForABaseClassAnd50AfterAClassChangeAndForBeatrix()
	{
		// Feeney sits at the base-class cap of 40, and Beatrix at 50. Juriy, in class 8 at level
		// 30, can still train.
		Save(("Unit3", 40), ("NewClass4", 8), ("Unit4", 30), ("Unit12", 50), ("HaveGold", 99999));
		Training();
		Tap("OpenUnitWindow");
		Pick("Feeney");
		Assert.Equal("Zordan:\nI can't train Feeney any further!", Text);
		Assert.False(Scenes.training.LevelUpWindow.activeSelf);
		Play.Wait(2f);
		Assert.Equal(Greeting, Text);
		Pick("Beatrix");
		Assert.Equal("Zordan:\nI can't train Beatrix any further!", Text);
		Play.Wait(2f);
		Pick("Juriy");
		// (5*30*30+50)*1.5 = 4550*1.5 = 6825.
		Assert.Equal("Zordan:\nDo you want to train Juriy with [fff700]6825G[-]?", Text);
		Tap("YesButton");
		Assert.Equal(31, PlayerPrefs.GetInt("Unit4"));
		Play.NoErrors();
	}

	[Fact]
	public void ClassChangeOffersTwoClassesPreviewsOneAndPaysMedalsForIt()
	{
		Save(("NormalGameEndFlg", 1), ("Unit2", 30), ("BloodPoint", 30));
		Training();
		Tap("ClassChangeButton");
		Assert.Equal("Zordan:\nWhose class do you want to change?", Text);
		Pick("Leon");
		Assert.Equal("Zordan:\nWhat class do you want Leon to change into?", Text);
		// On a class change the yes and no buttons carry the two class names, so YesButton picks
		// the first class and NoButton the second.
		Assert.Equal(new[] { "Guardian", "Avenger" }, Labels(Scenes.juge.yesButtonLabel, Scenes.juge.noButtonLabel));
		Assert.False(Scenes.unitWindow.gameObject.activeSelf);
		Assert.False(Play.Shows("OpenUnitWindow"));
		Tap("YesButton");
		NewClassDetealWindow nw = Scenes.newClass;
		Assert.True(nw.gameObject.activeSelf);
		// The skill name and skill text are read from the SkillData tables at fixed indices, not
		// from literals.
		Assert.Equal(new[] { "Leon", "Guardian", "1", "36", "50", "240", "14", SkillData.SkillNameEn[61], SkillData.SkillTextEn[16] },
			Labels(nw.nameText, nw.jobLabel, nw.LevelText, nw.atText, nw.IntText, nw.HPText, nw.SrachText, nw.SkillText, nw.SkillDetealText));
		Assert.Equal("Zordan:\nAre you sure you want to spend [fff700]25 medals[-] to change Leon's class to Guardian?", Text);
		Tap("YesButton");
		// 30 medals minus the 25 price leaves 5. The change also counts itself in ClassChangeNum
		// and starts the new class at level 1 in both Unit2 and NewUnit4.
		Assert.Equal(5, PlayerPrefs.GetInt("BloodPoint"));
		Assert.Equal(1, PlayerPrefs.GetInt("ClassChangeNum"));
		Assert.Equal(4, PlayerPrefs.GetInt("NewClass2"));
		Assert.Equal(1, PlayerPrefs.GetInt("Unit2"));
		Assert.Equal(1, PlayerPrefs.GetInt("NewUnit4"));
		Assert.True(Scenes.training.classChangeEff.activeSelf);
		Assert.False(Play.Shows("YesButton"));
		Play.Wait(2f);
		Assert.Equal("Zordan:\nVery well! Leon is now a [fff700]Guardian[-]!", Text);
		Assert.False(nw.gameObject.activeSelf);
		Assert.False(Scenes.training.classChangeEff.activeSelf);
		Assert.Equal("5", Scenes.gold.bloodPointLabel.text);
		Play.Wait(2f);
		Assert.Equal(Greeting, Text);
		Assert.Equal(0, GlobalParam.WindowOpenCount);
		Assert.True(Play.Shows("ClassChangeButton"));

		// The second class, picked with no, then cancelled.
		Play.Restart();
		PlayerPrefs.DeleteKey("NewClass2");
		PlayerPrefs.SetInt("Unit2", 30);
		Training();
		Tap("ClassChangeButton");
		Pick("Leon");
		Tap("NoButton");
		nw = Scenes.newClass;
		Assert.Equal("Avenger", nw.jobLabel.text);
		Assert.Equal("Zordan:\nAre you sure you want to spend [fff700]30 medals[-] to change Leon's class to Avenger?", Text);
		Tap("NoButton");
		Assert.Equal(Greeting, Text);
		Assert.False(nw.gameObject.activeSelf);
		Assert.False(Play.Shows("NoButton"));
		// Cancelling at the confirmation leaves no class key behind.
		Assert.False(PlayerPrefs.HasKey("NewClass2"));
		Assert.Equal(0, GlobalParam.WindowOpenCount);
		Play.NoErrors();
	}

	[Fact]
	public void ClassRevertGoesBackAtLevel30AndTheClassComesBackFreeAtItsLevel()
	{
		// Leon starts in class 4 at level 12, with that level also stored in NewUnit4. BloodPoint
		// is never set, so it reads 0 throughout.
		Save(("NormalGameEndFlg", 1), ("NewClass2", 4), ("Unit2", 12), ("NewUnit4", 12), ("ClassChangeNum", 1));
		Training();
		Tap("ClassChangeButton");
		Pick("Leon");
		Assert.StartsWith("Zordan:\nDo you want to drop your current class and change back to [fff700]Knight[-]?", Text);
		// For a revert the buttons go back to yes/no labels instead of class names.
		Assert.Equal(new[] { " YES", "NO" }, Labels(Scenes.juge.yesButtonLabel, Scenes.juge.noButtonLabel));
		Tap("NoButton");
		Assert.Equal(Greeting, Text);
		Assert.Equal(4, PlayerPrefs.GetInt("NewClass2"));

		ChangeLeon();
		Assert.Equal("Zordan:\nAll right. I've changed Leon's class back to [fff700]Knight[-] again.", Text);
		Assert.False(PlayerPrefs.HasKey("NewClass2"));
		// A revert puts the base class at level 30 and removes the class key.
		Assert.Equal(30, PlayerPrefs.GetInt("Unit2"));
		Assert.False(Play.Shows("YesButton"));
		Play.Wait(2.5f);
		Assert.Equal(Greeting, Text);
		Assert.Equal(0, GlobalParam.WindowOpenCount);

		ChangeLeon();
		Assert.Equal("12", Scenes.newClass.LevelText.text);
		// The class already held returns without cost, and its level comes from NewUnit4 (12).
		Assert.Equal("Zordan:\nAre you sure you want to change Leon's class to [fff700]Guardian[-]? (No medals required.)", Text);
		Tap("YesButton");
		Assert.Equal(4, PlayerPrefs.GetInt("NewClass2"));
		Assert.Equal(12, PlayerPrefs.GetInt("Unit2"));
		Assert.Equal(0, PlayerPrefs.GetInt("BloodPoint"));
		// A free return neither spends medals nor adds to ClassChangeNum.
		Assert.Equal(1, PlayerPrefs.GetInt("ClassChangeNum"));
		Play.Wait(4.5f);
		Assert.Equal(Greeting, Text);
		Play.NoErrors();
	}

	[Fact]
	public void MedalPriceGrowsBy5AChangeUpTo80AndShortMedalsAreRefused()
	{
		Save(("NormalGameEndFlg", 1), ("Unit2", 30), ("BloodPoint", 39), ("ClassChangeNum", 3));
		Training();
		ChangeLeon();
		// With ClassChangeNum at 3 the price is 40, five more per earlier change. 39 medals is one
		// short.
		Assert.Equal("Zordan:\nAre you sure you want to spend [fff700]40 medals[-] to change Leon's class to Guardian?", Text);
		Tap("YesButton");
		Assert.Equal("Zordan:\nYou don't have enough medals!", Text);
		Assert.False(Play.Shows("YesButton"));
		Assert.Equal(39, PlayerPrefs.GetInt("BloodPoint"));
		Assert.False(PlayerPrefs.HasKey("NewClass2"));
		Play.Wait(3f);
		Assert.Equal(Greeting, Text);
		Assert.False(Scenes.newClass.gameObject.activeSelf);
		Assert.Equal(0, GlobalParam.WindowOpenCount);

		// Save starts over, replacing the state of the first run.
		Save(("NormalGameEndFlg", 1), ("Unit2", 30), ("BloodPoint", 100), ("ClassChangeNum", 12));
		Training();
		ChangeLeon();
		// ClassChangeNum 12 would continue the five-per-change rise past 80, but the price stops
		// at 80. 100 minus 80 leaves 20, and the count goes from 12 to 13.
		Assert.Equal("Zordan:\nAre you sure you want to spend [fff700]80 medals[-] to change Leon's class to Guardian?", Text);
		Tap("YesButton");
		Assert.Equal(20, PlayerPrefs.GetInt("BloodPoint"));
		Assert.Equal(13, PlayerPrefs.GetInt("ClassChangeNum"));
		Play.NoErrors();
	}

	[Fact]
	public void AfterTheMedalResetAClassUnlockedBeforeCostsMedalsOnceMore()
	{
		// NewUnit4 already exists, but with MedalResetFlg set the class costs medals again, so 10
		// medals are refused.
		Save(("NormalGameEndFlg", 1), ("MedalResetFlg", 1), ("Unit2", 30), ("NewUnit4", 20), ("BloodPoint", 10));
		Training();
		ChangeLeon();
		Assert.Equal("Zordan:\nAre you sure you want to spend [fff700]25 medals[-] to change Leon's class to Guardian?", Text);
		Tap("YesButton");
		Assert.Equal("Zordan:\nYou don't have enough medals!", Text);
		Assert.Equal(10, PlayerPrefs.GetInt("BloodPoint"));
		Assert.False(PlayerPrefs.HasKey("NewClass2"));
		Play.Wait(3f);

		PlayerPrefs.SetInt("BloodPoint", 30);
		ChangeLeon();
		Tap("YesButton");
		Assert.Equal(5, PlayerPrefs.GetInt("BloodPoint"));
		// Paying after the reset records the class in MedalResetClass4 and restores Leon to the
		// level kept in NewUnit4 (20).
		Assert.Equal(1, PlayerPrefs.GetInt("MedalResetClass4"));
		Assert.Equal(20, PlayerPrefs.GetInt("Unit2"));
		Play.Wait(4.5f);

		// Back to the base class, then to the class paid for since the reset: free.
		ChangeLeon();
		Play.Wait(2.5f);
		ChangeLeon();
		// Once it has been paid for since the reset, the class comes back free, and the medals
		// stay at 5.
		Assert.EndsWith("(No medals required.)", Text);
		Tap("YesButton");
		Assert.Equal(5, PlayerPrefs.GetInt("BloodPoint"));
		Assert.Equal(4, PlayerPrefs.GetInt("NewClass2"));
		Play.NoErrors();
	}

	[Fact]
	public void ClassChangeIsRefusedBeforeTheStoryEndsForBeatrixAndBelowLevel30()
	{
		// NormalGameEndFlg is not set, so the class change button is refused at once and the unit
		// list never opens.
		Save(("Unit2", 29), ("BloodPoint", 30));
		Training();
		Tap("ClassChangeButton");
		Assert.StartsWith("Zordan:\nYou all are not strong enough to change classes yet!", Text);
		Assert.False(Scenes.unitWindow.gameObject.activeSelf);
		Assert.Equal(0, GlobalParam.WindowOpenCount);

		// The flag is written directly, without a restart, and the next tap already sees it.
		PlayerPrefs.SetInt("NormalGameEndFlg", 1);
		Tap("ClassChangeButton");
		Pick("Beatrix");
		Assert.Equal("Zordan:\nIt appears that Beatrix cannot change class.", Text);
		Assert.False(Play.Shows("YesButton"));
		Pick("Leon");
		// The first Yes picks the first class and the second confirms it. Only then is the
		// level-30 rule checked, and the medals and class key stay untouched.
		Tap("YesButton");
		Tap("YesButton");
		Assert.Equal("Zordan:\nYou can't change classes until level [fff700]30[-]!", Text);
		Assert.False(Play.Shows("YesButton"));
		Assert.Equal(30, PlayerPrefs.GetInt("BloodPoint"));
		Assert.False(PlayerPrefs.HasKey("NewClass2"));
		Play.Wait(3f);
		Assert.Equal(Greeting, Text);
		Assert.Equal(0, GlobalParam.WindowOpenCount);
		Play.NoErrors();
	}
}
