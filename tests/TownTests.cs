/*
 * Exercises the home town's windows and keys. Each test starts from Play.Home, and where saved
 * state must be read anew, it sets PlayerPrefs and calls Play.Restart. Taps go through Play, keys
 * go through Program.Command, and opened links are read back from Play.Screen or
 * Engine.OpenedUrls. Timed waits give each window's slide or talk time to finish before its state
 * is checked.
 */
using UnityEngine;
using Xunit;

public class TownTests
{
	// Taps through a tutorial talk: each tap completes a line or, once it is whole, asks for the next.
	static void Talk(int taps) { for (int i = 0; i < taps; i++) { Play.TapScreen(); Play.Wait(0.1f); } }

	[Fact]
	public void HelpTopicPlaysItsLinesThenOffersAnotherAndClosesHome()
	{
		Play.Home();
		Play.Tap("OpenTyutoealWindow");
		Play.Wait(1.5f);
		Assert.Contains("Juriy:\nWhat do you want to ask?", Play.Screen);
		// The menu's tween is kept so its position can be compared with its from and to ends.
		TweenPosition menu = GameObject.Find("HelpMenu").GetComponent<TweenPosition>();
		Play.Tap("HelpButton5");
		Play.Wait(1f);
		// Choosing a topic slides the menu out to its to end and clears the question.
		Assert.Equal(menu.to, menu.transform.localPosition);
		Assert.DoesNotContain("What do you want to ask?", Play.Screen);
		Play.Tap("HelpButton1");
		// Twelve taps finish topic 1's lines, after which the menu is back at its from end with a
		// new question.
		Talk(12);
		Play.Wait(1f);
		Assert.Contains("Juriy:\nWhat else do you want to ask?", Play.Screen);
		Assert.Equal(menu.from, menu.transform.localPosition);
		Play.Tap("HelpButton3");
		Play.Wait(0.3f);
		// When another topic is chosen, its question stays briefly and is gone after about a
		// second.
		Assert.Contains("What else do you want to ask?", Play.Screen);
		Play.Wait(0.7f);
		Assert.DoesNotContain("What else do you want to ask?", Play.Screen);
		Play.Tap("CloseTyutorealWindow");
		Play.Wait(2f);
		Assert.False(Play.Shows("HelpButton0"));
		Assert.Contains("OpenTyutoealWindow", Play.Screen);
		Assert.Matches("(Bolton|Amelia|Leon):\n", Scenes.town.text.visibleText);
		Play.NoErrors();
	}

	[Fact]
	public void FirstVisitPlaysTheFacilityTutorialOnceThenSavesItsFlag()
	{
		Play.Home();
		Play.Tap("OpenTempleWindow");
		// During the first-visit talk the temple menu is not there yet.
		Assert.False(GameObject.Find("TempleMenuButton") != null);
		Play.Wait(1f);
		Talk(30);
		Assert.Equal(1, PlayerPrefs.GetInt("TrainingTyutorealFlg7"));
		Assert.NotNull(GameObject.Find("TempleMenuButton"));
		Play.Tap("CloseTempleWindow");
		Play.Tap("OpenTempleWindow");
		Play.Wait(1f);
		// On the second visit the saved flag skips the talk, and the menu is there at once.
		Assert.NotNull(GameObject.Find("TempleMenuButton"));
		Assert.False(PlayerPrefs.HasKey("TrainingTyutorealFlg1"));
		Play.NoErrors();
	}

	[Fact]
	public void OptionTogglesChangeLabelsAndKeysAndAreShownAgain()
	{
		Play.Home();
		Play.Tap("OpenOptionWindow");
		Play.Wait(0.1f);
		Assert.Contains("OFF", Play.Screen);
		Play.Tap("LightEffButton");
		Play.Tap("AutoFloorButton");
		Play.Tap("NewItemOnlyButton");
		Assert.Equal(1, PlayerPrefs.GetInt("lowEffectFlg"));
		Assert.Equal(1, PlayerPrefs.GetInt("AutoFloorFlg"));
		Assert.Equal(1, PlayerPrefs.GetInt("NewItemOnlyFlg"));
		UILabel sell = GameObject.Find("AutoSellButton").GetComponent<UILabel>();
		string[] levels = { "To COMMON", "To UNCOMMON", "To RARE", "To S.RARE", "Not automatic sale." };
		for (int i = 0; i < 5; i++)
		{
			Play.Tap("AutoSellButton");
			Assert.Equal(levels[i], sell.text);
			// The labels and the saved values cycle together: 1, 2, 3, 4, 0. For the fifth tap, i
			// = 4 and (4 + 1) % 5 = 0.
			Assert.Equal((i + 1) % 5, PlayerPrefs.GetInt("AutoSellFlg"));
		}
		// One more tap returns to 1, To COMMON, which the restart below expects.
		Play.Tap("AutoSellButton");
		Play.Tap("PlaySpeedButton2");
		Assert.Equal(1, PlayerPrefs.GetInt("PlaySpeedType"));
		// Light effect goes back off, so after the restart it shows OFF while auto floor stays ON.
		Play.Tap("LightEffButton");
		Assert.Equal(0, PlayerPrefs.GetInt("lowEffectFlg"));
		Play.Tap("CloseOptionWindow");

		Play.Restart();
		Play.Tap("OpenOptionWindow");
		Play.Wait(0.1f);
		Assert.Equal("OFF", GameObject.Find("LightEffButton").GetComponent<UILabel>().text);
		Assert.Equal("ON", GameObject.Find("AutoFloorButton").GetComponent<UILabel>().text);
		Assert.Equal("To COMMON", GameObject.Find("AutoSellButton").GetComponent<UILabel>().text);
		Play.Tap("PrivacyPolicyJump");
		Assert.Contains("[opened] https://gamesite.example/home/privacy-policy", Play.Screen);
		Play.NoErrors();
	}

	[Fact]
	public void BackKeyAsksBeforeQuittingAtHomeAndQuitsAStory()
	{
		Play.Home();
		// At home, Escape opens a quit question instead of quitting.
		Program.Command("key Escape");
		Play.Wait(0.1f);
		Assert.True(Play.Shows("AppEnd"));
		Assert.Contains("Quit the game?", Play.Screen);
		Play.Tap("CloseAppEndWindow");
		Assert.False(Play.Shows("AppEnd"));
		Assert.False(Engine.QuitRequested);
		Program.Command("key Escape");
		// The ad object is found before quitting so the test can check afterwards that it is gone.
		GameObject ad = GameObject.Find("AdMob");
		Assert.Equal("(the game has ended)\n", Program.Command("tap AppEnd"));
		Assert.True(Engine.QuitRequested);
		Assert.True(ad == null);

		PlayerPrefs.SetInt("NextEventID", 1);
		Play.Restart();
		Assert.Equal("Event", Play.Scene);
		// During a story event Escape quits at once, with no question.
		Program.Command("key Escape");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void GuideShowsOnceAfterEightDungeonsAndSharesPostTheirText()
	{
		Play.Home();
		PlayerPrefs.SetInt("ClearDansion", 7);
		Play.Restart();
		// At seven cleared dungeons the guide does not show.
		Assert.False(Play.Shows("CloseWindow"));
		PlayerPrefs.SetInt("ClearDansion", 8);
		Play.Restart();
		Assert.Contains("Thank you for playing this far!", Play.Screen);
		// While the guide is open, the shop button is hidden.
		Assert.False(Play.Shows("OpenShopWindow"));
		Play.Tap("PostTwitter");
		Assert.Contains("[opened] https://twitter.com/intent/tweet?text=%5BThe%20Order", Play.Screen);
		Play.Tap("PostLine");
		Assert.Contains("[opened] http://line.me/R/msg/text/?%5BThe%20Order", Play.Screen);
		Play.Tap("ReviewWebJump");
		Assert.Contains("[opened] https://play.google.com/store/apps/details?id=com.example.dungeongame", Play.Screen);
		Play.Tap("CloseWindow");
		Play.Wait(2f);
		Assert.True(Play.Shows("OpenShopWindow"));
		Assert.Matches("(Bolton|Amelia|Leon):\n", Scenes.town.text.visibleText);
		// Once closed, the guide stays away on later starts.
		Play.Restart();
		Assert.False(Play.Shows("CloseWindow"));
		Play.NoErrors();
	}

	[Fact]
	public void GameOverShareNamesThePlaceAndTheLossPerLanguage()
	{
		Play.Home(SystemLanguage.Japanese);
		SocialController social = Scenes.town.home.socialWindow.GetComponent<SocialController>();
		// These GlobalParam values feed the post directly: the place, the rare items lost and the
		// gold lost.
		GlobalParam.MissionID = 4;
		GlobalParam.getRareItemNum = 2;
		GlobalParam.getGold = 100;
		social.GameOverPostTwitter();
		Assert.Equal("https://twitter.com/intent/tweet?text=" + System.Uri.EscapeDataString(
			"【聖杯の騎士団】世界灯台 5階で全滅してアイテムロスト！！\n[ロストしたもの]\nレアアイテム2個\n100Gold\n #聖杯の騎士団 https://game-site.example/ja/"), Engine.OpenedUrls[0]);
		// langage 1 switches the post to English, and the special dungeon flag makes it name the
		// distance, 300m.
		GlobalParam.langage = 1;
		GlobalParam.DansionSpecialFlg = true;
		GlobalParam.totalDistance = 300;
		social.GameOverPostLine();
		// OpenedUrls keeps each opened link in order, so the second post is at index 1.
		Assert.Equal("http://line.me/R/msg/text/?" + System.Uri.EscapeDataString(
			"[The Order of the Holy Grail] All item was lost in Corridor into the Abyss 300m.\n[lost items]\nRare items 2\n100Gold\n #Order_of_the_Holy_Grail_Game https://game-site.example/en/"), Engine.OpenedUrls[1]);
	}

	[Fact]
	public void MusicIsKeptFromOpeningIntoStoryAndEndsAtHome()
	{
		Play.Fresh();
		// The music object is kept so Assert.Same can show the story scene plays the very same
		// one, with no second copy.
		GameObject music = GameObject.Find("BGM");
		Play.Wait(55f);
		Play.TapScreen();
		Play.Wait(3f);
		Assert.Equal("Event", Play.Scene);
		Assert.Same(music, GameObject.Find("BGM"));
		Assert.Single(System.Array.FindAll(Engine.AllObjects().ToArray(), o => o.name == "BGM"));
		Play.Tap("SkipButton");
		Play.Wait(1f);
		Assert.Equal("Main", Play.Scene);
		// Reaching home ends the music: no BGM object remains.
		Assert.Null(GameObject.Find("BGM"));
	}

	[Fact]
	public void SpaceWritesAScreenshotAndDebugButtonsGiveTheirCheats()
	{
		Play.Home();
		// The png list differs after Space because a screenshot was written. All png files found
		// are then deleted.
		string before = string.Join(",", System.IO.Directory.GetFiles(Application.dataPath, "*.png"));
		Program.Command("key Space");
		string[] shots = System.IO.Directory.GetFiles(Application.dataPath, "*.png");
		Assert.NotEqual(before, string.Join(",", shots));
		foreach (string shot in shots) System.IO.File.Delete(shot);
		Play.Tap("ShowDebugButton");
		Play.Tap("GetGold");
		Play.Tap("GetUnit");
		// GetGold's cheat shows in GlobalParam, and GetUnit's shows in unit 11's key, which after
		// the restart appears as Leon at Lv 40.
		Assert.Equal(100000500, GlobalParam.haveGold);
		Assert.Equal(40, PlayerPrefs.GetInt("Unit11"));
		// A second tap on ShowDebugButton hides the cheat buttons.
		Play.Tap("ShowDebugButton");
		Assert.False(Play.Shows("GetGold"));
		Play.Restart();
		Play.Tap("OpenBarWindow");
		Play.Tap("OpenUnitWindow");
		Assert.Contains("Leon\nKnight\nLv\n40\n", Play.Screen);
		Play.NoErrors();
	}
}
