/*
 * Drives the shop screen end to end and checks the shown line, the listed plates and the saved
 * PlayerPrefs keys after each tap. Every test first calls Save. Save writes the given keys onto a
 * home save and restarts, so each scenario begins from saved keys alone. The helpers chain
 * together: Shop opens the window and a list, Plates gathers the active children of the item grid,
 * Names and Item read their labels, and Press taps a button inside one plate. Each tap is followed
 * by a short wait so the screen settles before the next assertion reads it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
	// A save past the opening and the shop's tutorial with these keys, started anew.
	static void Save(params (string key, int value)[] keys)
	{
		Play.Home();
		PlayerPrefs.SetInt("TrainingTyutorealFlg3", 1);
		// Keys are written after the flag and in the order given. A key passed twice keeps its
		// last value, and a test can override the flag itself.
		foreach (var k in keys) PlayerPrefs.SetInt(k.key, k.value);
		Play.Restart();
	}

	/// <summary>
	/// This is the shopkeeper's whole current line, speaker prefix and newline included, which is
	/// why the constants below are compared against it in full.
	/// </summary>
	static string Text { get { return Scenes.shop.text.text; } }
	/// <summary>
	/// Thanks follows a purchase and Sold follows a sale. Greeting is shown when the shop opens and
	/// again after a list window closes.
	/// </summary>
	const string Greeting = "Nina:\nWhat can I do for you today?", Thanks = "Nina:\nThank you very much!", Sold = "Nina:\nPurchase complete!";
	/// <summary>
	/// Gold is read from the save, while GlobalParam.haveGold is the in-memory value. Tests assert
	/// both so that a change written to only one of them shows up.
	/// </summary>
	static int Gold { get { return PlayerPrefs.GetInt("HaveGold"); } }
	/// <summary>
	/// GetInt returns 0 for an id never owned, so Have cannot tell that case from a count kept at
	/// 0. HasKey is used where the difference matters.
	/// </summary>
	static int Have(int id) { return PlayerPrefs.GetInt("HaveItem" + id); }

	/// <summary>
	/// The 0.3 second wait lets the window transitions finish before the next check reads the
	/// screen.
	/// </summary>
	static void Tap(string button) { Play.Tap(button); Play.Wait(0.3f); }
	/// <summary>
	/// The list argument is OpenBuyItemWindow or OpenSellItemWindow.
	/// </summary>
	static void Shop(string list) { Tap("OpenShopWindow"); Tap(list); }
	static ItemPlate[] Plates()
	{
		Transform grid = Scenes.shopItemWindow.gridObj.transform;
		// Only active, direct children of the grid count as plates, so plates left hidden by an
		// earlier tab or list are ignored. The name checks rely on AllObjects returning them in
		// display order.
		return Engine.AllObjects().Where(g => g.activeInHierarchy && g.transform.parent == grid).Select(g => g.GetComponent<ItemPlate>()).ToArray();
	}
	static string[] Names() { return Plates().Select(p => p.itemNameLabel.text).ToArray(); }
	/// <summary>
	/// Matches a buy-list name exactly, or a sell-list name followed by its count, e.g. Copper
	/// Sword matches Copper Sword(2). Single throws on no match or on two, so an ambiguous name
	/// fails the test.
	/// </summary>
	static ItemPlate Item(string name) { return Plates().Single(p => p.itemNameLabel.text == name || p.itemNameLabel.text.StartsWith(name + "(")); }
	static void Press(ItemPlate plate, string button = "ChoiceButton")
	{
		// The button is found by name among this plate's own children, so a same-named button on
		// another plate is never tapped. ProtectionButton is the other name passed in.
		Engine.Tap(plate.GetComponentsInChildren<UIButton>().Single(b => b.name == button).gameObject);
		Play.Wait(0.3f);
	}

	[Fact]
	public void BuyListsTheClearedAreasStockPerTabAndBuyingPaysAndCountsTheItem()
	{
		Save(("HaveGold", 1000));
		Tap("OpenShopWindow");
		Assert.Equal(Greeting, Text);
		Tap("OpenBuyItemWindow");
		// With no dungeon cleared, tab 0 holds three items. The next tabs hold two, three and
		// none.
		Assert.Equal(new[] { "Dagger", "Short Bow", "Copper Sword" }, Names());
		// On the buy list HaveNum shows the price, not a count: 150G here, so 1000 − 150 = 850 is
		// the gold checked after the purchase.
		Assert.Equal("150G", Item("Copper Sword").HaveNum.text);
		// Sort and sell-all are sell-list controls and are not offered while buying.
		Assert.False(Play.Shows("SortButton"));
		Assert.False(Play.Shows("AllSellButton"));
		Tap("ChangeTab1");
		Assert.Equal(new[] { "Wooden Shield", "Leather Armor" }, Names());
		Tap("ChangeTab2");
		Assert.Equal(new[] { "Victory Draught", "Regen Potion", "Life Tonic" }, Names());
		Tap("ChangeTab3");
		Assert.Empty(Names());
		Tap("ChangeTab0");
		// Play.Screen names each button as plate/button, which lets Tap reach a plate's
		// ChoiceButton without Press.
		Assert.Contains("Dagger/ChoiceButton, Short Bow/ChoiceButton, Copper Sword/ChoiceButton", Play.Screen);
		Tap("Copper Sword/ChoiceButton");
		Assert.Equal(Thanks, Text);
		Assert.Equal(850, Gold);
		Assert.Equal(850, GlobalParam.haveGold);
		Assert.Equal(1, Have(1));
		// From an empty save, a first purchase raises each of these counters from 0 to 1.
		Assert.Equal(new[] { 1, 1 }, new[] { PlayerPrefs.GetInt("GetItemNum"), PlayerPrefs.GetInt("StanbyBloodNum") });
		// The gold header is read after a two second wait, giving it time to show the new total.
		Play.Wait(2f);
		Assert.Equal("850G", Scenes.gold.getGoldLabel.text);

		Tap("CloseItemWindow");
		Assert.Equal(Greeting, Text);
		Assert.True(Play.Shows("OpenSellItemWindow"));
		// Closing the list leaves no plate active under the grid.
		Assert.Empty(Plates());
		Tap("CloseShopWindow");
		Assert.True(Play.Shows("OpenShopWindow"));
		Assert.Matches("^(Bolton|Amelia|Leon):\n", Scenes.town.text.text);
		// Every window opened in this test has been closed again, so the count is back at zero.
		Assert.Equal(0, GlobalParam.WindowOpenCount);
		Play.NoErrors();
	}

	[Fact]
	public void StockGrowsWithTheAreasAndOnlyAFirstPurchaseCountsAndAddsBlood()
	{
		// Seven dungeons cleared, three to an area: the third area's stock joins the first's.
		Save(("HaveGold", 1000), ("ClearDansion", 7), ("GetItemNum", 3), ("StanbyBloodNum", 5), ("HaveItem1", 0));
		Shop("OpenBuyItemWindow");
		Assert.Equal(new[] { "Mace", "Wooden Staff", "Hand Axe", "Iron Sword", "Dagger", "Short Bow", "Copper Sword" }, Names());
		// Iron Sword is uncommon: its first purchase adds two blood.
		Press(Item("Iron Sword"));
		// The sword is bought twice, but only the first purchase moves the counters: GetItemNum
		// goes 3 → 4 and StanbyBloodNum goes 5 → 7.
		Press(Item("Iron Sword"));
		Assert.Equal(2, Have(2));
		Assert.Equal(new[] { 4, 7 }, new[] { PlayerPrefs.GetInt("GetItemNum"), PlayerPrefs.GetInt("StanbyBloodNum") });
		// A Copper Sword was owned once (its count is kept at 0): buying it again is no first purchase.
		Press(Item("Copper Sword"));
		Assert.Equal(1, Have(1));
		Assert.Equal(new[] { 4, 7 }, new[] { PlayerPrefs.GetInt("GetItemNum"), PlayerPrefs.GetInt("StanbyBloodNum") });
		// 1000 − 2 × Iron Sword − 150 = 50, so each Iron Sword costs 400.
		Assert.Equal(50, Gold);
		Play.NoErrors();
	}

	[Fact]
	public void TooLittleGoldOrAFullStackEachHasItsLineAndChangesNothing()
	{
		// 200 gold and a stack of 100 of item 9 set up both refusals on their own: the Dagger for
		// the full stack, the shield for the price.
		Save(("HaveGold", 200), ("HaveItem9", 100));
		Shop("OpenBuyItemWindow");
		Press(Item("Dagger"));
		Assert.Equal("Nina:\nIt appears you cannot hold any more Items.", Text);
		Assert.Equal(100, Have(9));
		Tap("ChangeTab1");
		Press(Item("Wooden Shield"));
		Assert.Equal("Nina:\nYou don't have enough money.", Text);
		// HasKey, not Have, shows that no count was written at all, not even 0.
		Assert.False(PlayerPrefs.HasKey("HaveItem383"));
		Assert.Equal(200, Gold);
		Assert.Equal(0, PlayerPrefs.GetInt("GetItemNum"));
		// Exactly the price is enough.
		Tap("ChangeTab0");
		// The Short Bow costs exactly the 200 held and leaves gold at 0, so the check allows
		// equality.
		Press(Item("Short Bow"));
		Assert.Equal(Thanks, Text);
		Assert.Equal(0, Gold);
		Assert.Equal(1, Have(5));
		Play.NoErrors();
	}

	[Fact]
	public void SellingOneAddsItsPriceTakesOneAndTheListRefreshesWhenTheLastGoes()
	{
		// Item 377 sits on sell tab 1, so tab 0 lists only the sword and the bow.
		Save(("HaveGold", 1000), ("HaveItem1", 2), ("HaveItem5", 1), ("HaveItem377", 1));
		Shop("OpenSellItemWindow");
		Assert.Equal(new[] { "Copper Sword(2)", "Short Bow(1)" }, Names());
		// The sale price is 15G, a tenth of the 150G buying price. Each sale adds it: 1000 → 1015
		// → 1030.
		Assert.Equal("15G", Item("Copper Sword").HaveNum.text);
		Press(Item("Copper Sword"));
		Assert.Equal(Sold, Text);
		Assert.Equal(1015, Gold);
		Assert.Equal(1, Have(1));
		Assert.Equal(new[] { "Copper Sword(1)", "Short Bow(1)" }, Names());
		Press(Item("Copper Sword"));
		Assert.Equal(1030, Gold);
		Assert.Equal(0, Have(1));
		// When the last one is sold, its plate leaves the list rather than showing a count of 0.
		Assert.Equal(new[] { "Short Bow(1)" }, Names());
		Tap("ChangeTab1");
		Assert.Equal(new[] { "Leather Armor(1)" }, Names());
		Play.NoErrors();
	}

	[Fact]
	public void TradeGoodsSellHigherWithProgressAndGoldStopsAtItsCap()
	{
		// Seven dungeons cleared is the third step: a tenth of the price, times 3 × 1.25.
		Save(("HaveGold", 999999900), ("ClearDansion", 7), ("HaveItem2070", 2), ("HaveItem2071", 1), ("HaveItem1", 1));
		Shop("OpenSellItemWindow");
		// The Copper Sword on tab 0 stays at 15G while the trade goods on tab 3 are raised, so the
		// progress multiplier applies to trade goods only.
		Assert.Equal("15G", Item("Copper Sword").HaveNum.text);
		Tap("ChangeTab3");
		Assert.Equal(new[] { "37G", "150G" }, Plates().Select(p => p.HaveNum.text));
		Press(Item("Old Silver Coin"));
		// 999999900 + 37 = 999999937. The Ruby's 150G would take the total past 999999999, so gold
		// stops there in both the save and GlobalParam.
		Assert.Equal(999999937, Gold);
		Press(Item("Ruby"));
		Assert.Equal(999999999, Gold);
		Assert.Equal(999999999, GlobalParam.haveGold);
		Assert.Equal(0, Have(2071));
		// Of the two Old Silver Coins, one remains. The single Ruby's plate is gone.
		Assert.Equal(new[] { "Old Silver Coin(1)" }, Names());
		Play.NoErrors();
	}

	[Fact]
	public void SellAllAsksWithTheTotalNoReturnsToTheListYesSellsTheTab()
	{
		Save(("HaveGold", 1000), ("HaveItem1", 2), ("HaveItem5", 1), ("HaveItem377", 1));
		Shop("OpenSellItemWindow");
		Tap("AllSellButton");
		// The total is tab 0's sale value: two Copper Swords at 15G plus the Short Bow at 20G =
		// 50G. The number sits inside the label's colour tags.
		Assert.Equal("Nina:\nDo you want to sell all the items that are not protected by [fff700]50[-]G?", Text);
		Assert.True(Play.Shows("YesButton"));
		Assert.Equal(" YES", Scenes.juge.yesButtonLabel.text);
		// While the question is up, the item buttons and the shop menu are hidden, so only Yes or
		// No can be answered.
		Assert.False(Play.Shows("ChoiceButton"));
		Assert.False(Play.Shows("OpenBuyItemWindow"));
		// No closes the question, and the list and gold are unchanged.
		Tap("NoButton");
		Assert.False(Play.Shows("YesButton"));
		Assert.Equal(new[] { "Copper Sword(2)", "Short Bow(1)" }, Names());
		Assert.Equal(1000, Gold);
		Tap("AllSellButton");
		Assert.Contains("[fff700]50[-]G?", Text);
		Tap("YesButton");
		Assert.Equal(Sold, Text);
		Assert.Equal(1050, Gold);
		// Item 377 is on another tab, so selling all empties tab 0 only.
		Assert.Equal(new[] { 0, 0, 1 }, new[] { Have(1), Have(5), Have(377) });
		// After the sale the list closes by itself. The greeting returns and the sell-all button
		// goes with the list.
		Play.Wait(1.5f);
		Assert.Equal(Greeting, Text);
		Assert.True(Play.Shows("OpenSellItemWindow"));
		Assert.False(Play.Shows("AllSellButton"));
		Assert.Equal(0, GlobalParam.WindowOpenCount);
		Tap("OpenSellItemWindow");
		Assert.Empty(Names());
		Play.NoErrors();
	}

	[Fact]
	public void SellAllSkipsProtectedItemsButNotTradeGoodsAndNeverTheLumpOrTheBloodRing()
	{
		Save(("HaveGold", 1000), ("ClearDansion", 7), ("HaveItem2070", 3), ("ProtectionItem2070", 1), ("HaveItem2071", 1), ("HaveItem2073", 1),
			("HaveItem1000", 1), ("HaveItem2090", 1), ("HaveItem1004", 2), ("ProtectionItem1004", 1));
		Shop("OpenSellItemWindow");
		Tap("ChangeTab3");
		Assert.Equal("Not sold", Item("Dark Red Lump").buttonLabel.text);
		Tap("AllSellButton");
		// 261 = three Old Silver Coins (2070) at 37G plus one Ruby (2071) at 150G. The coins are
		// sold although protected, and the lump (2073) is kept.
		Assert.Contains("[fff700]261[-]G?", Text);
		Tap("YesButton");
		Assert.Equal(1261, Gold);
		Assert.Equal(new[] { 0, 0, 1 }, new[] { Have(2070), Have(2071), Have(2073) });
		Play.Wait(1.5f);
		Tap("OpenSellItemWindow");
		Tap("ChangeTab2");
		// The protected item 1004 is not listed at all.
		Assert.Equal(new[] { "Life Tonic(1)", "Blood Ring(1)" }, Names());
		Tap("AllSellButton");
		Tap("YesButton");
		// On tab 2 only the Life Tonic (1000) is sold, for 15G: 1261 → 1276. The Blood Ring and
		// the protected 1004 stay.
		Assert.Equal(1276, Gold);
		Assert.Equal(new[] { 0, 1, 2 }, new[] { Have(1000), Have(2090), Have(1004) });
		Play.Wait(1.5f);
		// Nothing left to sell on the tab: its own line, and no question.
		Tap("OpenSellItemWindow");
		Tap("ChangeTab2");
		Tap("AllSellButton");
		Assert.Equal("Nina:\nIt appears that you have none of Items...", Text);
		Assert.False(Play.Shows("YesButton"));
		Assert.True(Play.Shows("ChoiceButton"));
		Play.NoErrors();
	}

	[Fact]
	public void ProtectTogglesOnTheEquipListAndProtectedItemsAreNotForSale()
	{
		Save(("HaveGold", 1000), ("HaveItem1", 2), ("HaveItem5", 1));
		Tap("OpenBarWindow");
		Tap("OpenUnitWindow");
		// Leon's plate is picked by name from the unit grid, and its DesideButton opens his detail
		// window.
		UnitPlate leon = Scenes.unitWindow.Grid.GetComponentsInChildren<UnitPlate>().Single(p => p.nameText.text == "Leon");
		Engine.Tap(leon.GetComponentsInChildren<UIButton>().Single(b => b.name == "DesideButton").gameObject);
		Play.Wait(0.3f);
		Tap("CoiceQuiteItem0");
		// The item choice list is not the shop grid, so the plate is looked for among all active
		// objects.
		ItemPlate sword = Engine.AllObjects().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<ItemPlate>())
			.Single(p => p != null && p.itemNameLabel.text == "Copper Sword(2)");
		Assert.Equal("Not Protection", sword.protectionText.text);
		Press(sword, "ProtectionButton");
		// Protecting writes ProtectionItem plus the id as 1. Unprotecting deletes the key rather
		// than writing 0.
		Assert.Equal(1, PlayerPrefs.GetInt("ProtectionItem1"));
		Assert.Equal("Protection", sword.protectionText.text);
		Press(sword, "ProtectionButton");
		Assert.False(PlayerPrefs.HasKey("ProtectionItem1"));
		Assert.Equal("Not Protection", sword.protectionText.text);
		// A third press leaves the Copper Swords protected for the shop part below.
		Press(sword, "ProtectionButton");
		Tap("CloseItemWindow");
		Tap("UnitDetealWindow/CloseWindow");
		Tap("UnitWindow/CloseWindow");
		Tap("CloseBarPanel");

		Shop("OpenSellItemWindow");
		// The protected swords are left off the sell list, so selling all takes only the Short
		// Bow, for 20G.
		Assert.Equal(new[] { "Short Bow(1)" }, Names());
		Tap("AllSellButton");
		Tap("YesButton");
		Assert.Equal(new[] { 2, 0 }, new[] { Have(1), Have(5) });
		Assert.Equal(1020, Gold);
		Play.NoErrors();
	}

	[Fact]
	public void SortCyclesTheFiveOrdersAndTheFirstListIsAlreadySorted()
	{
		Save(("HaveItem1", 1), ("HaveItem2", 1), ("HaveItem3", 1), ("HaveItem5", 1), ("HaveItem13", 1));
		Shop("OpenSellItemWindow");
		// The list opens already sorted by the current setting, so the loop's fifth tap returns to
		// the first order.
		Assert.Equal("Item Effect:High", Scenes.shopItemWindow.sortText.text);
		Assert.Equal(new[] { "Knight's Longsword(1)", "Iron Sword(1)", "Hand Axe(1)", "Copper Sword(1)", "Short Bow(1)" }, Names());
		string[] sorts = { "Item Effect:Low", "Rarity:High", "Rarity:Low", "Type", "Item Effect:High" };
		string[][] orders = {
			new[] { "Short Bow(1)", "Copper Sword(1)", "Hand Axe(1)", "Iron Sword(1)", "Knight's Longsword(1)" },
			new[] { "Knight's Longsword(1)", "Iron Sword(1)", "Copper Sword(1)", "Hand Axe(1)", "Short Bow(1)" },
			new[] { "Copper Sword(1)", "Hand Axe(1)", "Short Bow(1)", "Iron Sword(1)", "Knight's Longsword(1)" },
			new[] { "Short Bow(1)", "Hand Axe(1)", "Copper Sword(1)", "Iron Sword(1)", "Knight's Longsword(1)" },
			new[] { "Knight's Longsword(1)", "Iron Sword(1)", "Hand Axe(1)", "Copper Sword(1)", "Short Bow(1)" } };
		// Each tap moves to the next of the five sorts. The label and the order are checked
		// together.
		for (int i = 0; i < sorts.Length; i++)
		{
			Tap("SortButton");
			Assert.Equal(sorts[i], Scenes.shopItemWindow.sortText.text);
			Assert.Equal(orders[i], Names());
		}
		Play.NoErrors();
	}

	[Fact]
	public void TheTypeSortOrdersEachTabByItsOwnRule()
	{
		Save(("HaveItem1", 1), ("HaveItem3", 1), ("HaveItem5", 1), ("HaveItem1000", 1), ("HaveItem1001", 1), ("HaveItem1004", 1));
		Shop("OpenSellItemWindow");
		// Four taps from Item Effect:High reach Type.
		for (int i = 0; i < 4; i++) Tap("SortButton");
		Assert.Equal("Type", Scenes.shopItemWindow.sortText.text);
		Tap("ChangeTab2");
		// The Type setting holds across tab changes, and each tab applies it to its own items.
		Assert.Equal(new[] { "Regen Potion(1)", "Ring of Skill(1)", "Life Tonic(1)" }, Names());
		Tap("ChangeTab0");
		Assert.Equal(new[] { "Short Bow(1)", "Hand Axe(1)", "Copper Sword(1)" }, Names());
		Play.NoErrors();
	}
}
