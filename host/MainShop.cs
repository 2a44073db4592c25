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
		ItemWindowControoler iw = shopItemWindow = ItemWindow("ShopItemWindow", panel, sc, sc);
		GameObject items = iw.gameObject;
		iw.unitDetealWindow = unitDetealWindow.gameObject;
		sc.itemWindow = items;
		sc.itemWindowControoler = iw;
	}
}
