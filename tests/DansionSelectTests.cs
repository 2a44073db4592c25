/*
 * Drives the home screen's dungeon window through Play and checks which floor plates it offers,
 * what it asks before a departure and what a departure leaves in GlobalParam and PlayerPrefs. Each
 * test writes save keys after Play.Home, then calls Open, Pick and Depart in that order, and
 * restarts after the save is edited. Plates is the common probe: it splits the open grid's plates
 * by whether their UIButton is enabled, so one string names the offered floors and the other the
 * greyed ones.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DansionSelectTests
{
	// The plates of the open list, by what they show, the selectable or the greyed ones.
	static string Plates(bool enabled)
	{
		return string.Join(", ", Scenes.dansionSelect.gridObj.GetComponentsInChildren<DansionPlate>()
			.Where(p => p.GetComponent<UIButton>().enabled == enabled).Select(p => p.name));
	}

	// Says yes to the departure and runs until the dungeon scene is loaded (an empty stand-in where the
	// dungeon's builder is not there yet).
	static void Depart(string scene)
	{
		if (!Engine.HasScene(scene)) Engine.RegisterScene(scene, () => { });
		Play.Tap("YesButton");
		for (int i = 0; i < 60 && Play.Scene == "Main"; i++) Engine.Step();
		Assert.Equal(scene, Play.Scene);
	}

	static void Open()
	{
		Play.Tap("OpenDansionWindow");
		Play.Wait(1f);
	}

	static void Pick(string plate)
	{
		Play.Tap(plate);
		Play.Wait(3f);
	}

	/// <summary>
	/// ClearDansion 5 offers three plates, highest first. The 7th floor departs as MissionID 6 with
	/// totalDistance 0 and no special flag, and writes no StartParty key, unlike the special
	/// departure in the next test.
	/// </summary>
	[Fact]
	public void NormalListAsksForThePickedFloorAndDepartsOrAlertsWithoutAParty()
	{
		Play.Home();
		PlayerPrefs.SetInt("ClearDansion", 5);
		Open();
		Assert.Contains("Please select a floor to search.", Play.Screen);
		Assert.Equal("7th floor, 4th floor, Entrance", Plates(true));
		Assert.StartsWith("10th floor, 13th floor", Plates(false));
		Assert.EndsWith("72th floor, The top floor", Plates(false));
		Pick("7th floor");
		Assert.Contains("Do you want to begin searching the [fff700]7th[-] floor?", Play.Screen);
		Assert.False(Play.Shows("CloseDansionWindow"));
		Play.Tap("NoButton");
		Play.Wait(2f);
		Assert.Contains("Please select a floor to search.", Play.Screen);
		Assert.True(Play.Shows("CloseDansionWindow"));
		Assert.False(Play.Shows("YesButton"));
		Assert.False(Play.Shows("DansionChange"));
		Pick("7th floor");
		Depart("Dansion");
		Assert.Equal(6, GlobalParam.MissionID);
		Assert.Equal(0, GlobalParam.totalDistance);
		Assert.False(GlobalParam.DansionSpecialFlg);
		Assert.False(PlayerPrefs.HasKey("StartParty"));

		// Five -1 entries count as no party: confirming stays on Main with the alert, and
		// CloseWindow leaves WindowOpenCount at 0.
		PlayerPrefs.SetString("MissionMember", "-1,-1,-1,-1,-1");
		Play.Restart();
		Open();
		Pick("Entrance");
		Play.Tap("YesButton");
		Play.Wait(1f);
		Assert.Equal("Main", Play.Scene);
		Assert.Contains("You have not chosen your party members.", Play.Screen);
		Play.Tap("CloseWindow");
		Assert.DoesNotContain("You have not chosen your party members.", Play.Screen);
		Assert.Equal(0, GlobalParam.WindowOpenCount);
		Play.NoErrors();
	}

	/// <summary>
	/// DansionChange writes PlaimaryDansion and each opening reads it, so the special list survives
	/// a close and reopen. The special title (index 1) moves to the origin and the normal one moves
	/// up 400.
	/// </summary>
	[Fact]
	public void SpecialListIsRememberedDepartsWithThePartySnapshotWhichHomeRestores()
	{
		Play.Home();
		PlayerPrefs.SetInt("CheckSPEventID", 1);
		PlayerPrefs.SetInt("ClearSPDansion", 8);
		Open();
		Play.Tap("DansionChange");
		Play.Wait(1f);
		Assert.Equal(1, PlayerPrefs.GetInt("PlaimaryDansion"));
		Assert.Equal("300m deep, 200m deep, 100m deep, Entrance", Plates(true));
		Assert.Equal("400m deep, 500m deep, 600m deep, 700m deep, 800m deep, 900m deep, 1000m deep, The Abyss", Plates(false));
		Assert.Equal(Vector3.zero, Scenes.town.home.dansionTitle[1].transform.localPosition);
		Assert.Equal(new Vector3(0, 400, 0), Scenes.town.home.dansionTitle[0].transform.localPosition);
		Play.Tap("CloseDansionWindow");
		Open();
		Assert.Equal("300m deep, 200m deep, 100m deep, Entrance", Plates(true));
		Play.Tap("DansionChange");
		Assert.Equal(0, PlayerPrefs.GetInt("PlaimaryDansion"));
		Assert.Equal("Entrance", Plates(true));
		Play.Tap("DansionChange");
		// 300m deep departs as SpecialDansionID 9 at totalDistance 300 and snapshots the party as
		// StartParty plus StartTeamPositon0 to 4, with -1 marking empty slots.
		Pick("300m deep");
		Assert.Contains("Do you want to start exploring from [fff700]300m[-] deep?", Play.Screen);
		Depart("SPDansion");
		Assert.Equal(9, GlobalParam.SpecialDansionID);
		Assert.Equal(300, GlobalParam.totalDistance);
		Assert.True(GlobalParam.DansionSpecialFlg);
		Assert.Equal("0,1,2,-1,-1", PlayerPrefs.GetString("StartParty"));
		Assert.Equal(new[] { 0, 1, 0, -1, -1 }, Enumerable.Range(0, 5).Select(i => PlayerPrefs.GetInt("StartTeamPositon" + i)));

		// The run changed the party; home puts back the one that set out.
		PlayerPrefs.SetString("MissionMember", "2,-1,-1,-1,-1");
		PlayerPrefs.SetInt("TeamPositon1", -1);
		PlayerPrefs.SetInt("UnitPos1", 0);
		Play.Restart();
		Assert.Equal("Main", Play.Scene);
		Assert.Equal("0,1,2,-1,-1", PlayerPrefs.GetString("MissionMember"));
		Assert.Equal(1, PlayerPrefs.GetInt("TeamPositon1"));
		Assert.Equal(1, PlayerPrefs.GetInt("UnitPos1"));
		Assert.False(PlayerPrefs.HasKey("StartParty"));
		Assert.False(PlayerPrefs.HasKey("StartTeamPositon1"));
		Assert.False(GlobalParam.DansionSpecialFlg);
		Assert.Equal(0, GlobalParam.SpecialDansionID);
		// The flag comes back on opening because PlaimaryDansion is still 1 from the second
		// DansionChange tap.
		Open();
		Assert.Contains("Entrance", Plates(true));
		Assert.True(GlobalParam.DansionSpecialFlg);
		Play.NoErrors();
	}

	[Fact]
	public void ClosingTheWindowReturnsToTheHomeLine()
	{
		Play.Home();
		PlayerPrefs.SetInt("CheckSPEventID", 1);
		PlayerPrefs.SetInt("PlaimaryDansion", 1);
		Open();
		Assert.False(Play.Shows("OpenDansionWindow"));
		Play.Tap("CloseDansionWindow");
		Play.Wait(3f);
		Assert.False(Scenes.town.home.dansionWindow.activeSelf);
		Assert.True(Play.Shows("OpenDansionWindow"));
		Assert.False(GlobalParam.DansionSpecialFlg);
		Assert.Matches("(Bolton|Amelia|Leon):\n", Scenes.town.text.visibleText);
		Play.NoErrors();
	}

	/// <summary>
	/// With nothing cleared one plate is offered and 21 are greyed, 22 in all; ClearDansion 76
	/// later offers all 22.
	/// </summary>
	[Fact]
	public void NormalListShowsReachedFloorsSelectableAndLaterOnesGreyed()
	{
		Play.Home();
		Open();
		Assert.Equal("Entrance", Plates(true));
		Assert.Equal(21, Plates(false).Split(", ").Length);
		Play.Tap("CloseDansionWindow");

		// A row that is not a starting point lists the starting points below it.
		PlayerPrefs.SetInt("ClearDansion", 4);
		Open();
		Assert.Equal("4th floor, Entrance", Plates(true));
		Assert.StartsWith("7th floor,", Plates(false));
		Play.Tap("CloseDansionWindow");

		// While a story event waits, the floor just reached is not offered.
		PlayerPrefs.SetInt("ClearDansion", 5);
		// NextEventID 1 holds the offer at the 4th floor despite ClearDansion 5, and the greyed
		// list still begins at the 10th floor.
		PlayerPrefs.SetInt("NextEventID", 1);
		Open();
		Assert.Equal("4th floor, Entrance", Plates(true));
		Assert.StartsWith("10th floor,", Plates(false));
		Play.Tap("CloseDansionWindow");

		PlayerPrefs.SetInt("NextEventID", 0);
		PlayerPrefs.SetInt("ClearDansion", 76);
		Open();
		Assert.StartsWith("The top floor, 72th floor", Plates(true));
		Assert.Equal(22, Plates(true).Split(", ").Length);
		Assert.Equal("", Plates(false));
		Pick("The top floor");
		Depart("Dansion");
		Assert.Equal(76, GlobalParam.MissionID);
		Play.NoErrors();
	}

	/// <summary>
	/// Without CheckSPEventID the special list offers nothing. With it at 2, ClearSPDansion 32 and
	/// BloodPortalID 39 offer all twelve depths plus the portal, and the Abyss departs as
	/// SpecialDansionID 33 at totalDistance 1100.
	/// </summary>
	[Fact]
	public void SpecialListOffersTheAbyssAndPortalOnceReachedAndNothingBeforeTheStory()
	{
		Play.Home();
		PlayerPrefs.SetInt("PlaimaryDansion", 1);
		Open();
		Assert.Equal("", Plates(true));
		Assert.StartsWith("Entrance, 100m deep", Plates(false));
		Assert.EndsWith("1000m deep, The Abyss", Plates(false));
		Play.Tap("CloseDansionWindow");

		PlayerPrefs.SetInt("CheckSPEventID", 2);
		PlayerPrefs.SetInt("ClearSPDansion", 32);
		PlayerPrefs.SetInt("BloodPortalID", 39);
		Play.Tap("OpenDansionWindow");
		Assert.Equal("The Abyss, 1000m deep, 900m deep, 800m deep, 700m deep, 600m deep, 500m deep, 400m deep, 300m deep, 200m deep, 100m deep, Entrance, Blood Portal", Plates(true));
		Assert.Equal("", Plates(false));
		Pick("The Abyss");
		Assert.Contains("Do you want to begin searching the Abyss?", Play.Screen);
		Depart("SPDansion");
		Assert.Equal(33, GlobalParam.SpecialDansionID);
		Assert.Equal(1100, GlobalParam.totalDistance);
		Play.NoErrors();
	}

	/// <summary>
	/// BloodPortalID 36 prices the portal at 3 Healing Blood from 1200m. With BloodHaveMaxNum 2 the
	/// yes is refused on Main; with 3 it departs as SpecialDansionID 36 at 1200.
	/// </summary>
	[Fact]
	public void BloodPortalNeedsItsCostInBloodAndOnlyForASpecialStart()
	{
		Play.Home();
		PlayerPrefs.SetInt("CheckSPEventID", 1);
		PlayerPrefs.SetInt("ClearSPDansion", 8);
		PlayerPrefs.SetInt("BloodPortalID", 36);
		PlayerPrefs.SetInt("BloodHaveMaxNum", 2);
		PlayerPrefs.SetInt("PlaimaryDansion", 1);
		Open();
		Pick("Blood Portal");
		Assert.Contains("consume [fff700]3 Healing Blood[-] and begin your exploration from the 1200m point?", Play.Screen);
		Play.Tap("YesButton");
		Play.Wait(1f);
		Assert.Equal("Main", Play.Scene);
		Assert.Contains("You don't have enough the healing of blood.", Play.Screen);
		Play.Tap("CloseDansionWindow");
		Assert.True(Scenes.town.home.dansionWindow.activeSelf);
		Play.Tap("CloseWindow");

		// A portal asked about and declined costs nothing on the normal list.
		Pick("Blood Portal");
		Play.Tap("NoButton");
		// This tap sets PlaimaryDansion to 0, so after the restart another tap is needed to reach
		// the portal again.
		Play.Tap("DansionChange");
		Pick("Entrance");
		Depart("Dansion");
		Assert.Equal(0, GlobalParam.MissionID);

		PlayerPrefs.SetInt("BloodHaveMaxNum", 3);
		Play.Restart();
		Open();
		Play.Tap("DansionChange");
		Pick("Blood Portal");
		Depart("SPDansion");
		Assert.Equal(36, GlobalParam.SpecialDansionID);
		Assert.Equal(1200, GlobalParam.totalDistance);
		Play.NoErrors();
	}
}
