// The SPDansion scene (the special dungeon): the normal dungeon's parts (BuildDansionParts), plus the
// floors' holy light and blood portal, the camp menu at each floor's end with its team, go-on, return
// and blood-portal buttons, the team window and unit list for editing the party in the dungeon (the
// plates and the detail window of the party part) and the alert window, wired as CampMenuControoler,
// BarController, TeamWindow and UnitWindowController expect.
using UnityEngine;
using static Build;

public static partial class Scenes
{
	public static DansionParts spDansion;
	public static TeamWindow spTeam;
	public static UnitWindowController spUnitWindow;

	static partial void BuildSPDansion()
	{
		DansionParts d = spDansion = BuildDansionParts();
		GameObject panel = d.viewer.gameUIPanel;

		// The floors show the holy light and, where it was placed, the blood portal.
		foreach (GameObject floor in d.viewer.floorObj)
		{
			FloorControoler fc = floor.GetComponent<FloorControoler>();
			fc.holyEffectFlg = fc.bloodPortalFlg = true;
		}

		// The alert that tells of a placed portal or a full row.
		ArratWindow alert = Obj<ArratWindow>("ArratWindow", panel, false);
		alert.text = Label("ArratText", alert.gameObject);
		Button("CloseWindow", alert.gameObject, alert);

		// The camp menu: go on and return (built with the dungeon), the team and, at a blood altar,
		// placing the blood portal. The bar hides the menu and the speed and auto buttons while the
		// team window is open.
		CampMenuControoler camp = d.campMenu;
		camp.arratWindow = alert;
		camp.bloodPortalButton = Button("BloodPortalButton", camp.gameObject, camp, null, false).gameObject;
		BarController bar = Obj<BarController>("BarController", panel);
		Button("TeamWindowOpen", camp.gameObject, bar);
		bar.HomeButtons = camp.gameObject;
		bar.dansionUIButton = Obj("DansionUIButton", panel);
		d.battle.skipButton.transform.SetParent(bar.dansionUIButton.transform, false);
		d.battle.autoButtonLabel.transform.SetParent(bar.dansionUIButton.transform, false);

		// The unit list, sorted by the HP each unit carries.
		UnitWindowController uw = spUnitWindow = UnitList(panel, bar, d.setting, d.juge.gameObject);
		WindowPlateShow ws = uw.windowPlateShow;
		GameObject unitBack = uw.transform.Find("CloseWindow").gameObject;

		TeamWindow tw = spTeam = Team(Obj("TeamWindow", panel, false), bar, uw, ws, alert);
		d.setting.teamWindow = tw;
		tw.battleControoler = d.battle;

		// The dungeon's unit details also serve the team's plates, and close back to the list.
		UnitDetealWindow dw = d.detail;
		dw.unitWndowControoler = uw;
		dw.setting = d.setting;
		dw.tween = Scale(dw.gameObject, 0.2f);
		dw.backButton = unitBack;
		dw.backCollider = uw.backCollider;
		dw.teamWindowBackButton = tw.backButton;
		Button("CloseWindow", dw.gameObject, dw);
		ws.detealWindow = tw.detealWindow = dw.gameObject;
	}
}
