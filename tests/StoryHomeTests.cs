/*
 * Follows the game from first launch through the opening and story events to the home screen,
 * reading the scene name, the screen text and the saved keys. Each test builds its start from
 * PlayerPrefs, either fresh or as a home save with keys such as NextEventID, and restarts so the
 * game picks its scene from them. Event lines and joins are checked against the EventData tables
 * the event scene plays. SpecialStoryTests walks the three special events in turn across restarts.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StoryHomeTests
{
	[Fact]
	public void FirstLaunchPlaysOpeningAndFirstStoryThenShowsHome()
	{
		Play.Fresh();
		Assert.Equal("OpningEvent", Play.Scene);
		// The opening is timed: its text is on screen after 8 seconds, and the tap prompt after 53
		// in total.
		Play.Wait(8f);
		Assert.Contains("On the night the light went out", Play.Screen);
		Play.Wait(45f);
		Assert.Contains("Tap the screen", Play.Screen);
		Play.TapScreen();
		Play.Wait(3f);
		Assert.Equal("Event", Play.Scene);
		Play.Wait(2f);
		Assert.Contains(EventData.eventTextEn[0, 0], Play.Screen);
		Play.TapThrough();
		Assert.Equal("Main", Play.Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("OpningEvenEndFlg"));
		Assert.True(PlayerPrefs.HasKey("GameDataInstance"));
		// After the first story the party is saved as units 0, 1 and 2, with -1 in the last two
		// slots.
		Assert.Equal("0,1,2,-1,-1", PlayerPrefs.GetString("MissionMember"));
		Play.Wait(3f);
		Assert.Matches("(Bolton|Amelia|Leon):\n", Scenes.town.text.visibleText);
		Assert.Contains("OpenDansionWindow", Play.Screen);
		Play.NoErrors();
	}

	[Fact]
	public void StoryEventPlaysLineByLineAndSavesItsEnd()
	{
		Play.Home();
		PlayerPrefs.SetInt("NextEventID", 1);
		Play.Restart();
		Assert.Equal("Event", Play.Scene);
		Play.Wait(1.2f);
		// This is the row of event 1's first line in eventTextEn. Its next lines are at row + 1
		// and row + 2.
		int row = EventData.eventCntorrolData[1, 0];
		Assert.Contains(EventData.eventTextEn[row, 0], Play.Screen);
		Play.TapScreen();
		// One tap clears the current line, and the next line appears only after a second tap.
		Play.Wait(0.1f);
		Assert.DoesNotContain(EventData.eventTextEn[row, 0], Play.Screen);
		Assert.DoesNotContain(EventData.eventTextEn[row + 1, 0], Play.Screen);
		Play.TapScreen();
		Assert.Contains(EventData.eventTextEn[row + 1, 0], Play.Screen);
		// The portrait's sprite name is built from exEventNum[2, 2].
		Assert.Equal("character_" + EventData.exEventNum[2, 2], Scenes.eventScene.controller.chara[0].spriteName);
		Play.TapScreen();
		Play.Wait(2f);
		Assert.Contains(EventData.eventTextEn[row + 2, 0], Play.Screen);
		Play.TapThrough();
		Assert.Equal("Main", Play.Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentEvent"));
		Assert.Equal(0, PlayerPrefs.GetInt("NextEventID"));
		// Event 1 ends by setting Unit plus eventCntorrolData[1, 1] to eventCntorrolData[1, 2].
		Assert.Equal(EventData.eventCntorrolData[1, 2], PlayerPrefs.GetInt("Unit" + EventData.eventCntorrolData[1, 1]));
		Assert.Equal(-1, GlobalParam.storyMissonID);
		Play.NoErrors();
	}

	[Fact]
	public void SkipButtonEndsTheEventWithItsJoin()
	{
		Play.Home();
		PlayerPrefs.SetInt("NextEventID", 2);
		Play.Restart();
		Play.Wait(1.5f);
		// Skipping mid-event still saves CurrentEvent and the event's unit key, as playing it
		// through does.
		Play.Tap("SkipButton");
		Play.Wait(1f);
		Assert.Equal("Main", Play.Scene);
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentEvent"));
		Assert.Equal(EventData.eventCntorrolData[2, 2], PlayerPrefs.GetInt("Unit" + EventData.eventCntorrolData[2, 1]));
		Play.NoErrors();
	}

	[Fact]
	public void SecondStartOnTheSameSaveGoesStraightHome()
	{
		// GetTempFileName creates the file, so it is deleted at once to give Start a path with no
		// save yet.
		string save = Path.GetTempFileName();
		File.Delete(save);
		try
		{
			PlayerPrefs.DeleteAll();
			Play.Start(save);
			Assert.Equal("OpningEvent", Play.Scene);
			Play.Wait(55f);
			Play.TapScreen();
			Play.Wait(3f);
			Play.Tap("SkipButton");
			Play.Wait(1f);
			Assert.Equal("Main", Play.Scene);
			// Starting again on the same path loads the save written above, so the opening does
			// not play.
			Play.Start(save);
			Assert.Equal("Main", Play.Scene);
			Play.Wait(3f);
			Assert.Matches("(Bolton|Amelia|Leon):\n", Scenes.town.text.visibleText);
		}
		finally { Engine.SavePath = null; File.Delete(save); }
	}

	[Fact]
	public void HomeLineFollowsLanguageAndSpecialStoryWithPortraitSlidingIn()
	{
		Play.Home(SystemLanguage.Japanese);
		Play.Wait(3f);
		Assert.Matches("^(ボルトン|アメリア|レオン)：", Scenes.town.text.visibleText);

		// The save is built by hand: opening flags set, unit 12 and item 2090 owned, and
		// CheckSPEventID at 3.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("OpningEvenEndFlg", 1);
		PlayerPrefs.SetInt("GameDataInstance", 1);
		PlayerPrefs.SetInt("Unit12", 1);
		PlayerPrefs.SetInt("HaveItem2090", 1);
		PlayerPrefs.SetInt("CheckSPEventID", 3);
		Play.Restart(SystemLanguage.Japanese);
		Play.Wait(3f);
		Assert.StartsWith("ベアトリクス：", Scenes.town.text.visibleText);
		UISprite portrait = Scenes.town.home.charaSprite;
		Assert.Equal("character_16", portrait.spriteName);
		TweenPosition slide = portrait.GetComponent<TweenPosition>();
		// The portrait slides in from 400 units right of its end point and has arrived after three
		// seconds.
		Assert.Equal(slide.to.x + 400, slide.from.x, 3);
		Assert.Equal(slide.to, portrait.transform.localPosition);

		// The same speaker's line follows the language on restart.
		Play.Restart(SystemLanguage.English);
		Play.Wait(3f);
		Assert.StartsWith("Beatrix:", Scenes.town.text.visibleText);
		Play.NoErrors();
	}
}

public class SpecialStoryTests
{
	[Fact]
	public void SpecialEventsPlayFromHomeInTurnAndTheThirdBringsUnit12()
	{
		Play.Home();
		// With the normal game ended at CurrentEvent 14, a NextEventID of -1 opens an event on
		// start.
		PlayerPrefs.SetInt("NormalGameEndFlg", 1);
		PlayerPrefs.SetInt("CurrentEvent", 14);
		PlayerPrefs.SetInt("NextEventID", -1);
		Play.Restart();
		Assert.Equal("Event", Play.Scene);
		Play.TapThrough();
		Assert.Equal(1, PlayerPrefs.GetInt("CheckSPEventID"));
		Assert.Equal(0, PlayerPrefs.GetInt("NextEventID"));
		Play.Wait(1f);
		Assert.Equal("Main", Play.Scene);

		// Setting ClearSPDansion to 32 sends the next start to the SPEvent scene.
		PlayerPrefs.SetInt("ClearSPDansion", 32);
		Play.Restart();
		Assert.Equal("SPEvent", Play.Scene);
		Play.TapThrough();
		Assert.Equal(2, PlayerPrefs.GetInt("CheckSPEventID"));
		// With nothing new set, the restart goes home, so the second special event does not
		// repeat.
		Play.Restart();
		Assert.Equal("Main", Play.Scene);

		PlayerPrefs.SetInt("DemonKingKillFlg62", 1);
		// The count is read before the third event so its addition of 5 can be checked.
		int medals = PlayerPrefs.GetInt("StanbyBloodNum");
		Play.Restart();
		Assert.Equal("SPEvent", Play.Scene);
		Play.TapThrough();
		Assert.Equal("Main", Play.Scene);
		Assert.Equal(3, PlayerPrefs.GetInt("CheckSPEventID"));
		Assert.Equal(1, PlayerPrefs.GetInt("Unit12"));
		// Unit 12 joins with items 376 and 2090 in its two slots.
		Assert.Equal(376, PlayerPrefs.GetInt("UnitItem1_12"));
		Assert.Equal(2090, PlayerPrefs.GetInt("UnitItem2_12"));
		Assert.Equal(medals + 5, PlayerPrefs.GetInt("StanbyBloodNum"));
		Play.NoErrors();
	}
}
