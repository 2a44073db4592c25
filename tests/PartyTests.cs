/*
 * Drives the bar's team window, unit list, unit detail window and item window through the running
 * game, and checks both what is on screen and what is written to PlayerPrefs. Each test builds a
 * save with Roster or by hand, restarts the program on it, then taps objects by name. Press finds
 * a button inside one plate, so same-named buttons on different plates can be told apart. Party
 * order is kept in MissionMember as unit ids, with -1 for an empty slot. Rows are kept in
 * TeamPositon0..4 in the same slot order, and equipment in UnitItem{slot}_{unit}, with -1 for
 * none. Later steps in a test depend on the taps before them, so steps must keep their order.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PartyTests
{
	// A save past the opening that also owns Feeney (Lv2), Juriy (Lv5) and Ayame (Lv3), unequipped,
	// and some items in stock.
	static void Roster(params int[] stock)
	{
		// Home deletes every key first, so the units and stock written below are the only
		// additions to the starting save.
		Play.Home();
		// Each row is {unit id, level}: unit 3 at level 2, unit 4 at level 5 and unit 5 at level
		// 3.
		int[,] units = { { 3, 2 }, { 4, 5 }, { 5, 3 } };
		for (int i = 0; i < units.GetLength(0); i++)
		{
			PlayerPrefs.SetInt("Unit" + units[i, 0], units[i, 1]);
			// All three slots get -1, so each added unit starts with nothing equipped; the equip
			// test relies on Juriy's empty weapon slot.
			for (int s = 0; s < 3; s++) PlayerPrefs.SetInt("UnitItem" + s + "_" + units[i, 0], -1);
		}
		// Stock comes as id,count pairs, so Roster(1, 2) sets HaveItem1 to 2; the i + 1 bound
		// skips a trailing value that has no partner.
		for (int i = 0; i + 1 < stock.Length; i += 2) PlayerPrefs.SetInt("HaveItem" + stock[i], stock[i + 1]);
		// Restart makes the game read the keys written above as a new run would, with
		// GlobalParam's statics put back.
		Play.Restart();
	}

	static T[] Shown<T>() where T : Component
	{
		// Only objects active in the hierarchy count, so plates of closed windows drop out; the
		// result keeps AllObjects' order, which the name-order assertions rely on.
		return Engine.AllObjects().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).Where(c => c != null).ToArray();
	}
	/// <summary>
	/// Only direct children of the given grid count, so team plates and unit-list plates never mix
	/// while both windows are open.
	/// </summary>
	static UnitPlate[] Plates(GameObject under) { return Shown<UnitPlate>().Where(p => p.transform.parent == under.transform).ToArray(); }
	static string[] Names(GameObject under) { return Plates(under).Select(p => p.nameText.text).ToArray(); }
	/// <summary>
	/// Single throws if no plate, or more than one, bears the name, so a unit listed twice also
	/// fails the test.
	/// </summary>
	static UnitPlate Plate(GameObject under, string name) { return Plates(under).Single(p => p.nameText.text == name); }
	/// <summary>
	/// Requiring "(" after the name matches list entries, whose labels carry a stock count such as
	/// "Copper Sword(2)", and skips the start plate, whose label is the bare name.
	/// </summary>
	static ItemPlate Item(string name) { return Shown<ItemPlate>().Single(p => p.itemNameLabel.text.StartsWith(name + "(")); }
	static GameObject TeamPlates { get { return Scenes.setting.teamWindow.TeamPlate; } }
	static GameObject UnitList { get { return Scenes.unitWindow.Grid; } }

	// A finger on a plate's button that is showing.
	static void Press(Component plate, string button)
	{
		// Searching only this plate's children picks out, for example, Juriy's DesideButton even
		// though every plate has one.
		GameObject b = plate.GetComponentsInChildren<UIButton>().Select(x => x.gameObject).Single(g => g.name == button);
		Engine.Tap(b);
		// The 0.3 s wait lets the game run the frames the tap sets off before the next assertion
		// reads the screen.
		Play.Wait(0.3f);
	}
	/// <summary>
	/// Play.Tap asserts the host replies with an empty string, so any other reply fails the test at
	/// the tap itself.
	/// </summary>
	static void Tap(string button) { Play.Tap(button); Play.Wait(0.3f); }
	/// <summary>
	/// Values are read in slot order; 0 and 1 are the two rows and -1 marks an empty slot, as the
	/// assertions below show.
	/// </summary>
	static int[] Rows() { return Enumerable.Range(0, 5).Select(i => PlayerPrefs.GetInt("TeamPositon" + i)).ToArray(); }

	[Fact]
	public void TeamAddsRemovesMovesMembersAndIsKeptOnANewStart()
	{
		Roster();
		Tap("OpenBarWindow");
		Tap("TeamWindowOpen");
		Assert.Equal("Please choose members to go on the quest.", Scenes.town.text.text);
		// The save's starting party, in MissionMember order.
		Assert.Equal(new[] { "Bolton", "Amelia", "Leon" }, Names(TeamPlates));
		// Three members out of a possible five leave two free places.
		Assert.Contains("Add a member\n(Remaining 2 Knights)", Play.Screen);
		// ButtonOn opens the list of owned units that are not in the party; while it is open, the
		// team window's close button is hidden.
		Tap("ButtonOn");
		Assert.False(Play.Shows("CloseTeamWindow"));
		Assert.Equal(new[] { "Juriy", "Feeney", "Ayame" }, Names(UnitList));
		// Juriy fills slot 3 and Feeney slot 4, so MissionMember holds ids in the order they were
		// added: 4, then 3.
		Press(Plate(UnitList, "Juriy"), "DesideButton");
		Tap("ButtonOn");
		Press(Plate(UnitList, "Feeney"), "DesideButton");
		Assert.Equal("0,1,2,4,3", PlayerPrefs.GetString("MissionMember"));
		// Juriy takes row 0 beside Bolton and Leon, which makes three in front, and Feeney ends up
		// in row 1.
		Assert.Equal(new[] { 0, 1, 0, 0, 1 }, Rows());
		// With five members, the add button is no longer shown.
		Assert.False(Play.Shows("ButtonOn"));

		// Removing slot 1 shifts every later member one place left and frees slot 4, in
		// MissionMember and in the rows alike: Leon's 0 moves from slot 2 to slot 1.
		Press(Plate(TeamPlates, "Amelia"), "DesideButton");
		Assert.Equal("0,2,4,3,-1", PlayerPrefs.GetString("MissionMember"));
		Assert.Equal(new[] { 0, 0, 0, 1, -1 }, Rows());
		Assert.Contains("(Remaining 1 Knights)", Play.Screen);
		// Bolton's row is written both by slot (TeamPositon0) and by unit id (UnitPos0); for
		// Bolton both keys are 0.
		Press(Plate(TeamPlates, "Bolton"), "PosChangeButton");
		Assert.Equal(1, PlayerPrefs.GetInt("TeamPositon0"));
		Assert.Equal(1, PlayerPrefs.GetInt("UnitPos0"));
		// Now in the back row, Bolton's plate offers the opposite move.
		Assert.Contains("To front", Plate(TeamPlates, "Bolton").GetComponentsInChildren<UILabel>().Select(l => l.text));
		Tap("CloseTeamWindow");
		Assert.True(Play.Shows("TeamWindowOpen"));
		// Back home, the town text begins with a unit's name and a colon.
		Assert.Matches("^(Bolton|Leon|Juriy|Feeney|Amelia|Ayame): ?\n", Scenes.town.text.text);

		// After the restart the team is read back from the save alone: the order, the rows and the
		// empty fifth slot all remain.
		Play.Restart();
		Tap("OpenBarWindow");
		Tap("TeamWindowOpen");
		Assert.Equal(new[] { "Bolton", "Leon", "Juriy", "Feeney" }, Names(TeamPlates));
		Assert.Equal(new[] { 1, 0, 0, 1, -1 }, Rows());
		Assert.True(Plate(TeamPlates, "Bolton").PositionButton[0].activeSelf);
		// NoErrors fails on anything the engine logged as an error at any point in the test.
		Play.NoErrors();
	}

	[Fact]
	public void EachRowTakesThreeAndTheAlertSaysSoThenCloses()
	{
		Roster();
		Tap("OpenBarWindow");
		Tap("TeamWindowOpen");
		foreach (string name in new[] { "Juriy", "Feeney" })
		{
			Tap("ButtonOn");
			Press(Plate(UnitList, name), "DesideButton");
		}
		// Bolton, Leon and Juriy fill the front; Amelia and Feeney are in the back.
		Assert.Equal(3, GlobalParam.FrontMemberNum);
		// Moving Amelia forward would put four in front, so the alert appears and her row stays 1.
		Press(Plate(TeamPlates, "Amelia"), "PosChangeButton");
		Assert.Contains("You can choose up to 3 knights for the front row.", Play.Screen);
		Assert.Equal(1, PlayerPrefs.GetInt("TeamPositon1"));
		// Moving Bolton back would fit, since only two are there, yet the press does nothing while
		// the alert is open.
		Press(Plate(TeamPlates, "Bolton"), "PosChangeButton");
		Assert.Equal(0, PlayerPrefs.GetInt("TeamPositon0"));
		Tap("ArratWindow/CloseWindow");
		Assert.False(Play.Shows("ArratWindow/CloseWindow"));
		// With the alert closed, Bolton moves back (the back row is now Amelia, Feeney and
		// Bolton), so Leon's move is refused by the back-row limit.
		Press(Plate(TeamPlates, "Bolton"), "PosChangeButton");
		Press(Plate(TeamPlates, "Leon"), "PosChangeButton");
		Assert.Contains("You can choose up to 3 knights for the back row.", Play.Screen);
		Assert.Equal(new[] { 1, 1, 0, 0, 1 }, Rows());
		// The GlobalParam counters follow the rows: two in front and three behind.
		Assert.Equal(2, GlobalParam.FrontMemberNum);
		Assert.Equal(3, GlobalParam.BackMemberNum);
		Tap("ArratWindow/CloseWindow");
		// Closing the alert brings the count of open windows back to 0.
		Assert.Equal(0, GlobalParam.WindowOpenCount);
		Play.NoErrors();
	}

	[Fact]
	public void UnitListShowsOwnedUnitsSortsByEachTabAndClosesToTheHomeLine()
	{
		Roster();
		Tap("OpenBarWindow");
		Tap("OpenUnitWindow");
		Assert.Equal("Please choose the units of equipment you wish to change.", Scenes.town.text.text);
		// Opening the unit list hides the home screen's team button.
		Assert.False(Play.Shows("TeamWindowOpen"));
		// Before any tab is pressed, the list holds all six owned units, party members included,
		// in this order.
		Assert.Equal(new[] { "Juriy", "Feeney", "Leon", "Ayame", "Bolton", "Amelia" }, Names(UnitList));
		// Party members carry the "In party" mark; Juriy, who is outside the party, has neither
		// the mark nor the info button.
		Assert.Equal("In party", Plate(UnitList, "Amelia").menberMark.GetComponent<UILabel>().text);
		Assert.False(Plate(UnitList, "Juriy").menberMark.activeSelf);
		Assert.False(Plate(UnitList, "Juriy").infoButton.activeSelf);
		string[] first = { "Juriy", "Ayame", "Leon", "Juriy" };
		// Tabs 0 to 3 sort by HPText, atText, IntText and SrachText. Each column must read in
		// non-increasing order, with the given unit first.
		for (int tab = 0; tab < 4; tab++)
		{
			Tap("TabButton" + tab);
			UnitPlate[] plates = Plates(UnitList);
			int[] values = plates.Select(p => int.Parse(new[] { p.HPText, p.atText, p.IntText, p.SrachText }[tab].text)).ToArray();
			Assert.Equal(values.OrderByDescending(v => v), values);
			Assert.Equal(first[tab], plates[0].nameText.text);
			// The pressed tab takes tabColor[0] as its default colour.
			Assert.Equal(Scenes.unitWindow.tabColor[0], Scenes.unitWindow.tabSprite[tab].defaultColor);
		}
		// Equal values may sit in any order without failing the descending check, so this full
		// order, left by tab 3, pins down the ties.
		Assert.Equal(new[] { "Juriy", "Ayame", "Amelia", "Feeney", "Bolton", "Leon" }, Names(UnitList));
		// Tab 4 is only checked for keeping all six units.
		Tap("TabButton4");
		Assert.Equal(6, Plates(UnitList).Length);
		Tap("UnitWindow/CloseWindow");
		// Closing clears the list's plates, brings back the team button and leaves no window
		// counted as open.
		Assert.Empty(Plates(UnitList));
		Assert.True(Play.Shows("TeamWindowOpen"));
		Assert.Equal(0, GlobalParam.WindowOpenCount);
		Assert.Matches("^(Bolton|Leon|Juriy|Feeney|Amelia|Ayame): ?\n", Scenes.town.text.text);
		Play.NoErrors();
	}

	[Fact]
	public void InfoShowsTheUnitsDetailsAndClosingReturnsToTheList()
	{
		Roster();
		Tap("OpenBarWindow");
		Tap("TeamWindowOpen");
		// From the team window, a plate's own OpenDetealWindow button opens the detail window.
		Press(Plate(TeamPlates, "Leon"), "OpenDetealWindow");
		UnitDetealWindow dw = Scenes.unitDetealWindow;
		// Leon at Lv1, with the Wooden Sword and Cloth Tunic from the starting save and an empty
		// third slot.
		Assert.Equal(new[] { "Leon", "Knight", "1", "14", "15", "80", "4", "Shield Block", SkillData.SkillTextEn[2], "Wooden Sword", "Cloth Tunic", "None" },
			new[] { dw.nameText, dw.jobLabel, dw.LevelText, dw.atText, dw.IntText, dw.HPText, dw.SrachText, dw.SkillText, dw.SkillDetealText, dw.ItemLabel[0], dw.ItemLabel[1], dw.ItemLabel[2] }.Select(l => l.text));
		Assert.Equal("character_2", dw.charaSprite.spriteName);
		Assert.Equal(570, dw.charaSprite.height);
		// Opened from the team window, the detail window hides the item-slot buttons, and the team
		// window cannot be closed underneath it.
		Assert.False(Play.Shows("CoiceQuiteItem0"));
		Assert.False(Play.Shows("CloseTeamWindow"));
		Tap("UnitDetealWindow/CloseWindow");
		Assert.False(dw.gameObject.activeSelf);
		Assert.True(Play.Shows("CloseTeamWindow"));

		Tap("ButtonOn");
		// Opened from the unit list, the same window shows Juriy at Lv5 with nothing in his weapon
		// slot.
		Press(Plate(UnitList, "Juriy"), "OpenDetealWindow");
		Assert.Equal(new[] { "Juriy", "Rogue", "5", "None" }, new[] { dw.nameText, dw.jobLabel, dw.LevelText, dw.ItemLabel[0] }.Select(l => l.text));
		Assert.False(Play.Shows("UnitWindow/CloseWindow"));
		Tap("UnitDetealWindow/CloseWindow");
		// Closing the detail window returns to the list, which still holds only the three units
		// outside the party.
		Assert.Equal(new[] { "Juriy", "Feeney", "Ayame" }, Names(UnitList));
		Tap("UnitWindow/CloseWindow");
		Assert.True(Play.Shows("CloseTeamWindow"));
		Assert.Equal(3, Plates(TeamPlates).Length);
		Play.NoErrors();
	}

	[Fact]
	public void DetailsOfAChangedClassAndOfUnit12ComeFromTheirOwnTables()
	{
		// Built by hand instead of with Roster: CheckSPEventID 3, Leon (unit 2) at Lv5 in new
		// class 4, and Unit12 at Lv1 with empty slots.
		Play.Home();
		PlayerPrefs.SetInt("CheckSPEventID", 3);
		PlayerPrefs.SetInt("NewClass2", 4);
		PlayerPrefs.SetInt("Unit2", 5);
		PlayerPrefs.SetInt("Unit12", 1);
		for (int s = 0; s < 3; s++) PlayerPrefs.SetInt("UnitItem" + s + "_12", -1);
		Play.Restart();
		Tap("OpenBarWindow");
		Tap("OpenUnitWindow");
		// The plate's job label is already read from the new class.
		Assert.Equal("Guardian", Plate(UnitList, "Leon").jobLabel.text);
		// In the unit list, DesideButton opens the detail window instead of adding the unit to the
		// team.
		Press(Plate(UnitList, "Leon"), "DesideButton");
		UnitDetealWindow dw = Scenes.unitDetealWindow;
		// Class 4 at Lv5: its own Lv1 numbers and growth at 378 %, with the Wooden Sword and Cloth Tunic.
		Assert.Equal(new[] { "Guardian", "5", "57", "79", "360", "21", SkillData.SkillNameEn[61], SkillData.SkillTextEn[16] },
			new[] { dw.jobLabel, dw.LevelText, dw.atText, dw.IntText, dw.HPText, dw.SrachText, dw.SkillText, dw.SkillDetealText }.Select(l => l.text));
		Tap("UnitDetealWindow/CloseWindow");
		// Beatrix appears without any Roster; her job, stats, skill and portrait are checked
		// against fixed values.
		Press(Plate(UnitList, "Beatrix"), "DesideButton");
		Assert.Equal(new[] { "Knight", "50", "45", "270", "30", SkillData.SkillNameEn[124], SkillData.SkillTextEn[36] },
			new[] { dw.jobLabel, dw.atText, dw.IntText, dw.HPText, dw.SrachText, dw.SkillText, dw.SkillDetealText }.Select(l => l.text));
		Assert.Equal("character_16", dw.charaSprite.spriteName);
		Play.NoErrors();
	}

	[Fact]
	public void SlotListsItsItemsComparesEquipsCancelsSortsAndRemoves()
	{
		// Stock: item 1 twice, and items 5, 13 and 377 once each.
		Roster(1, 2, 5, 1, 13, 1, 377, 1);
		Tap("OpenBarWindow");
		Tap("OpenUnitWindow");
		Press(Plate(UnitList, "Leon"), "DesideButton");
		Assert.False(Play.Shows("UnitWindow/CloseWindow"));
		// Slot 0 lists weapons. The start plate shows what Leon holds, and the rest follow the
		// Item Effect:High order.
		Tap("CoiceQuiteItem0");
		Assert.Contains("Item Effect:High", Play.Screen);
		Assert.Equal("Wooden Sword", Scenes.itemWindow.startPlate.GetComponent<ItemPlate>().itemNameLabel.text);
		// Skip(1) drops the start plate, which is the first shown item plate.
		Assert.Equal(new[] { "Knight's Longsword(1)", "Copper Sword(2)", "Short Bow(1)" },
			Shown<ItemPlate>().Skip(1).Select(p => p.itemNameLabel.text));
		Press(Item("Copper Sword"), "ChoiceButton");
		// Choosing an item asks for confirmation; No leaves slot 0 holding item 0, the Wooden
		// Sword.
		Assert.True(Play.Shows("QuiteCheckWindow/YesButton"));
		Tap("QuiteCheckWindow/NoButton");
		Assert.Equal(0, PlayerPrefs.GetInt("UnitItem0_2"));
		Press(Item("Copper Sword"), "ChoiceButton");
		Tap("QuiteCheckWindow/YesButton");
		// After Yes, the item window is gone and slot 0 holds item 1.
		Assert.False(Play.Shows("ChangeTab0"));
		Assert.Equal(1, PlayerPrefs.GetInt("UnitItem0_2"));
		Assert.Equal("Copper Sword", Scenes.unitDetealWindow.ItemLabel[0].text);
		// ATK 17 is Leon's bare 11 plus 6 from the Copper Sword; with the Wooden Sword it read 14.
		Assert.Equal("17", Scenes.unitDetealWindow.atText.text);

		Tap("CoiceQuiteItem0");
		// Each SortButton press moves to the next order, so five presses wrap back to Item
		// Effect:High; each order must put the given item right after the start plate.
		string[] sorts = { "Item Effect:Low", "Rarity:High", "Rarity:Low", "Type", "Item Effect:High" };
		string[] firstItem = { "Wooden Sword(1)", "Knight's Longsword(1)", "Wooden Sword(1)", "Short Bow(1)", "Knight's Longsword(1)" };
		for (int i = 0; i < sorts.Length; i++)
		{
			Tap("SortButton");
			Assert.Equal(sorts[i], Scenes.itemWindow.sortText.text);
			Assert.Equal(firstItem[i], Shown<ItemPlate>()[1].itemNameLabel.text);
		}
		// OutButton empties the slot: -1 is saved and the label reads None.
		Tap("OutButton");
		Assert.Equal(-1, PlayerPrefs.GetInt("UnitItem0_2"));
		Assert.Equal("None", Scenes.unitDetealWindow.ItemLabel[0].text);
		Tap("CoiceQuiteItem1");
		Assert.Equal("Cloth Tunic", Scenes.itemWindow.startPlate.GetComponent<ItemPlate>().itemNameLabel.text);
		// Slot 1 lists armour only, here the single Leather Armor in stock.
		Assert.Equal(new[] { "Leather Armor(1)" }, Shown<ItemPlate>().Skip(1).Select(p => p.itemNameLabel.text));
		Tap("CloseItemWindow");
		Tap("UnitDetealWindow/CloseWindow");
		Assert.True(Play.Shows("UnitWindow/CloseWindow"));
		// Back in the list, Leon's plate shows the bare 11 because slot 0 is now empty.
		Assert.Equal("11", Plate(UnitList, "Leon").atText.text);
		Play.NoErrors();
	}

	[Fact]
	public void ComparisonAndDetailsAddEachItemColumnToTheStats()
	{
		Roster(13, 1, 17, 1, 388, 1);
		Tap("OpenBarWindow");
		Tap("OpenUnitWindow");
		Press(Plate(UnitList, "Leon"), "DesideButton");
		Tap("CoiceQuiteItem0");
		// The confirmation window's labels come in before/after pairs for atText, IntText, HPText
		// and SrachText, so index 1 is the new ATK and index 5 the new HP.
		QuiteCheckWindowControoler qc = Scenes.unitDetealWindow.ItemChoiceWindow.GetComponent<QuiteCheckWindowControoler>();
		// Knight's Longsword: ATK+15 and 10% of base DEF (12) to DEF, in place of the Wooden Sword (ATK+3).
		Press(Item("Knight's Longsword"), "ChoiceButton");
		// ATK goes 14 to 26: the Wooden Sword's 3 is dropped and 15 added. DEF goes 15 to 16,
		// since 10% of 12 is 1.2 and shows as 1.
		Assert.Equal(new[] { "14", "26", "15", "16", "80", "80", "4", "4" }, qc.text.Select(l => l.text));
		// A rising value takes color[0] and an unchanged one color[2].
		Assert.Equal(qc.color[0], qc.text[1].color);
		Assert.Equal(qc.color[2], qc.text[5].color);
		Tap("QuiteCheckWindow/NoButton");
		// Cursed Blade: ATK+28 and HP-20.
		Press(Item("Cursed Blade"), "ChoiceButton");
		// ATK 11 + 28 = 39 and HP 80 - 20 = 60; DEF stays at 15, the base 12 plus the Cloth
		// Tunic's 3, and the falling HP takes color[1].
		Assert.Equal(new[] { "14", "39", "15", "15", "80", "60", "4", "4" }, qc.text.Select(l => l.text));
		Assert.Equal(qc.color[1], qc.text[5].color);
		Tap("QuiteCheckWindow/YesButton");
		Assert.Equal(new[] { "39", "15", "60", "4" }, new[] { Scenes.unitDetealWindow.atText, Scenes.unitDetealWindow.IntText, Scenes.unitDetealWindow.HPText, Scenes.unitDetealWindow.SrachText }.Select(l => l.text));
		// Saint's Robe in the armour slot: HP+60, DEF+10 and 20% of base HP (80) to HP.
		Tap("CoiceQuiteItem1");
		Press(Item("Saint's Robe"), "ChoiceButton");
		// DEF 12 + 10 = 22 once the Cloth Tunic's 3 is gone; HP 60 + 60 + 16 = 136, where 16 is
		// 20% of the base 80 and not of the current 60.
		Assert.Equal(new[] { "39", "39", "15", "22", "60", "136", "4", "4" }, qc.text.Select(l => l.text));
		Tap("QuiteCheckWindow/YesButton");
		Tap("CoiceQuiteItem0");
		Tap("OutButton");
		Tap("CoiceQuiteItem1");
		Tap("OutButton");
		// With both slots empty, the stats fall back to Leon's bare values.
		Assert.Equal(new[] { "11", "12", "80", "4" }, new[] { Scenes.unitDetealWindow.atText, Scenes.unitDetealWindow.IntText, Scenes.unitDetealWindow.HPText, Scenes.unitDetealWindow.SrachText }.Select(l => l.text));
		Play.NoErrors();
	}

	[Fact]
	public void ItemsOfAnotherJobCannotBeEquipped()
	{
		Roster(3, 1, 13, 1);
		Tap("OpenBarWindow");
		Tap("OpenUnitWindow");
		Press(Plate(UnitList, "Leon"), "DesideButton");
		Tap("CoiceQuiteItem0");
		// Item 3, the Hand Axe, is for Warriors, so Leon's list marks it unable to equip, while
		// the Knight's Longsword stays equippable.
		Assert.Equal("Unable to equip", Item("Hand Axe").buttonLabel.text);
		Assert.Contains("(For Warriors)", Item("Hand Axe").itemTextLabel.text);
		Assert.Equal("Equip", Item("Knight's Longsword").buttonLabel.text);
		Press(Item("Hand Axe"), "ChoiceButton");
		Assert.False(Play.Shows("QuiteCheckWindow/YesButton"));
		// The press opens no confirmation; the window count stays at 1.
		Assert.Equal(1, GlobalParam.WindowOpenCount);
		Tap("CloseItemWindow");
		Tap("UnitDetealWindow/CloseWindow");
		// Bolton can take the Hand Axe but not the Longsword, the reverse of Leon.
		Press(Plate(UnitList, "Bolton"), "DesideButton");
		Tap("CoiceQuiteItem0");
		Assert.Equal("Equip", Item("Hand Axe").buttonLabel.text);
		Assert.Equal("Unable to equip", Item("Knight's Longsword").buttonLabel.text);
		Press(Item("Hand Axe"), "ChoiceButton");
		Tap("QuiteCheckWindow/YesButton");
		// Bolton's slot 0 now holds item 3.
		Assert.Equal(3, PlayerPrefs.GetInt("UnitItem0_0"));
		Play.NoErrors();
	}

	[Fact]
	public void EquipTakesOneFromStockAndUnequipOrSwapPutsItBack()
	{
		Roster(1, 2);
		Tap("OpenBarWindow");
		Tap("OpenUnitWindow");
		Press(Plate(UnitList, "Juriy"), "DesideButton");
		Tap("CoiceQuiteItem0");
		// Juriy's weapon slot is empty, so no start plate is shown.
		Assert.False(Scenes.itemWindow.startPlate.activeSelf);
		Press(Item("Copper Sword"), "ChoiceButton");
		Tap("QuiteCheckWindow/YesButton");
		// Equipping takes one Copper Sword out of stock (2 to 1), and the list then shows "(1)".
		Assert.Equal(1, PlayerPrefs.GetInt("HaveItem1"));
		Tap("CoiceQuiteItem0");
		Assert.Equal("Copper Sword(1)", Item("Copper Sword").itemNameLabel.text);
		Tap("OutButton");
		// Unequipping puts it back (1 to 2).
		Assert.Equal(2, PlayerPrefs.GetInt("HaveItem1"));
		Tap("UnitDetealWindow/CloseWindow");

		// Bolton's Wooden Sword was never in stock: swapping it out puts it there for the first time.
		Assert.False(PlayerPrefs.HasKey("HaveItem0"));
		Press(Plate(UnitList, "Bolton"), "DesideButton");
		Tap("CoiceQuiteItem0");
		Press(Item("Copper Sword"), "ChoiceButton");
		Tap("QuiteCheckWindow/YesButton");
		// Bolton's swap moves one Copper Sword out of stock (2 to 1) and creates HaveItem0 at 1
		// for the Wooden Sword.
		Assert.Equal(new[] { 1, 1 }, new[] { PlayerPrefs.GetInt("HaveItem0"), PlayerPrefs.GetInt("HaveItem1") });
		Tap("CoiceQuiteItem0");
		Assert.Equal("Copper Sword", Scenes.itemWindow.startPlate.GetComponent<ItemPlate>().itemNameLabel.text);
		// Both swords now appear in the list, each with a count of 1.
		Assert.Equal(new[] { "Copper Sword(1)", "Wooden Sword(1)" }, Shown<ItemPlate>().Skip(1).Select(p => p.itemNameLabel.text));
		Play.NoErrors();
	}
}
