// The Main scene's party part: the bar's team and unit buttons, the team window, the unit list, the unit
// detail window, the item window in equip mode and the before/after comparison window, with their plates.
using UnityEngine;
using static Build;

public static partial class Scenes
{
	// The windows other parts reach: the unit list (training), the detail window and the item window
	// (the shop uses the same item window in its own modes).
	public static UnitWindowController unitWindow;
	public static UnitDetealWindow unitDetealWindow;
	public static ItemWindowControoler itemWindow;

	static partial void AddParty(Town t)
	{
		HomeController home = t.home;

		// The bar: its buttons sit in one group that the team and unit windows hide while they are open.
		BarController bar = Add<BarController>(home.BarPanel);
		bar.HomeButtons = Obj("HomeButtons", home.BarPanel);
		home.BarPanel.transform.Find("CloseBarPanel").SetParent(bar.HomeButtons.transform, false);
		Button("TeamWindowOpen", bar.HomeButtons, bar);
		Button("OpenUnitWindow", bar.HomeButtons, bar);
		bar.homeControoler = home;
		bar.statsuBar = gold.gameObject;
		bar.text = t.text;

		UnitWindowController uw = unitWindow = UnitList(t.root, bar, setting, home.jugeButton);
		WindowPlateShow ws = uw.windowPlateShow;
		GameObject unitBack = uw.transform.Find("CloseWindow").gameObject;
		uw.homeControoler = home;

		TeamWindow tw = Team(home.teamWindow, bar, uw, ws, arrat);
		setting.teamWindow = tw;

		// The detail window: portrait, stats, job, skill and the three equipment slots.
		GameObject detail = Obj("UnitDetealWindow", t.root, false);
		UnitDetealWindow dw = unitDetealWindow = Add<UnitDetealWindow>(detail);
		dw.tween = Scale(detail, 0.2f);
		dw.charaAtlas = t.charaAtlas;
		dw.charaSprite = Sprite("CharaSprite", detail);
		dw.nameText = Label("NameText", detail);
		dw.jobLabel = Label("JobLabel", detail);
		dw.LevelText = PartyStat(detail, "LevelText", "レベル", "Lv");
		dw.atText = PartyStat(detail, "AtText", "攻撃力", "ATK");
		dw.IntText = PartyStat(detail, "IntText", "防御力", "DEF");
		dw.HPText = PartyStat(detail, "HPText", "HP", "HP");
		dw.SrachText = PartyStat(detail, "SrachText", "技術", "TEC");
		dw.SkillText = Label("SkillText", detail);
		dw.SkillDetealText = Label("SkillDetealText", detail);
		dw.ItemLabel = new UILabel[3];
		dw.quiteButton = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			dw.ItemLabel[i] = Label("ItemLabel" + i, detail);
			dw.quiteButton[i] = Button("CoiceQuiteItem" + i, detail, dw).gameObject;
		}
		Button("CloseWindow", detail, dw);
		dw.unitWndowControoler = uw;
		dw.setting = setting;
		dw.backButton = unitBack;
		dw.backCollider = uw.backCollider;
		dw.teamWindowBackButton = tw.backButton;
		ws.detealWindow = tw.detealWindow = detail;

		// The item window in equip mode, over the detail window.
		ItemWindowControoler iw = itemWindow = ItemWindow("ItemWindow", t.root, null, dw);
		GameObject items = iw.gameObject;
		// Equip mode sets only the first three tabs and leaves the fourth as it finds it: it starts not
		// tappable, as no equipment slot takes an item of that tab.
		iw.tab[3].enabled = false;
		iw.unitDetealWindow = detail;
		dw.itemWindow = items;

		// The comparison window: each stat before and after, then yes or no.
		GameObject check = Obj("QuiteCheckWindow", t.root, false);
		QuiteCheckWindowControoler qc = Add<QuiteCheckWindowControoler>(check);
		string[] statJp = { "攻撃力", "防御力", "HP", "技術" }, statEn = { "ATK", "DEF", "HP", "TEC" };
		qc.text = new UILabel[8];
		for (int i = 0; i < 4; i++)
		{
			GameObject row = Obj(statEn[i] + "Row", check);
			English(Label("Caption", row, statJp[i]), statEn[i]);
			qc.text[i * 2] = Label("Before", row);
			qc.text[i * 2 + 1] = Label("After", row);
		}
		qc.color = new[] { Color.white, Color.red, Color.gray };
		qc.soundContorooler = t.sound;
		qc.unitDetealWindow = dw;
		Button("YesButton", check, qc);
		Button("NoButton", check, qc);
		dw.ItemChoiceWindow = check;
	}

	// A caption and the label that shows the value after it.
	static UILabel PartyStat(GameObject parent, string name, string jp, string en)
	{
		English(Label(name + "Caption", parent, jp), en);
		return Label(name, parent);
	}

	// One unit's row: face, name, job, stats, select/remove, info, the member mark and the row buttons.
	static GameObject PartyUnitPlate()
	{
		GameObject go = Prefab("UnitPlate");
		UnitPlate up = Add<UnitPlate>(go);
		up.charaSprite = Sprite("CharaSprite", go);
		up.nameText = Label("NameText", go);
		up.jobLabel = Label("JobLabel", go);
		up.LevelText = PartyStat(go, "LevelText", "Lv", "Lv");
		up.atText = PartyStat(go, "AtText", "攻", "ATK");
		up.IntText = PartyStat(go, "IntText", "防", "DEF");
		up.HPText = PartyStat(go, "HPText", "HP", "HP");
		up.SrachText = PartyStat(go, "SrachText", "技", "TEC");
		UIButton decide = Button("DesideButton", go, up);
		up.button = decide.gameObject;
		up.buttonText = Add<UILabel>(decide.gameObject);
		up.infoButton = Button("OpenDetealWindow", go, up).gameObject;
		up.menberMark = English(Label("MenberMark", go, "出撃中", false), "In party").gameObject;
		// [0] shows while in the back row (move to the front), [1] while in the front row.
		up.PositionButton = new GameObject[2];
		for (int i = 0; i < 2; i++) up.PositionButton[i] = Button("PosChangeButton", go, up, null, false).gameObject;
		English(Label("Caption", up.PositionButton[0], "前列へ"), "To front");
		English(Label("Caption", up.PositionButton[1], "後列へ"), "To back");
		up.deadColor = Colors(2);
		Add<PlateName>(go).label = up.nameText;
		return go;
	}

	// The "add a member" plate under the party's plates.
	static GameObject PartyChoicePlate()
	{
		GameObject go = Prefab("UnitChoicePlate");
		UnitChoicePlate cp = Add<UnitChoicePlate>(go);
		cp.text = Add<UILabel>(go);
		Button("ButtonOn", go, cp);
		return go;
	}

	// An item row: icon and frame, rarity, name, effect text, the count, the action button and the
	// protection button (its label is looked up while it is shown; the shop's plates hide it).
	static GameObject PartyItemPlate(string name, string action)
	{
		GameObject go = Obj(name);
		ItemPlate ip = Add<ItemPlate>(go);
		ip.itemIconFlame = Sprite("ItemIconFlame", go);
		ip.itemIcon = Sprite("ItemIcon", go);
		ip.raretyLabel = Label("RaretyLabel", go);
		ip.itemNameLabel = Label("ItemNameLabel", go);
		ip.itemTextLabel = Label("ItemTextLabel", go);
		ip.HaveNum = Label("HaveNum", go, "", false);
		ip.newMark = Label("NewMark", go, "NEW", false).gameObject;
		UIButton b = Button(action, go, ip);
		ip.buttonObj = b.gameObject;
		ip.buttonLabel = Label("ButtonLabel", b.gameObject);
		UIButton protect = Button("ProtectionButton", go, ip);
		ip.protectionButton = protect.gameObject;
		ip.protectionText = Label("ProtectionText", protect.gameObject);
		ip.rarertyColor = Colors(10);
		ip.textColor = Colors(2);
		ip.noSaleColor = ip.noProtectColor = ip.ProtectionTextColor = Color.gray;
		ip.ProtectColor = ip.noProtectionTextColor = Color.white;
		return go;
	}

	// An item window: four tabs, sort, sell-all and close buttons, the plate grid and the plate prefab.
	public static ItemWindowControoler ItemWindow(string name, GameObject parent, MonoBehaviour sellTarget, MonoBehaviour closeTarget)
	{
		GameObject items = Obj(name, parent, false);
		ItemWindowControoler iw = Add<ItemWindowControoler>(items);
		string[] tabJp = { "武器", "防具", "薬品", "その他" }, tabEn = { "Weapons", "Armor", "Goods", "Others" };
		iw.tab = new UIButton[4];
		iw.tabText = new UILabel[4];
		for (int i = 0; i < 4; i++)
		{
			iw.tab[i] = Button("ChangeTab" + i, items, iw);
			iw.tabText[i] = English(Add<UILabel>(iw.tab[i].gameObject), tabEn[i]);
			iw.tabText[i].text = tabJp[i];
		}
		iw.color = Colors(4);
		UIButton sort = Button("SortButton", items, iw);
		iw.sortButton = sort.gameObject;
		iw.sortText = Add<UILabel>(sort.gameObject);
		iw.allSellButton = Button("AllSellButton", items, sellTarget, null, false).gameObject;
		Button("CloseItemWindow", items, closeTarget);
		iw.backCollider = Obj("ItemBackCollider", items);
		iw.gridObj = Obj("ItemGrid", items);
		Add<UIGrid>(iw.gridObj).enabled = false;
		iw.startPlate = PartyItemPlate("StartItemPlate", "OutButton");
		iw.startPlate.transform.SetParent(iw.gridObj.transform, false);
		iw.startPlate.transform.localPosition = new Vector3(0f, 1f, 0f);
		iw.startPlate.SetActive(false);
		iw.margin = 0.2f;
		iw.generatePlate = PartyItemPlate("ItemPlate", "ChoiceButton");
		Add<PlateName>(iw.generatePlate).label = iw.generatePlate.GetComponent<ItemPlate>().itemNameLabel;
		Engine.MakePrefab(iw.generatePlate);
		return iw;
	}

	// The team window on an object: the party's plates, the add-a-member plate and the back button,
	// which the unit list shows again when it finds it hidden.
	public static TeamWindow Team(GameObject go, BarController bar, UnitWindowController uw, WindowPlateShow ws, ArratWindow alert)
	{
		TeamWindow tw = Add<TeamWindow>(go);
		bar.teamWindow = uw.teamWindow = go;
		tw.backButton = uw.backButton = Button("CloseTeamWindow", go, bar).gameObject;
		tw.TeamPlate = Obj("TeamPlate", go);
		tw.startPlate = Obj("TeamStartPlate", go);
		tw.startPlate.transform.localPosition = new Vector3(0.5f, 1f, 0f);
		tw.margin = 0.2f;
		tw.generatePlate = ws.generatePlate;
		tw.unitChoicePlate = PartyChoicePlate();
		tw.unitWindow = uw.gameObject;
		tw.unitWindowController = uw;
		tw.arratWindow = alert.gameObject;
		tw.arrartLabel = alert.text;
		return tw;
	}

	// The unit list on the bar: sort tabs, a grid of plates, its back button and the outside-tap collider.
	public static UnitWindowController UnitList(GameObject parent, BarController bar, SettingManerger hub, GameObject jugeButton)
	{
		GameObject unitObj = Obj("UnitWindow", parent, false);
		UnitWindowController uw = Add<UnitWindowController>(unitObj);
		WindowPlateShow ws = Add<WindowPlateShow>(unitObj);
		string[] tabJp = { "HP", "攻撃力", "防御力", "技術", "現HP" }, tabEn = { "HP", "ATK", "DEF", "TEC", "Now HP" };
		uw.tabSprite = new UIButton[5];
		uw.tabLabel = new UILabel[5];
		for (int i = 0; i < 5; i++)
		{
			uw.tabSprite[i] = Button("TabButton" + i, unitObj, uw);
			uw.tabLabel[i] = English(Add<UILabel>(uw.tabSprite[i].gameObject), tabEn[i]);
			uw.tabLabel[i].text = tabJp[i];
		}
		uw.tabColor = Colors(4);
		Button("CloseWindow", unitObj, uw);
		uw.backCollider = Button("BackCollider", unitObj, uw, "CloseWindow").gameObject;
		Add<BoxCollider>(uw.backCollider);
		uw.Grid = ws.gridObj = Obj("UnitGrid", unitObj);
		Add<UIGrid>(ws.gridObj).enabled = false;
		ws.startPlate = Obj("UnitStartPlate", unitObj);
		ws.startPlate.transform.localPosition = new Vector3(0f, 1f, 0f);
		ws.margin = 0.2f;
		ws.unitWindowControoler = uw;
		ws.generatePlate = PartyUnitPlate();
		uw.windowPlateShow = ws;
		uw.setting = hub;
		uw.HomeButtons = bar.HomeButtons;
		uw.jugeButton = jugeButton;
		bar.unitWindow = unitObj;
		bar.unitWndowControoler = uw;
		return uw;
	}
}
