// The scene builders: each creates the objects, components and field values that the game's scene held,
// wired as the game's code expects. They hold no game rules.
using UnityEngine;
using static Build;

public static partial class Scenes
{
	public static void Register()
	{
		// Each scene name maps to its builder; SPEvent reuses the same builder as Event, so both
		// scenes get the same set of objects.
		Engine.RegisterScene("Main", BuildMain);
		Engine.RegisterScene("OpningEvent", BuildOpningEvent);
		Engine.RegisterScene("Event", BuildEvent);
		Engine.RegisterScene("SPEvent", BuildEvent);
		// The two dungeon builders are partial methods, so they are wrapped in lambdas. C# allows
		// no delegate to a partial method that lacks an implementation. If no implementation
		// exists, the call inside the lambda is dropped and the scene builds empty.
		Engine.RegisterScene("Dansion", () => BuildDansion());
		Engine.RegisterScene("SPDansion", () => BuildSPDansion());
	}

	// The dungeon scenes are built by the files of the parts that bring them in.
	static partial void BuildDansion();
	static partial void BuildSPDansion();

	// The art atlas of portraits and backgrounds: blank sprites under the names the game asks for.
	static UIAtlas CharaAtlas()
	{
		UIAtlas atlas = Atlas("CharaAtlas");
		// The bound is inclusive, so the atlas holds 17 blank sprites, character_0 through
		// character_16, each 300 by 600.
		for (int i = 0; i <= 16; i++) atlas.spriteList.Add(new UISpriteData { name = "character_" + i, width = 300, height = 600 });
		return atlas;
	}

	static void BuildOpningEvent()
	{
		GameObject root = Obj("UI Root");
		AddRoot(root);
		AddBgm();
		OpningEventControoler oc = Obj<OpningEventControoler>("OpningEventControoler", root);
		oc.audio = Add<AudioSource>(oc.gameObject);
		oc.audio.clip = new AudioClip { name = "opening" };
		oc.text = Label("Terop", root);
		Fade(oc.text.gameObject, 0f, 1f, 1.5f, oc, "TeropCount");
		// The Japanese and English caption arrays pair by index, four entries each, including the
		// empty ones; a change to one needs the same change to the other.
		oc.teropTextJp = new[] { "光が消えた夜、世界は闇に沈んだ。", "", "騎士団は最後の希望を胸に立ち上がる。", "" };
		oc.teropTextEn = new[] { "On the night the light went out, the world sank into darkness.", "", "The knights rose with their last hope.", "" };
		oc.logoObj = Sprite("Logo", root, false).gameObject;
		Fade(oc.logoObj, 0f, 1f, 1.5f, null, null, true);
		oc.logoObjEn = Sprite("LogoEn", root, false).gameObject;
		Fade(oc.logoObjEn, 0f, 1f, 1.5f, null, null, true);
		UILabel scroll = Label("ScroolText", root, "", false);
		// The scroll text is chosen once, when the scene is built, from the system language at
		// that moment.
		scroll.text = Application.systemLanguage == SystemLanguage.Japanese
			? "闇の底から魔物があふれ、町は一つずつ灯を失った。\n残された騎士たちは地下迷宮へ向かう。\n\n画面をタップしてください"
			: "Monsters poured out of the deep, and the towns lost their lights one by one.\nThe last knights head for the dungeon below.\n\nTap the screen";
		Move(scroll.gameObject, new Vector3(0, -600, 0), Vector3.zero, 8f, oc, "OpningEnd", true);
		oc.scroolText = scroll.gameObject;
		oc.sprite = Sprite("ScroolBack", root, false);
		UISprite black = Sprite("BloackBack", root);
		Fade(black.gameObject, 0f, 1f, 2f);
		oc.BloackBack = black.gameObject;
	}

	public sealed class EventScene
	{
		public EventController controller;
		public UILabel text;
	}
	/// <summary>
	/// The field is replaced every time Event or SPEvent is built, so it always points at the most
	/// recently built event scene's controller and text.
	/// </summary>
	public static EventScene eventScene;

	static void BuildEvent()
	{
		GameObject root = Obj("UI Root");
		AddRoot(root);
		AddBgm();
		EventController ec = Obj<EventController>("EventController", root);
		eventScene = new EventScene { controller = ec };
		ec.soundControoler = Sound(root);
		ec.backTexture = Sprite("BackTexture", root);
		// Both field spellings are filled with the same sprite, so code that reads either name
		// gets one object.
		ec.BackTexture = ec.backTexture;
		ec.charaAtlas = CharaAtlas();
		ec.chara = new UISprite[2];
		for (int i = 0; i < 2; i++)
		{
			ec.chara[i] = Sprite("Chara" + i, root, false);
			// The two portraits mirror each other: Chara0 sits at x = 1.2 and Chara1 at x = -1.2.
			ec.chara[i].transform.localPosition = new Vector3(i == 0 ? 1.2f : -1.2f, 0f, 0f);
			Fade(ec.chara[i].gameObject, 0f, 1f, 0.5f);
		}
		// Only the second portrait, Chara1, gets the attack animation clip.
		Add<Animation>(ec.chara[1].gameObject).clip = "attack";
		ec.stageObj = Objs("StageObj", root, 2, false);
		ec.gate = Add<Animation>(Obj("Gate", root));
		ec.holyLight = Obj("HolyLight", root, false);
		ec.text = TypedLabel("EventText", root, ec, "TextFinish", false);
		eventScene.text = ec.text;
		ec.pointer = Obj("Pointer", root, false);
		ec.soundButton = Obj("SoundButton", root);
		ec.skipButton = Obj("Skip", root);
		ec.socialWindow = Obj("SocialWindow", root, false);
		ec.jugeButton = Button("EventEnd", root, ec, null, false).gameObject;
		ec.audio = Add<AudioSource>(ec.gameObject);
		ec.frendAudio = new AudioClip { name = "friend" };
		ec.flashEff = Obj("FlashEff", root, false);
		Fade(ec.flashEff, 0f, 1f, 0.3f, ec, "EndFlashEffect", true);
		ec.flashSlowEff = Obj("FlashSlowEff", root, false);
		Fade(ec.flashSlowEff, 0f, 1f, 1.5f, ec, "EndFlashSlowEffect", true);
		ec.blackEff = Obj("BlackEff", root, false);
		Fade(ec.blackEff, 0f, 1f, 1f, ec, "EndBlackFadeEffect", true);
		ec.blackFade = Obj("BlackFade", root, false);
		// Unlike the other effects, this fade runs from 1 down to 0, and no callback is wired to
		// its end.
		Fade(ec.blackFade, 1f, 0f, 1f, null, null, true);
		UIButton skip = Button("SkipButton", root, ec);
		Add<Animation>(skip.gameObject).clip = "skip";
		ec.SkipButtonObj = skip.gameObject;
		ec.color = new[] { Color.white, Color.gray };
	}
}
