// The Main scene's shared parts: the scene's hub (SettingManerger), the yes/no buttons that every
// facility asks through, the alert window and the gold and medal display.
using UnityEngine;
using static Build;

public static partial class Scenes
{
	public static SettingManerger setting;
	public static JugeButtonController juge;
	public static ArratWindow arrat;
	public static ShowGold gold;

	static void AddShared(Town t)
	{
		setting = Obj<SettingManerger>("SettingManerger", t.root);
		juge = YesNo(t.home.jugeButton, t.sound, t.text);
		juge.setting = setting;
		arrat = Obj<ArratWindow>("ArratWindow", t.root, false);
		arrat.text = Label("ArratText", arrat.gameObject);
		arrat.homePanel = t.homePanel;
		Button("CloseWindow", arrat.gameObject, arrat);
		gold = Obj<ShowGold>("StatsuBar", t.root);
		gold.getGoldLabel = Label("GoldLabel", gold.gameObject);
		gold.bloodPointLabel = Label("BloodPointLabel", gold.gameObject);
	}

	// The yes/no pair on an object: two sliding buttons with their labels and a message label.
	public static JugeButtonController YesNo(GameObject go, SoundController sound, UILabel message)
	{
		JugeButtonController jc = Add<JugeButtonController>(go);
		jc.soundControoler = sound;
		jc.messegeTextLabel = message;
		jc.button = new GameObject[2];
		string[] names = { "YesButton", "NoButton" };
		for (int i = 0; i < 2; i++)
		{
			UIButton b = Button(names[i], go, jc);
			Move(b.gameObject, new Vector3(0, -200, 0), Vector3.zero, 0.2f);
			jc.button[i] = b.gameObject;
		}
		jc.yesButtonLabel = Add<UILabel>(jc.button[0]);
		jc.noButtonLabel = Add<UILabel>(jc.button[1]);
		return jc;
	}
}
