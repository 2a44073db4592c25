// The Main scene's shop: the shopkeeper's line, the buy and sell buttons, and the shop's item window in
// its two modes (buy list, sell list with sort and sell all through the shared yes/no buttons).
using UnityEngine;
using static Build;

public static partial class Scenes
{
	public static ShopControoler shop;
	public static ItemWindowControoler shopItemWindow;

	static partial void AddShop(Town t)
	{
		GameObject panel = t.home.shopPanel;
		ShopControoler sc = shop = Add<ShopControoler>(panel);
		sc.text = TypedLabel("ShopText", panel, null, null);
		sc.soundControoler = t.sound;
		sc.jugeButton = t.home.jugeButton;
		sc.shopMemuButton = t.home.shopMenuButton;
		Button("OpenBuyItemWindow", sc.shopMemuButton, sc);
		Button("OpenSellItemWindow", sc.shopMemuButton, sc);
		setting.shopControoler = sc;
		juge.shopControoler = sc;

		// The shop's own item window, laid out as the party's: its plates reach the shop through the
		// detail window's hub, and its close, sort and sell-all buttons are the shop's.
		GameObject items = Obj("ShopItemWindow", panel, false);
		ItemWindowControoler iw = shopItemWindow = Add<ItemWindowControoler>(items);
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
		iw.allSellButton = Button("AllSellButton", items, sc, null, false).gameObject;
		Button("CloseItemWindow", items, sc);
		iw.backCollider = Obj("ItemBackCollider", items);
		iw.gridObj = Obj("ItemGrid", items);
		Add<UIGrid>(iw.gridObj).enabled = false;
		iw.startPlate = PartyItemPlate("StartItemPlate", "OutButton");
		iw.startPlate.transform.SetParent(iw.gridObj.transform, false);
		iw.startPlate.transform.localPosition = new Vector3(0f, 1f, 0f);
		iw.startPlate.SetActive(false);
		iw.margin = 0.2f;
		iw.generatePlate = PartyItemPlate("ItemPlate", "ChoiceButton");
		Engine.MakePrefab(iw.generatePlate);
		iw.unitDetealWindow = unitDetealWindow.gameObject;
		sc.itemWindow = items;
		sc.itemWindowControoler = iw;
	}
}
