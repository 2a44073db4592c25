/*
 * Plays the castle and temple screens through the Play harness and checks them by saved
 * PlayerPrefs keys, label text and visible buttons. The castle tests cover pending medals, stories
 * started from the castle, both medal upgrades with their prices and limits, the one-time medal
 * reset, the ranking post, and the collection's pages and tabs. The temple tests cover the paid
 * blessings. Save builds each scenario, and Text, Priest, Plates and Page read the screens, so the
 * assertions match exact dialogue, including the speaker and the colour tags around numbers.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CastleTempleTests
{
	// A save that has seen the opening, both facilities' tutorials and the guide, with these keys, started anew.
	static void Save(params (string key, int value)[] keys)
	{
		// The Social stub's sign-in flag and score list are static and outlive each test, so they
		// are reset first. Tutorials 2, 7 and 8 are marked seen, then the keys are written before
		// Play.Restart so the restarted game starts with them.
		Play.Home();
		Social.FailSignIn = false;
		Social.ReportedScores.Clear();
		foreach (int n in new[] { 2, 7, 8 }) PlayerPrefs.SetInt("TrainingTyutorealFlg" + n, 1);
		foreach (var k in keys) PlayerPrefs.SetInt(k.key, k.value);
		Play.Restart();
	}

	static string Text { get { return Scenes.castle.text.text; } }
	static string Priest { get { return Scenes.temple.text.text; } }
	/// <summary>
	/// Castle and Temple wait 3 s after opening, so the opening lines are done and Text or Priest
	/// already holds the greeting.
	/// </summary>
	static void Castle() { Play.Tap("OpenCasseleWindow"); Play.Wait(3f); }
	static void Temple() { Play.Tap("OpenTempleWindow"); Play.Wait(3f); }
	const string Greeting = "Klaus:\nIs there anything I can do to help?";

	/// <summary>
	/// Reads the labels of the grid's item plates in child order, so index 0 is the first slot of
	/// the page on show.
	/// </summary>
	static UILabel[] Plates { get { return Scenes.collection.gridObj.GetComponentsInChildren<ColectionItemPlate>().Select(p => p.GetComponent<UILabel>()).ToArray(); } }
	static string Page { get { return Scenes.collection.pageText.text; } }

	[Fact]
	public void PendingMedalsAreFoundThenAwardedAndPostedOtherwiseTheGreeting()
	{
		Save(("StanbyBloodNum", 5), ("BloodPoint", 3), ("TotalMedal", 10));
		Play.Tap("OpenCasseleWindow");
		Play.Wait(0.5f);
		Play.TapScreen();
		Assert.Equal("Klaus:\nIt appears you've found a new Item.", Text);
		// The first message appears while the 5 pending medals are still unpaid; they move over
		// only after the next taps.
		Assert.Equal(5, PlayerPrefs.GetInt("StanbyBloodNum"));
		Play.Wait(1f);
		Play.TapScreen();
		Play.Wait(2f);
		Assert.Equal("Klaus:\nFor this Item, I'll give you [fff700]5[-] Medals.", Text);
		// The 5 pending medals added to 3 owned give 8, and TotalMedal goes from 10 to 15, which
		// is also the one score posted.
		Assert.Equal(8, PlayerPrefs.GetInt("BloodPoint"));
		Assert.Equal(15, PlayerPrefs.GetInt("TotalMedal"));
		Assert.Equal(0, PlayerPrefs.GetInt("StanbyBloodNum"));
		Assert.Equal(("ranking_total_medal", 15L), Assert.Single(Social.ReportedScores));
		Assert.Equal("8", Scenes.gold.bloodPointLabel.text);
		Play.TapScreen();
		Play.Wait(2f);
		Assert.Equal(Greeting, Text);
		// The button is hidden here; the reset test's save, which also sets NormalGameEndFlg and
		// CheckSPEventID, shows it.
		Assert.False(Play.Shows("MedalResetButton"));

		Play.Tap("CloseCasseleWindow");
		Castle();
		Assert.Equal(Greeting, Text);
		Assert.True(Play.Shows("MoreBloodButton"));
		Play.NoErrors();
	}

	[Fact]
	public void CastlePlaysAPendingStoryAndStartsTheSpecialStoryOnceAllIsCleared()
	{
		Save();
		// The key is set after Save, so the story is queued in the running game, and opening the
		// castle switches to Event at once with story 1.
		PlayerPrefs.SetInt("NextEventID", 1);
		Play.Tap("OpenCasseleWindow");
		Assert.Equal("Event", Play.Scene);
		Assert.Equal(1, GlobalParam.storyMissonID);

		// ClearDansion is set to the last row index of MissionDatas, with the ending seen. The
		// castle plays a story, after which CheckSPEventID is 1 and a second visit only greets.
		Save(("NormalGameEndFlg", 1), ("ClearDansion", MissionData.MissionDatas.GetLength(0) - 1));
		Play.Tap("OpenCasseleWindow");
		Play.Wait(0.1f);
		Assert.Equal("Event", Play.Scene);
		Play.TapThrough();
		Assert.Equal("Main", Play.Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("CheckSPEventID"));
		Castle();
		Assert.Equal("Main", Play.Scene);
		Assert.Equal(Greeting, Text);
		Play.NoErrors();
	}

	[Fact]
	public void BloodUpgradesPayMedalsFlashAndOfferTheNextLevel()
	{
		Save(("BloodPoint", 10));
		Castle();
		Play.Tap("MoreBloodButton");
		Play.Wait(3f);
		Assert.Contains("use [fff700]3[-] Medals to increase the number of times", Text);
		Play.Tap("YesButton");
		// The first count upgrade costs 3, so 10 medals become 7 and BloodHaveMaxNum becomes 2.
		// The next costs 5, leaving 2 medals and level 3.
		Assert.Equal(7, PlayerPrefs.GetInt("BloodPoint"));
		Assert.Equal(2, PlayerPrefs.GetInt("BloodHaveMaxNum"));
		Assert.True(Scenes.castle.flashEff.activeSelf);
		Play.Wait(4f);
		Assert.StartsWith("Klaus:\nAlright, I've increased it.\nDo you want to use [fff700]5[-] Medals", Text);
		Play.Tap("YesButton");
		Play.Wait(1.8f);
		Assert.Equal(2, PlayerPrefs.GetInt("BloodPoint"));
		Assert.Equal(3, PlayerPrefs.GetInt("BloodHaveMaxNum"));
		// Here the reply has no closing period and no next offer follows, unlike after the first
		// upgrade.
		Assert.Equal("Klaus:\nAlright, I've increased it", Text);
		Assert.False(Play.Shows("YesButton"));
		Play.Wait(1f);
		Assert.Equal(Greeting, Text);

		Play.Tap("MoreBloodButton");
		// Yes is tapped at once, without waiting; the third price is more than the 2 medals left,
		// so the level stays at 3.
		Play.Tap("YesButton");
		Play.Wait(1f);
		Assert.Equal("Klaus:\nIt appears you don't have enough Medals", Text);
		Assert.Equal(3, PlayerPrefs.GetInt("BloodHaveMaxNum"));
		Play.Wait(1f);
		Assert.Equal(Greeting, Text);

		Play.Tap("BloodRecoverUpButton");
		Play.Wait(3f);
		Assert.Equal("Klaus:\nUse [fff700]5[-] medals and increase amount recovered by Healings of Blood to [fff700]70[-]?", Text);
		Play.Tap("NoButton");
		Assert.Equal(0, PlayerPrefs.GetInt("BloodRecoverLevel"));
		Assert.False(Play.Shows("YesButton"));
		PlayerPrefs.SetInt("BloodPoint", 15);
		Play.Tap("BloodRecoverUpButton");
		Play.Tap("YesButton");
		// Recovery levels cost 5 and then 10 medals, offering 70 and then 90, so 15 medals reach
		// level 2 with none left.
		Assert.Equal(10, PlayerPrefs.GetInt("BloodPoint"));
		Assert.Equal(1, PlayerPrefs.GetInt("BloodRecoverLevel"));
		Play.Wait(3f);
		Assert.Contains("Use [fff700]10[-] medals and increase amount recovered by Healings of Blood to [fff700]90[-]?", Text);
		Play.Tap("YesButton");
		Assert.Equal(0, PlayerPrefs.GetInt("BloodPoint"));
		Assert.Equal(2, PlayerPrefs.GetInt("BloodRecoverLevel"));
		Play.Wait(3f);
		Assert.Equal(Greeting, Text);
		Assert.True(Play.Shows("CloseCasseleWindow"));
		Play.NoErrors();
	}

	[Fact]
	public void UpgradePricesFollowTheLevelAndStopAtTheTop()
	{
		Save(("BloodPoint", 100), ("BloodHaveMaxNum", 14), ("BloodRecoverLevel", 5));
		// From count 14 the last step costs 50, and from recovery level 5 it costs 40. So 100
		// medals end at 10, with both upgrades at their top, 15 and 6.
		Castle();
		Play.Tap("MoreBloodButton");
		Play.Wait(3f);
		Assert.Contains("use [fff700]50[-] Medals", Text);
		Play.Tap("YesButton");
		Play.Wait(1.8f);
		Assert.Equal("Klaus:\nAlright, I've increased it", Text);
		Play.Wait(1f);
		Play.Tap("MoreBloodButton");
		Play.Wait(2f);
		Assert.Equal("Klaus:\nIt can not be increased more than now.", Text);
		Assert.False(Play.Shows("YesButton"));
		Assert.Equal(15, PlayerPrefs.GetInt("BloodHaveMaxNum"));

		Play.Tap("BloodRecoverUpButton");
		Play.Wait(3f);
		Assert.Contains("Use [fff700]40[-] medals and increase amount recovered by Healings of Blood to [fff700]200[-]?", Text);
		Play.Tap("YesButton");
		Play.Wait(1.8f);
		Assert.Equal("Klaus:\nAlright, I've increased it.", Text);
		Play.Wait(1f);
		Play.Tap("BloodRecoverUpButton");
		Play.Wait(2f);
		Assert.Equal("Klaus:\nIt can not be increased more than now.", Text);
		Assert.Equal(6, PlayerPrefs.GetInt("BloodRecoverLevel"));
		Assert.Equal(10, PlayerPrefs.GetInt("BloodPoint"));
		Play.NoErrors();
	}

	[Fact]
	public void MedalResetAsksTwiceReturnsEveryMedalAndIsOfferedOnlyOnce()
	{
		Save(("NormalGameEndFlg", 1), ("CheckSPEventID", 1), ("TotalMedal", 40), ("BloodPoint", 3), ("BloodHaveMaxNum", 6),
			("BloodRecoverLevel", 2), ("ClassChangeNum", 2), ("NewClass1", 2), ("Unit1", 45), ("Unit0", 12));
		Castle();
		Play.Tap("MedalResetButton");
		Play.Wait(6f);
		Assert.StartsWith("Klaus:\nReset all the medals used so far?", Text);
		Play.Tap("YesButton");
		Play.Wait(2f);
		Assert.Equal("Klaus:\nMedals can be reset only once. Proceed?", Text);
		Play.Tap("NoButton");
		// Declining the second question changes nothing and saves no MedalResetFlg.
		Assert.Equal(3, PlayerPrefs.GetInt("BloodPoint"));
		Assert.False(PlayerPrefs.HasKey("MedalResetFlg"));

		Play.Tap("MedalResetButton");
		Play.Tap("YesButton");
		Play.Tap("YesButton");
		// BloodPoint is set to TotalMedal, 40, not to 3 plus what was spent. Both upgrades go back
		// to their start, ClassChangeNum to 0 and NewClass1 is deleted, while Unit1 drops from 45
		// to 30 and Unit0 keeps 12.
		Assert.Equal(40, PlayerPrefs.GetInt("BloodPoint"));
		Assert.Equal(1, PlayerPrefs.GetInt("BloodHaveMaxNum"));
		Assert.Equal(0, PlayerPrefs.GetInt("BloodRecoverLevel"));
		Assert.Equal(0, PlayerPrefs.GetInt("ClassChangeNum"));
		Assert.False(PlayerPrefs.HasKey("NewClass1"));
		Assert.Equal(30, PlayerPrefs.GetInt("Unit1"));
		Assert.Equal(12, PlayerPrefs.GetInt("Unit0"));
		Assert.Equal(1, PlayerPrefs.GetInt("MedalResetFlg"));
		Play.Wait(1.8f);
		Assert.Equal("Klaus:\nOK! Medals reset!", Text);
		Play.Wait(1f);
		Assert.Equal(Greeting, Text);
		Assert.False(Play.Shows("MedalResetButton"));
		Assert.Equal("40", Scenes.gold.bloodPointLabel.text);

		Play.Restart();
		Castle();
		Assert.True(Play.Shows("MoreBloodButton"));
		Assert.False(Play.Shows("MedalResetButton"));
		Play.NoErrors();
	}

	[Fact]
	public void RankingShowsTheTotalAndPostsItOnlyWhenSignedIn()
	{
		Save(("TotalMedal", 25));
		// Sinin is saved as 1 once the stub's sign-in succeeds; a failed sign-in leaves the key
		// absent.
		Assert.Equal(1, PlayerPrefs.GetInt("Sinin"));
		Castle();
		Play.Tap("OpenRankingWindow");
		Assert.Equal("25", Scenes.castle.rankingMedalLabel.text);
		Assert.Contains("Medal ranking", Play.Screen);
		Assert.False(Play.Shows("MoreBloodButton"));
		Assert.Equal(("ranking_total_medal", 25L), Assert.Single(Social.ReportedScores));
		Play.Tap("CloseRankingWindow");
		Assert.False(Play.Shows("CloseRankingWindow"));
		Assert.True(Play.Shows("MoreBloodButton"));

		Social.FailSignIn = true;
		Social.ReportedScores.Clear();
		// Only tutorial 2 is marked seen here, and the save starts in Japanese, whose ranking
		// label adds a suffix to the count. With sign-in failed, nothing is posted.
		Play.Home(SystemLanguage.Japanese);
		PlayerPrefs.SetInt("TrainingTyutorealFlg2", 1);
		PlayerPrefs.SetInt("TotalMedal", 7);
		Play.Restart(SystemLanguage.Japanese);
		Assert.False(PlayerPrefs.HasKey("Sinin"));
		Castle();
		Play.Tap("OpenRankingWindow");
		Assert.Equal("7個", Scenes.castle.rankingMedalLabel.text);
		Assert.Empty(Social.ReportedScores);
		Social.FailSignIn = false;
		Play.NoErrors();
	}

	[Fact]
	public void CollectionNamesOwnedItemsAndOpensTheirDetail()
	{
		Save(("HaveItem0", 1), ("HaveItem2", 0), ("HaveItem2070", 3), ("GetItemNum", 3));
		Castle();
		Play.Tap("OpenColectionWindow");
		Assert.False(Play.Shows("MoreBloodButton"));
		Assert.Equal("3 / 2091", Scenes.collection.haveItemNumLavel.text);
		Assert.Equal("1 page", Page);
		UILabel[] plates = Plates;
		Assert.Equal(21, plates.Length);
		// Slot 2's key holds 0, yet it is named and opens its detail, while slot 1, with no key,
		// shows question marks and does not. So a saved key, whatever its value, marks an item as
		// known.
		Assert.Equal(new[] { "Wooden Sword", "??????", "Iron Sword", "??????" }, plates.Take(4).Select(l => l.text));
		Engine.Tap(plates[1].gameObject);
		Assert.False(Play.Shows("ItemDetealWindowClose"));
		Engine.Tap(plates[2].gameObject);
		Assert.True(Play.Shows("ItemDetealWindowClose"));
		Assert.Contains("Iron Sword\nATK+10\n\nUNCOMMON", Play.Screen);
		// While the detail is open, the tab and close taps leave both the grid and the detail as
		// they were.
		Play.Tap("ChangeTab3");
		Play.Tap("CloseColectionWindow");
		Assert.Equal(21, Plates.Length);
		Assert.True(Play.Shows("ItemDetealWindowClose"));
		Play.Tap("ItemDetealWindowClose");
		Assert.False(Play.Shows("ItemDetealWindowClose"));

		Play.Tap("ChangeTab3");
		Assert.Equal(new[] { "Old Silver Coin", "??????", "??????", "??????", "??????", "??????" }, Plates.Select(l => l.text));
		Assert.False(Play.Shows("NextPage"));
		Play.Tap("CloseColectionWindow");
		Assert.False(Play.Shows("ChangeTab0"));
		Assert.True(Play.Shows("MoreBloodButton"));
		Play.NoErrors();
	}

	[Fact]
	public void CollectionPagesByTwentyOneForwardAndBackAndATabStartsAtItsFirstPage()
	{
		Save(("HaveItem21", 1), ("HaveItem42", 1));
		Castle();
		Play.Tap("OpenColectionWindow");
		Assert.False(Play.Shows("BackPage"));
		// Pages hold 21 slots, so item 21 opens page 2, and item 42 is the only slot on page 3,
		// which ends the first tab.
		Play.Tap("NextPage");
		Assert.Equal("2 page", Page);
		Assert.Equal(21, Plates.Length);
		Assert.Equal("Steel Sword", Plates[0].text);
		Assert.True(Play.Shows("BackPage"));
		Play.Tap("NextPage");
		Assert.Equal("3 page", Page);
		Assert.Equal("King's Sword", Assert.Single(Plates).text);
		Assert.False(Play.Shows("NextPage"));
		Play.Tap("BackPage");
		Assert.Equal("2 page", Page);
		Assert.Equal(21, Plates.Length);
		Assert.Contains(Plates, l => l.text == "Steel Sword");
		Assert.True(Play.Shows("NextPage"));
		Play.Tap("BackPage");
		Assert.Equal("1 page", Page);
		Assert.Equal(21, Plates.Length);
		Assert.DoesNotContain(Plates, l => l.text == "Steel Sword");
		Assert.False(Play.Shows("BackPage"));
		Play.Tap("NextPage");
		Play.Tap("NextPage");
		Assert.Equal("3 page", Page);
		Play.Tap("ChangeTab0");
		Assert.Equal("1 page", Page);
		Assert.Equal("??????", Plates[0].text);
		Play.NoErrors();
	}

	[Fact]
	public void TempleBlessingTakesTheGoldAndSavesTheLuckOnlyOnce()
	{
		Save();
		Temple();
		Assert.Equal("Samuele:\nO unfortunate one, what do you seek from this temple?", Priest);
		Play.Tap("TorejyarAppearUpButton");
		Play.Wait(4f);
		Assert.StartsWith("Samuele:\nWould you like to donate [fff700]12G[-], and receive a bit of luck?", Priest);
		Play.Tap("YesButton");
		// The 12G donation takes 500 down to 488, both in memory and in the saved HaveGold, and
		// MagicEffect becomes 1.
		Assert.Equal(488, GlobalParam.haveGold);
		Assert.Equal(488, PlayerPrefs.GetInt("HaveGold"));
		Assert.Equal(1, PlayerPrefs.GetInt("MagicEffect"));
		Play.Wait(1.3f);
		Assert.Equal("Samuele:\nVery well then\nNow close your eyes...", Priest);
		Assert.False(Scenes.temple.flashEff.activeSelf);
		Play.Wait(0.5f);
		Assert.True(Scenes.temple.flashEff.activeSelf);
		Play.Wait(1.8f);
		Assert.Equal("Samuele:\nIt is finished.", Priest);
		Play.Wait(2f);
		Assert.StartsWith("Samuele:\nO unfortunate one", Priest);
		Assert.Equal("488G", Scenes.gold.getGoldLabel.text);
		Assert.True(Scenes.temple.pointer.activeSelf);
		Play.TapScreen();
		Assert.False(Scenes.temple.pointer.activeSelf);

		Play.Tap("NiceItemUpButton");
		Play.Wait(1f);
		// With MagicEffect already 1, a second blessing is refused and no Yes is offered.
		Assert.Equal("Samuele:\nHow greedy you are...\nBut I can only bestow one bit of luck.", Priest);
		Assert.False(Play.Shows("YesButton"));
		Play.Wait(2f);
		Assert.StartsWith("Samuele:\nO unfortunate one", Priest);
		Assert.True(Play.Shows("NiceItemUpButton"));

		// Setting MagicEffect to -1 lets offers return. With only 50 gold the 85G blessing fails,
		// and neither the gold nor MagicEffect changes.
		PlayerPrefs.SetInt("MagicEffect", -1);
		GlobalParam.haveGold = 50;
		Play.Tap("NiceItemUpButton");
		Play.Wait(4f);
		Assert.Contains("donate [fff700]85G[-], and receive a large amount of luck?", Priest);
		Play.Tap("YesButton");
		Play.Wait(1f);
		Assert.Equal("Samuele:\nIt appears that you do not have enough Gold...?", Priest);
		Assert.Equal(-1, PlayerPrefs.GetInt("MagicEffect"));
		Assert.Equal(50, GlobalParam.haveGold);
		Play.Wait(1f);
		Play.Tap("TorejyarAppearUpButton");
		Play.Tap("NoButton");
		Assert.False(Play.Shows("YesButton"));
		Play.Wait(1.5f);
		Assert.StartsWith("Samuele:\nO unfortunate one", Priest);
		Assert.Equal(-1, PlayerPrefs.GetInt("MagicEffect"));
		Play.Tap("CloseTempleWindow");
		Assert.True(Play.Shows("OpenTempleWindow"));
		Play.NoErrors();
	}

	[Fact]
	public void TemplePricesGrowWithAreasSpecialClearsAndDemonKingsAfterTheEnding()
	{
		(string, int)[] progress = { ("ClearDansion", 3), ("ClearSPDansion", 5), ("DemonKingKillFlg38", 1), ("DemonKingKillFlg50", 1) };
		Save(progress);
		Temple();
		Play.Tap("TorejyarAppearUpButton");
		Play.Wait(4f);
		Assert.Contains("donate [fff700]82G[-]", Priest);

		// Enumerable.Append makes a new sequence, so progress itself is unchanged. This progress
		// raises the first blessing from 12G to 82G, and with the ending seen the second costs
		// 800G, against 85G for a fresh save.
		Save(progress.Append(("NormalGameEndFlg", 1)).ToArray());
		Temple();
		Play.Tap("NiceItemUpButton");
		Play.Wait(4f);
		Assert.Contains("donate [fff700]800G[-]", Priest);
		Play.NoErrors();
	}

	[Fact]
	public void CastleTutorialHandsOverToTheGreetingAndMenu()
	{
		Play.Home();
		Play.Tap("OpenCasseleWindow");
		Play.Wait(1f);
		Assert.Contains("Klaus:", Scenes.town.home.tyutorealControoler.GetComponent<TyutorealController>().text.text);
		// Taps through the tutorial until TrainingTyutorealFlg2 is saved, checking each time that
		// the menu stays hidden. The 40-tap limit ends the loop if the flag never comes, and the
		// asserts below then fail.
		for (int i = 0; i < 40 && !PlayerPrefs.HasKey("TrainingTyutorealFlg2"); i++) { Assert.False(Play.Shows("MoreBloodButton")); Play.TapScreen(); Play.Wait(0.1f); }
		Play.Wait(2f);
		Assert.Equal(Greeting, Text);
		Assert.True(Play.Shows("MoreBloodButton"));
		Play.NoErrors();
	}
}
