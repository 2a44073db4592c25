// The Main scene's training part: the trainer's panel and menu (level up, class change), the level-up
// window with its current and next stats, the level-up and class-change effects and the preview of a
// new class. The unit list is the party's; the yes/no and the gold display are the shared ones.
using UnityEngine;
using static Build;

public static partial class Scenes
{
	public static TraningControoler training;
	public static LvelUpWindow levelUp;
	public static NewClassDetealWindow newClass;

	static partial void AddTraining(Town t)
	{
		HomeController home = t.home;
		GameObject panel = home.traningPanel;
		TraningControoler tc = training = Add<TraningControoler>(panel);
		tc.text = TypedLabel("TraningText", panel, null, null);
		tc.unitWindow = unitWindow.gameObject;
		tc.unitWindowController = unitWindow;
		tc.LevelUpWindow = home.levelUpWindow;
		tc.jugeButton = home.jugeButton;
		// The unit list's outside-tap collider: off while the level-up window is up.
		tc.backCollider = unitWindow.backCollider;
		tc.showGoldScript = gold;
		tc.traningMenuButton = home.toreaningMenuButton;
		Button("OpenUnitWindow", tc.traningMenuButton, tc);
		Button("ClassChangeButton", tc.traningMenuButton, tc);
		setting.traningControoler = tc;
		juge.traningControoler = tc;

		// The level-up window: the unit's portrait and each stat now and at the next level.
		GameObject window = home.levelUpWindow;
		LvelUpWindow lw = levelUp = Add<LvelUpWindow>(window);
		lw.charaSprite = Sprite("CharaSprite", window);
		lw.charaAtlas = t.charaAtlas;
		string[] statJp = { "レベル", "HP", "攻撃力", "防御力", "技術" }, statEn = { "Lv", "HP", "ATK", "DEF", "TEC" };
		lw.StatsuLabel = new UILabel[10];
		for (int i = 0; i < 5; i++)
		{
			GameObject row = Obj(statEn[i] + "Row", window);
			English(Label("Caption", row, statJp[i]), statEn[i]);
			lw.StatsuLabel[i * 2] = Label("Now", row);
			lw.StatsuLabel[i * 2 + 1] = Label("Next", row);
		}
		lw.textColor = Colors(2);
		lw.messageText = tc.text;
		lw.jugeButton = home.jugeButton;
		lw.soundControoler = t.sound;
		lw.traningControoler = tc;
		lw.unitWindowControoler = unitWindow;
		juge.levelUpWindow = lw;

		// The level-up effect: it closes the window and refreshes the list two seconds after it shows.
		LevelUpEffect le = Effect("LevelUpEffect", panel, tc);
		le.LevelUpWindow = window;
		le.backCollider = unitWindow.backCollider;
		le.unitWindowControoler = unitWindow;
		lw.LevelUpEffect = le.gameObject;

		// The class-change effect: two seconds after it shows, the trainer tells of the new class.
		tc.classChangeEff = Effect("ClassChangeEff", panel, tc).gameObject;

		// The new class's preview: portrait, name, class, level, stats and skill.
		GameObject preview = Obj("NewClassDetealWindow", panel, false);
		NewClassDetealWindow nw = newClass = tc.newClassDetealWindow = Add<NewClassDetealWindow>(preview);
		nw.tween = Scale(preview, 0.2f);
		nw.charaAtlas = t.charaAtlas;
		nw.charaSprite = Sprite("CharaSprite", preview);
		nw.nameText = Label("NameText", preview);
		nw.jobLabel = Label("JobLabel", preview);
		nw.LevelText = PartyStat(preview, "LevelText", "レベル", "Lv");
		nw.atText = PartyStat(preview, "AtText", "攻撃力", "ATK");
		nw.IntText = PartyStat(preview, "IntText", "防御力", "DEF");
		nw.HPText = PartyStat(preview, "HPText", "HP", "HP");
		nw.SrachText = PartyStat(preview, "SrachText", "技術", "TEC");
		nw.SkillText = Label("SkillText", preview);
		nw.SkillDetealText = Label("SkillDetealText", preview);
	}

	// An effect, hidden until played: a light that slides in, and the script that ends it.
	static LevelUpEffect Effect(string name, GameObject parent, TraningControoler tc)
	{
		LevelUpEffect le = Obj<LevelUpEffect>(name, parent, false);
		Move(Sprite("Light", le.gameObject).gameObject, new Vector3(0, -200, 0), Vector3.zero, 0.5f);
		le.text = tc.text;
		le.torecon = le.traningControoler = tc;
		return le;
	}
}
