// The Main scene's small parts: help and first-visit tutorials, options, the social window and sharing,
// the debug panel, the cameras, the UI root and the English labels.
using UnityEngine;
using static Build;

public static partial class Scenes
{
	static partial void AddTownParts(Town t)
	{
		HomeController home = t.home;
		AddRoot(t.root);
		GameObject camera = Obj("Main Camera", t.root);
		camera.tag = "MainCamera";
		Add<Camera>(camera);
		Add<ScreenShot>(camera);
		UIViewport viewport = Obj<UIViewport>("ViewportCamera", t.root);
		Add<Camera>(viewport.gameObject);
		viewport.topLeft = Obj("ViewportTopLeft", t.root).transform;
		viewport.bottomRight = Obj("ViewportBottomRight", t.root).transform;
		viewport.bottomRight.localPosition = new Vector3(0.5f, -0.5f, 0f);

		// The tutorial talks in the home's message window; the help menu.
		GameObject window = home.tyutorealControoler;
		TyutorealController tc = Add<TyutorealController>(window);
		MessageWindowScript mw = Add<MessageWindowScript>(t.text.gameObject);
		t.text.GetComponent<TypewriterEffect>().onFinished.Add(new EventDelegate(mw, "TextFinish"));
		tc.text = t.text;
		tc.pointer = mw.pointer = Obj("Pointer", t.text.gameObject, false);
		tc.mainCamera = camera;
		tc.menuButton = Obj("HelpMenu", home.tyutorealPanel);
		Move(tc.menuButton, Vector3.zero, new Vector3(-400, 0, 0), 0.3f);
		for (int i = 0; i < 8; i++) Button("HelpButton" + i, tc.menuButton, tc);
		tc.panel = new[] { home.tyutorealPanel, home.traningPanel, home.CasselePanel, home.shopPanel, home.TemplePanel };
		tc.tyutorealMenuButton = new[] { home.homeMenuButton, home.toreaningMenuButton, home.cassleMenuButton, home.shopMenuButton, home.templeMenuButton };

		// Options.
		OptionControoler oc = Add<OptionControoler>(home.optionWindow);
		oc.lightEffButton = Toggle("LightEffButton", home.optionWindow, oc);
		oc.autoFloorButton = Toggle("AutoFloorButton", home.optionWindow, oc);
		oc.newItemOnlyButton = Toggle("NewItemOnlyButton", home.optionWindow, oc);
		oc.autoItemSellButton = Toggle("AutoSellButton", home.optionWindow, oc);
		oc.playSpeedButtonText = new UILabel[2];
		oc.playSpeedButton = new UIButton[2];
		for (int i = 0; i < 2; i++)
		{
			oc.playSpeedButtonText[i] = Toggle("PlaySpeedButton" + (i + 1), home.optionWindow, oc);
			oc.playSpeedButtonText[i].text = "x" + (i + 1);
			oc.playSpeedButton[i] = oc.playSpeedButtonText[i].GetComponent<UIButton>();
		}
		oc.buttonColor = Colors(2);
		oc.buttonTextColor = Colors(2);
		Button("PrivacyPolicyJump", home.optionWindow, oc);

		// The social window: the guide after eight dungeons, with sharing and the review page.
		SocialWindow sw = Add<SocialWindow>(home.socialWindow);
		sw.text = Label("SocialText", home.socialWindow);
		sw.homeMenuButton = home.homeMenuButton;
		sw.homeControoler = home;
		Button("CloseWindow", home.socialWindow, sw);
		SocialController social = Add<SocialController>(home.socialWindow);
		foreach (string post in new[] { "PostLine", "PostTwitter", "ReviewWebJump" }) Button(post, home.socialWindow, social);

		// The quit window's message, in English where the system is not Japanese.
		English(Label("AppEndText", home.AppEndWindow, "ゲームを終了しますか？"), "Quit the game?");

		// The debug panel.
		DebugScript debug = Obj<DebugScript>("DebugPanel", t.root);
		Button("ShowDebugButton", debug.gameObject, debug);
		debug.button = Obj("DebugButtons", debug.gameObject, false);
		foreach (string cheat in new[] { "GetGold", "GameClear", "GetSpecoal", "GetUnit" }) Button(cheat, debug.button, debug);
	}

	static UILabel Toggle(string name, GameObject parent, OptionControoler oc)
	{
		UIButton b = Button(name, parent, oc);
		return Add<UILabel>(b.gameObject);
	}

	// A fixed label that carries its English text for a system that is not Japanese.
	public static UILabel English(UILabel label, string en)
	{
		Add<locaraizeText>(label.gameObject).enText = en;
		return label;
	}

	// Each scene's UI root keeps its height for the screen's shape.
	public static void AddRoot(GameObject root)
	{
		Add<UIRoot>(root);
		Add<UIRoot_Custom>(root);
	}

	// The music kept across the opening and the story, gone on reaching Main.
	public static void AddBgm()
	{
		BGM bgm = Obj<BGM>("BGM");
		Add<AudioSource>(bgm.gameObject);
		bgm.clip = new AudioClip { name = "opening" };
	}
}
