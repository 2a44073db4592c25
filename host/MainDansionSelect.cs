// The Main scene's dungeon select: the floor list window (normal and special lists), its plate prefab
// and grid, the two list-switch buttons and titles, the fade before departure, the yes/no event 6 and
// the alert window for a missing party or too little healing blood.
using UnityEngine;
using static Build;

public static partial class Scenes
{
	public static DansionSelectController dansionSelect;

	static partial void AddDansionSelect(Town t)
	{
		HomeController home = t.home;
		GameObject window = home.dansionWindow;
		DansionSelectController ds = dansionSelect = Add<DansionSelectController>(window);
		ds.text = t.text;
		ds.JugeButton = home.jugeButton;
		ds.backButton = window.transform.Find("CloseDansionWindow").gameObject;
		ds.dansionArrartWindow = arrat.gameObject;
		juge.dansinSelectControoler = ds;

		// The two list titles, slid in and out by their tweens.
		ds.dansionTitle = home.dansionTitle;
		English(home.dansionTitle[0].GetComponent<UILabel>(), "Dungeon").text = "ダンジョン";
		English(home.dansionTitle[1].GetComponent<UILabel>(), "Special dungeon").text = "特別ダンジョン";

		// [0] switches to the special list, [1] back to the normal one; the list shows the one it needs.
		ds.ChangeButtons = new GameObject[2];
		for (int i = 0; i < 2; i++) ds.ChangeButtons[i] = Button("DansionChange", window, ds, null, false).gameObject;

		ds.startPlate = Obj("StartPlate", window);
		ds.margin = 80f;
		UIGrid grid = Obj<UIGrid>("DansionGrid", window);
		grid.arrangement = UIGrid.Arrangement.Vertical;
		grid.cellHeight = ds.margin;
		grid.enabled = false;
		ds.gridObj = grid.gameObject;

		// One floor plate: a button that picks its floor, its sprite and its label.
		GameObject plate = Prefab("DansionPlate");
		DansionPlate dp = Add<DansionPlate>(plate);
		Add<UISprite>(plate);
		Wire(Add<UIButton>(plate), dp, "ShowArrart");
		dp.textLabel = Label("PlateText", plate);
		dp.enableColor = dp.enableTextColor = Color.gray;
		dp.SPColor = new Color(0.8f, 0.3f, 0.3f);
		dp.enableSPColor = new Color(0.4f, 0.2f, 0.2f);
		Add<PlateName>(plate).label = dp.textLabel;
		ds.generatePlate = plate;

		// The black screen that clears on arrival and darkens again before a departure.
		ds.blackEff = Sprite("BlackEff", t.root).gameObject;
		Fade(ds.blackEff, 1f, 0f, 0.5f, null, null, true);
	}

	// The host's name for a list's plate: the text it shows, so that `tap 4th floor` picks that floor and
	// `tap Leon/DesideButton` that unit's button (`look` lists a plate's buttons under its name).
	public sealed class PlateName : MonoBehaviour
	{
		public UILabel label;
		void LateUpdate() { gameObject.name = label.text; }
	}
}
