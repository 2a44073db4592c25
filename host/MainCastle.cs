// The Main scene's castle and temple: the castle (medals, blood upgrades, medal reset, ranking with its
// leaderboard sign-in, the item collection and its detail) and the temple (luck blessings).
using UnityEngine;
using static Build;

public static partial class Scenes
{
	public static CassleControoler castle;
	public static ItemColectionWindowControoler collection;
	public static LeaderBoardController leaderBoard;
	public static TempleControoler temple;

	static partial void AddCastle(Town t)
	{
		GameObject panel = t.home.CasselePanel;
		CassleControoler cc = castle = Add<CassleControoler>(panel);
		cc.text = TypedLabel("CassleText", panel, cc, "TextFinish");
		cc.pointer = Obj("Pointer", panel, false);
		cc.showBloodScript = gold;
		cc.soundControoler = t.sound;
		cc.charaObj = t.home.characterSprite[2].gameObject;
		cc.statePlate = gold.gameObject;
		cc.jugeButton = t.home.jugeButton;
		cc.flashEff = Sprite("FlashEff", panel, false).gameObject;
		Fade(cc.flashEff, 1f, 0f, 0.5f);
		juge.caselControoler = cc;

		// The menu shows once the castle's first line is up; the reset button only when ShowText allows it.
		cc.menueButton = t.home.cassleMenuButton;
		cc.menueButton.SetActive(false);
		foreach (string open in new[] { "OpenColectionWindow", "MoreBloodButton", "BloodRecoverUpButton", "OpenRankingWindow" })
			Button(open, cc.menueButton, cc);
		cc.medalResetButton = Button("MedalResetButton", cc.menueButton, cc, null, false).gameObject;

		// The ranking: the medal total, and the platform's leaderboard signed in at the scene's start.
		cc.rankingWindow = Obj("RankingWindow", panel, false);
		English(Label("RankingTitle", cc.rankingWindow, "勲章ランキング"), "Medal ranking");
		cc.rankingMedalLabel = Label("RankingMedalLabel", cc.rankingWindow);
		Button("CloseRankingWindow", cc.rankingWindow, cc);
		cc.leaderBoradControoler = leaderBoard = Obj<LeaderBoardController>("LeaderBoardController", t.root);

		cc.itemCollectionControoler = collection = Collection(panel, cc);
	}

	// The item collection: four tabs, a page of plates laid out from the start plate, paging and the
	// detail of an owned item.
	static ItemColectionWindowControoler Collection(GameObject panel, CassleControoler cc)
	{
		ItemColectionWindowControoler ic = Obj<ItemColectionWindowControoler>("ItemColectionWindow", panel, false);
		GameObject w = ic.gameObject;
		Button("CloseColectionWindow", w, cc);
		ic.tab = new UIButton[4];
		ic.tabText = new UILabel[4];
		string[] jp = { "武器", "防具", "道具", "その他" }, en = { "Weapons", "Armor", "Items", "Others" };
		for (int i = 0; i < 4; i++)
		{
			ic.tab[i] = Button("ChangeTab" + i, w, ic);
			Add<UISprite>(ic.tab[i].gameObject);
			ic.tabText[i] = English(Label("TabText" + i, ic.tab[i].gameObject, jp[i]), en[i]);
		}
		ic.color = Colors(4);
		ic.haveItemNumLavel = Label("HaveItemNumLabel", w);
		ic.pageText = Label("PageText", w);
		ic.backButton = Button("BackPage", w, ic).gameObject;
		ic.nextButton = Button("NextPage", w, ic).gameObject;
		ic.gridObj = Obj("Grid", w);
		UIGrid grid = Add<UIGrid>(ic.gridObj);
		grid.maxPerLine = 3;
		grid.enabled = false;
		ic.startPlate = Obj("StartItemPlate", ic.gridObj);
		ic.margin = 60f;
		ic.horaizonMargin = 200f;

		// One entry: its label is the item's name and a tap opens the item's detail.
		GameObject plate = Prefab("ItemDetealWindow");
		Add<UILabel>(plate);
		ColectionItemPlate cp = Add<ColectionItemPlate>(plate);
		Wire(Add<UIButton>(plate), cp, "ItemDetealWindow");
		ic.generatePlate = plate;

		// The detail, drawn by the item plate in its information mode; its close returns to the list.
		GameObject d = ic.itemDetealWindow = Obj("ItemDetealPanel", w, false);
		ItemPlate ip = Add<ItemPlate>(d);
		ip.itemNameLabel = Label("ItemNameLabel", d);
		ip.itemTextLabel = Label("ItemTextLabel", d);
		ip.raretyLabel = Label("RaretyLabel", d);
		ip.rarertyColor = Colors(10);
		ip.itemIconFlame = Sprite("ItemIconFlame", d);
		ip.itemIcon = Sprite("ItemIcon", d);
		ItemDetealWindow dw = Add<ItemDetealWindow>(d);
		dw.itemNameLabel = ip.itemNameLabel;
		dw.itemTextLabel = ip.itemTextLabel;
		Button("ItemDetealWindowClose", d, ic);
		return ic;
	}

	static partial void AddTemple(Town t)
	{
		GameObject panel = t.home.TemplePanel;
		TempleControoler tc = temple = Add<TempleControoler>(panel);
		tc.text = TypedLabel("TempleText", panel, tc, "TextFinish");
		tc.pointer = Obj("Pointer", panel, false);
		tc.JugeButton = t.home.jugeButton;
		tc.soundControoler = t.sound;
		tc.flashEff = Sprite("FlashEff", panel, false).gameObject;
		Fade(tc.flashEff, 1f, 0f, 0.5f);
		tc.menuButton = t.home.templeMenuButton;
		Button("TorejyarAppearUpButton", tc.menuButton, tc);
		Button("NiceItemUpButton", tc.menuButton, tc);
		juge.templeControoler = tc;
	}
}
