// The Main scene (the town): the home screen and its facility panels, wired as HomeController expects.
// Each facility's own parts are added by the builder methods of the parts that bring them in.
using UnityEngine;
using static Build;

public static partial class Scenes
{
	// What the Main scene holds, for the parts built onto it and for tests.
	public sealed class Town
	{
		public GameObject root, homePanel, homeMenuButton;
		public HomeController home;
		public UILabel text;
		public UIAtlas charaAtlas;
		public SoundController sound;
	}
	public static Town town;

	/// <summary>
	/// Fills one shared Town and wires its objects into the HomeController, then hands that Town to
	/// each part builder in a fixed order.
	/// </summary>
	static void BuildMain()
	{
		// The static and the local name one instance, so builders that read Scenes.town see the
		// same object being filled here.
		Town t = town = new Town();
		t.root = Obj("UI Root");
		HomeController home = t.home = Obj<HomeController>("HomeController", t.root);
		t.sound = Sound(t.root);
		home.charaAtlas = t.charaAtlas = CharaAtlas();
		home.homePanel = t.homePanel = Obj("HomePanel", t.root);
		home.charaSprite = Sprite("CharaSprite", t.homePanel, false);
		Move(home.charaSprite.gameObject, Vector3.zero, Vector3.zero, 0.5f);
		home.homeMenuButton = t.homeMenuButton = Obj("HomeMenuButton", t.homePanel);
		// Each string becomes a button under HomeMenuButton that reports to home; the names are
		// used exactly as written.
		foreach (string open in new[] { "OpenBarWindow", "OpenDansionWindow", "OpenTraningWindow", "OpenShopWindow",
			"OpenCasseleWindow", "OpenTempleWindow", "OpenTyutoealWindow", "OpenOptionWindow" })
			Button(open, t.homeMenuButton, home);
		home.text = t.text = TypedLabel("HomeText", t.root, null, null);

		home.BarPanel = Panel("BarPanel", t, "CloseBarPanel");
		home.dansionWindow = Panel("DansionWindow", t, "CloseDansionWindow");
		// The array length and the loop bound are both 2 and must change together.
		home.dansionTitle = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			home.dansionTitle[i] = Label("DansionTitle" + i, home.dansionWindow).gameObject;
			Move(home.dansionTitle[i], new Vector3(0, 400, 0), Vector3.zero, 0.3f);
		}
		home.traningPanel = Panel("TraningPanel", t, "CloseTraningWindow");
		home.shopPanel = Panel("ShopPanel", t, "CloseShopWindow");
		home.CasselePanel = Panel("CasselePanel", t, "CloseCasseleWindow");
		home.TemplePanel = Panel("TemplePanel", t, "CloseTempleWindow");
		home.tyutorealPanel = Panel("TyutorealPanel", t, "CloseTyutorealWindow");
		// Index i here pairs with characterSprite[i] below: 0 is the training panel and 4 the
		// tutorial panel. Adding a facility means changing this list, the array size and the loop
		// bound.
		GameObject[] facility = { home.traningPanel, home.shopPanel, home.CasselePanel, home.TemplePanel, home.tyutorealPanel };
		home.characterSprite = new UISprite[5];
		for (int i = 0; i < 5; i++)
		{
			// All five sprites share one name and differ only by the panel they sit under.
			home.characterSprite[i] = Sprite("CharacterSprite", facility[i]);
			Move(home.characterSprite[i].gameObject, new Vector3(400, 0, 0), Vector3.zero, 0.3f);
		}
		home.toreaningMenuButton = Obj("ToreaningMenuButton", home.traningPanel);
		home.shopMenuButton = Obj("ShopMenuButton", home.shopPanel);
		home.cassleMenuButton = Obj("CassleMenuButton", home.CasselePanel);
		home.templeMenuButton = Obj("TempleMenuButton", home.TemplePanel);
		home.tyutorealControoler = Obj("TyutorealControoler", t.root, false);
		home.levelUpWindow = Obj("LevelUpWindow", home.traningPanel, false);
		home.teamWindow = Obj("TeamWindow", t.root, false);
		home.jugeButton = Obj("JugeButton", t.root, false);
		home.socialWindow = Obj("SocialWindow", t.root, false);
		home.optionWindow = Panel("OptionWindow", t, "CloseOptionWindow");
		home.admobObj = Obj("AdMob", t.root);
		home.AppEndWindow = Obj("AppEndWindow", t.root, false);
		Button("AppEnd", home.AppEndWindow, home);
		Button("CloseAppEndWindow", home.AppEndWindow, home);
		// AddShared has to run first. AddShop and AddTraining write into setting and juge, and
		// AddTraining also reads gold. If AddShared ran later, those statics would still be null.
		AddShared(t);
		AddTownParts(t);
		AddParty(t);
		AddShop(t);
		AddTraining(t);
		AddCastle(t);
		AddTemple(t);
		AddAds(t);
		AddDansionSelect(t);
	}

	// Each part of the town is built by the file of the part that brings it in.
	static partial void AddTownParts(Town t);
	static partial void AddParty(Town t);
	static partial void AddShop(Town t);
	static partial void AddTraining(Town t);
	static partial void AddCastle(Town t);
	static partial void AddTemple(Town t);
	static partial void AddAds(Town t);
	static partial void AddDansionSelect(Town t);

	// A facility panel, hidden until opened, with its close button.
	static GameObject Panel(string name, Town t, string close)
	{
		GameObject panel = Obj(name, t.root, false);
		Button(close, panel, t.home);
		return panel;
	}
}
