// The Dansion scene (a normal dungeon run): the walking view with its floors and stairs, the party
// plates and the enemy, the battle, trap, chest and fountain logs, the yes/no buttons, the speed and
// auto buttons, the unit details and the result window, wired as BattleControoler, DansionVewer and
// StateController expect. BuildDansionParts makes every part, so the special dungeon can build the
// same parts and add its own.
using UnityEngine;
using static Build;

// What the dungeon scene holds, for the scenes built from it and for tests.
public sealed class DansionParts
{
	public GameObject root, camera, resultWindow;
	public BattleControoler battle;
	public DansionVewer viewer;
	public SettingManerger setting;
	public StateController state;
	public JugeButtonController juge;
	public SoundController sound;
	public ObjectSprite enemy;
	public ResultController result;
	public UnitDetealWindow detail;
	public CampMenuControoler campMenu;
	public UILabel message;
	public PlayerPlate[] plates = new PlayerPlate[6];

	// A blank atlas listing the art the scene asks for by name.
	public static UIAtlas Atlas(string name, string prefix, int count, int size)
	{
		UIAtlas atlas = Build.Atlas(name);
		for (int i = 0; i < count; i++) atlas.spriteList.Add(new UISpriteData { name = prefix + i, width = size, height = size });
		return atlas;
	}

	public static AudioClip[] Clips(string name, int count)
	{
		AudioClip[] clips = new AudioClip[count];
		for (int i = 0; i < count; i++) clips[i] = new AudioClip { name = name + i };
		return clips;
	}

	// Prefabs of one kind, each with the component T and what add puts on it.
	public static GameObject[] Prefabs<T>(string name, int count, System.Action<GameObject> add = null) where T : Component
	{
		GameObject[] list = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			list[i] = Prefab(name + i);
			Add<T>(list[i]);
			add?.Invoke(list[i]);
		}
		return list;
	}

	// A tween whose way back is played when its forward leg ends (the plates' lift, the enemy's lunge).
	public static UITweener WithBack(UITweener tween)
	{
		DansionTweenBack back = Add<DansionTweenBack>(tween.gameObject);
		back.tween = tween;
		tween.onFinished.Add(new EventDelegate(back, "Back"));
		return tween;
	}

	// The five state icons of a plate or the enemy: attack up, attack down, ailment, defence up,
	// defence down, each with a short caption.
	public static GameObject[] StateIcons(GameObject parent)
	{
		string[] captions = { "ATK UP", "ATK DOWN", "AILMENT", "DEF UP", "DEF DOWN" };
		GameObject[] icons = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			icons[i] = Sprite("StateIcon" + i, parent, false).gameObject;
			Label("StateText", icons[i], captions[i]);
		}
		return icons;
	}

	public static PlayerPlate Plate(string name, GameObject parent, Vector3 position, BattleControoler bc)
	{
		GameObject go = Sprite(name, parent, false).gameObject;
		go.transform.localPosition = position;
		WithBack(Move(go, position, position, 0.25f));
		PlayerPlate plate = Add<PlayerPlate>(go);
		plate.battleControoler = bc;
		plate.nameLabel = Label("NameLabel", go);
		plate.HPLabel = Label("HPLabel", go);
		plate.playerHP = Obj<UISlider>("HPBar", go);
		plate.playerSprite = Add<UISprite>(Button("bloodRecoverButton", go, plate).gameObject);
		Button("UnitInfomationWindowOpen", go, plate);
		plate.defaltColor = Color.white;
		plate.deadColor = Color.gray;
		plate.stateObj = StateIcons(go);
		return plate;
	}

	// A found item's plate in the result list.
	public static GameObject ItemPlatePrefab()
	{
		GameObject go = Prefab("ItemPlate");
		ItemPlate ip = Add<ItemPlate>(go);
		ip.itemNameLabel = Label("ItemNameLabel", go);
		ip.itemTextLabel = Label("ItemTextLabel", go);
		ip.raretyLabel = Label("RaretyLabel", go);
		ip.itemIconFlame = Sprite("ItemIconFlame", go);
		ip.itemIcon = Sprite("ItemIcon", go);
		ip.HaveNum = Label("HaveNum", go, "", false);
		ip.newMark = Label("NewMark", go, "NEW", false).gameObject;
		ip.buttonObj = Button("ChoiceButton", go, ip).gameObject;
		ip.buttonLabel = Label("ButtonLabel", ip.buttonObj);
		ip.protectionButton = Button("ProtectionButton", go, ip).gameObject;
		ip.protectionText = Label("ProtectionText", ip.protectionButton);
		ip.rarertyColor = Colors(10);
		ip.textColor = Colors(2);
		ip.noSaleColor = Color.gray;
		return go;
	}
}

// NGUI wiring for a tween's way back: when the forward leg ends the tween plays back to its start,
// and once there it faces forward again without moving, so the next play starts from rest.
public class DansionTweenBack : MonoBehaviour
{
	public UITweener tween;

	public void Back()
	{
		if (tween.tweenFactor >= 1f) { tween.PlayReverse(); return; }
		tween.PlayForward();
		tween.enabled = false;
	}
}

// The share of a loss: the result window shows its buttons only when the party fell.
public class GameOverShare : MonoBehaviour
{
	public GameObject buttons;

	void OnEnable() { buttons.SetActive(GlobalParam.nowStep == GlobalParam.STEP.GAMEOVER); }
}

public static partial class Scenes
{
	public static DansionParts dansion;

	static partial void BuildDansion() { dansion = BuildDansionParts(); }

	public static DansionParts BuildDansionParts()
	{
		DansionParts d = new DansionParts();
		GameObject root = d.root = Obj("UI Root");
		AddRoot(root);
		SoundController sound = d.sound = Sound(root);
		sound.audioSource = Add<AudioSource>(sound.gameObject);
		sound.bgmClip = DansionParts.Clips("bgm", 6);
		sound.seClip = DansionParts.Clips("se", 40);

		// The controller, the camera that walks (its forced moves end in MustMoveEnd) and the hub.
		GameObject dc = Obj("DansionController", root);
		BattleControoler bc = d.battle = Add<BattleControoler>(dc);
		DansionVewer dv = d.viewer = Add<DansionVewer>(dc);
		GameObject cam = d.camera = Obj("Main Camera", root);
		cam.tag = "MainCamera";
		Add<Camera>(cam);
		Add<BoxCollider>(cam);
		Move(cam, Vector3.zero, Vector3.zero, 1f, bc, "MustMoveEnd");
		bc.mainCamera = dv.mainCamera = cam;
		SettingManerger setting = d.setting = Obj<SettingManerger>("SettingManerger", root);
		setting.battleControoler = bc;
		setting.skillMaster = Obj<SkillMaster>("SkillMaster", root);
		setting.reportBattleLog = Obj<ReportBattleLog>("ReportBattleLog", root);
		setting.reportTrapLog = Obj<ReportTrapLog>("ReportTrapLog", root);
		setting.reportTorejarLog = Obj<ReportTorejarLog>("ReportTorejarLog", root);
		setting.reportOtherLog = Obj<ReportOtherLog>("ReportOtherLog", root);
		Obj<EventTalkLog>("EventTalkLog", root);
		setting.skillMaster.dansionVewer = dv;
		setting.skillMaster.setting = setting;
		ReportBattleLog rb = setting.reportBattleLog;
		rb.battleControoler = bc; rb.dansionVewer = dv; rb.setting = setting;
		ReportTrapLog rt = setting.reportTrapLog;
		rt.battleControoler = bc; rt.dansionVewer = dv; rt.setting = setting;
		ReportTorejarLog rc = setting.reportTorejarLog;
		rc.battleControoler = bc; rc.dansionVewer = dv; rc.setting = setting;
		setting.reportOtherLog.battleControoler = bc;
		setting.reportOtherLog.dansionVewer = dv;
		bc.setting = setting;
		bc.soundControoler = dv.soundControoler = sound;
		bc.dansionViwer = dv;

		// The screen: messages, distance and floor, the blood count, the speed and auto buttons.
		GameObject panel = Obj("GameUIPanel", root);
		dv.gameUIPanel = panel;
		bc.messageText = d.message = Label("MessageText", panel);
		dv.distanceLabel = Label("DistanceLabel", panel);
		dv.floorText = Label("FloorText", panel);
		bc.bloodNumLavel = Label("BloodNumLabel", panel);
		TweenScale pulse = Scale(bc.bloodNumLavel.gameObject, 0.15f);
		pulse.from = Vector3.one;
		pulse.to = new Vector3(1.3f, 1.3f, 1.3f);
		DansionParts.WithBack(pulse);
		UIButton skip = Button("SkipButton", panel, bc);
		Add<UISprite>(skip.gameObject);
		bc.skipButton = skip.gameObject;
		bc.autoButtonLabel = Add<UILabel>(Button("AutoButton", panel, bc).gameObject);
		bc.pointer = Obj("Pointer", panel, false);
		bc.tyutorealSprite = Sprite("TyutorealSprite", panel, false).gameObject;
		Move(bc.tyutorealSprite, new Vector3(-400, 0, 0), Vector3.zero, 0.3f);

		// The party's plates (front 0-2, back 3-5) and the enemy; DansionVewer finds each slot's
		// sprite, and the place of its effects, by plate position (6 is the enemy).
		dv.ObjSprite = new UISprite[7];
		dv.TargetObj = new GameObject[7];
		bc.frontPlayerPlate = new GameObject[3];
		bc.backPlayerPlate = new GameObject[3];
		for (int i = 0; i < 6; i++)
		{
			bool front = i < 3;
			PlayerPlate plate = d.plates[i] = DansionParts.Plate((front ? "FrontPlate" : "BackPlate") + (i % 3), panel,
				new Vector3(-200 + 200 * (i % 3), front ? -300 : -420, 0), bc);
			(front ? bc.frontPlayerPlate : bc.backPlayerPlate)[i % 3] = plate.gameObject;
			dv.ObjSprite[i] = plate.GetComponent<UISprite>();
			dv.TargetObj[i] = plate.gameObject;
		}
		UISprite enemySprite = Sprite("ObjectSprite", panel);
		enemySprite.transform.localPosition = new Vector3(0, 100, 0);
		Fade(enemySprite.gameObject, 1f, 0f, 0.5f);
		TweenScale lunge = Scale(enemySprite.gameObject, 0.15f);
		lunge.from = Vector3.one;
		lunge.to = new Vector3(1.15f, 1.15f, 1.15f);
		DansionParts.WithBack(lunge);
		ObjectSprite enemy = d.enemy = rb.objectSprite = Add<ObjectSprite>(enemySprite.gameObject);
		enemy.enemySprite = enemySprite;
		enemy.atlas = DansionParts.Atlas("MonsterAtlas", "monster_", 102, 200);
		enemy.enemyHP = Obj<UISlider>("EnemyHP", panel);
		enemy.stateObj = DansionParts.StateIcons(enemySprite.gameObject);
		enemy.battleControoler = bc;
		dv.ObjSprite[6] = enemySprite;
		dv.TargetObj[6] = enemySprite.gameObject;

		// What the events spawn: hit effects and numbers, chests, coins, traps, fountains.
		dv.HitEff = DansionParts.Prefabs<DellEffect>("HitEff", 21);
		dv.DamageText = Prefab("DamageText");
		dv.HealText = Prefab("HealText");
		foreach (GameObject number in new[] { dv.DamageText, dv.HealText })
		{
			Add<UILabel>(number);
			Move(number, Vector3.zero, Vector3.zero, 0.5f);
		}
		Add<DamageText>(dv.DamageText);
		Add<HealText>(dv.HealText);
		dv.textColor = new Color(0f, 1f, 0.33f);
		bc.torejarBox = DansionParts.Prefabs<TorejarBoxScript>("TreasureChest", 4, go =>
		{
			Add<Animation>(go).clip = "open";
			Add<animation>(go);
			Add<BoxCollider>(go);
		});
		bc.goldObj = DansionParts.Prefabs<CoinScript>("Coin", 1)[0];
		bc.trapObj = DansionParts.Prefabs<Animation>("Trap", 9, go =>
		{
			LightEffectControoler light = Add<LightEffectControoler>(go);
			light.magicQube = Obj("MagicQube", go);
			light.dellEffect = Obj("MagicQubeBurst", go, false);
		});
		bc.spEventObj = DansionParts.Prefabs<Animation>("Fountain", 3);
		bc.trapEffect = DansionParts.Prefabs<DellEffect>("TrapBreakEffect", 2);
		bc.trapStartEff = DansionParts.Prefabs<DellEffect>("TrapStartEffect", 1)[0];
		bc.devilHoolObj = DansionParts.Prefabs<Animation>("DevilHole", 1)[0];

		// The corridor: floor pieces that move ahead as the camera passes them, the stairs with their
		// door and exit trigger, the top floor, the day light.
		dv.floorPos = 16f;
		dv.floorObj = DansionParts.Prefabs<FloorControoler>("Floor", 3, go =>
		{
			Add<DellObj>(go);
			FloorControoler fc = go.GetComponent<FloorControoler>();
			fc.lightColor = Colors(5);
			fc.Light = new[] { Obj<Light>("FloorLight", go) };
			fc.lightParticle = new[] { Obj<ParticleSystem>("LightParticle", go) };
			fc.smallLight = new[] { Obj("SmallLight", go) };
			fc.holyEffect = Obj("HolyEffect", go, false);
			fc.bloodPortal = Obj("BloodPortal", go, false);
		});
		dv.steirObj = DansionParts.Prefabs<DansionDoor>("Stairs", 4, go =>
		{
			Add<Animation>(go).clip = "open-slowly-out";
			BoxCollider exit = Obj<BoxCollider>("StairsExit", go);
			exit.isTrigger = true;
			// It reaches on past the stairs: an event at the last step can carry the camera beyond the
			// stairs before the floor ends, and the party is still inside the exit when it does.
			exit.center = new Vector3(0f, 0f, 48f);
			exit.size = new Vector3(20f, 20f, 100f);
			Add<DansionCollider>(exit.gameObject);
		});
		dv.lastFloorObj = Prefab("LastFloor");
		dv.dayLight = Obj<Light>("DayLight", root).gameObject;
		dv.dayLightColor = Colors(5);

		// The yes/no pair (fight or run, cleanse, open the chest, go on or return) and the camp menu.
		JugeButtonController juge = d.juge = YesNo(Obj("JugeButton", panel, false), sound, bc.messageText);
		juge.battleControoler = bc;
		juge.setting = setting;
		dv.JugeButton = juge.gameObject;
		CampMenuControoler camp = d.campMenu = Obj<CampMenuControoler>("CampMenu", panel, false);
		camp.soundControoler = sound;
		Button("GoFowrdButton", camp.gameObject, camp);
		Button("ReturnTownButton", camp.gameObject, camp);
		dv.campMenueButton = camp.gameObject;

		// The steps and their banner.
		StateController state = d.state = Obj<StateController>("StateController", root);
		state.battleControoler = bc;
		state.gameTextLabel = Label("GameText", panel, "", false);
		bc.stateControoler = state;

		// A unit's details, opened from its plate.
		UnitDetealWindow detail = d.detail = Obj<UnitDetealWindow>("UnitDetealWindow", panel, false);
		GameObject dw = detail.gameObject;
		detail.nameText = Label("NameText", dw);
		detail.jobLabel = Label("JobLabel", dw);
		detail.LevelText = Label("LevelText", dw);
		detail.atText = Label("AtText", dw);
		detail.IntText = Label("IntText", dw);
		detail.HPText = Label("HPText", dw);
		detail.SrachText = Label("SrachText", dw);
		detail.SkillText = Label("SkillText", dw);
		detail.SkillDetealText = Label("SkillDetealText", dw);
		detail.ItemLabel = new UILabel[3];
		detail.quiteButton = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			detail.ItemLabel[i] = Label("ItemLabel" + i, dw);
			detail.quiteButton[i] = Button("CoiceQuiteItem" + i, dw, detail, null, false).gameObject;
		}
		detail.charaSprite = Sprite("CharaSprite", dw);
		detail.charaAtlas = CharaAtlas();
		detail.unitWndowControoler = Obj<UnitWindowController>("UnitWindow", dw, false);
		detail.unitWndowControoler.setting = setting;
		Button("CloseUnitDetealWindow", dw, bc);
		bc.unitDetealWindow = dw;

		// The result window: gold counted up, the items found, the share of a loss, back to town.
		ResultController result = d.result = Obj<ResultController>("ResultWindow", panel, false);
		GameObject rw = d.resultWindow = state.resultWindow = result.gameObject;
		result.distanceLabel = Label("DistanceLabel", rw);
		result.getGoldLabel = Label("GetGoldLabel", rw);
		result.GetItemTitleLabel = Label("GetItemTitleLabel", rw);
		result.ItemGrid = Obj("ItemGrid", rw);
		result.startPlate = Obj("StartPlate", rw);
		result.margin = 100f;
		result.itemPlate = DansionParts.ItemPlatePrefab();
		result.unitPlate = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			ResultMemberPlate mp = Obj<ResultMemberPlate>("ResultMemberPlate" + i, rw, false);
			mp.name = Label("Name", mp.gameObject);
			mp.level = Label("Level", mp.gameObject);
			mp.needExp = Label("NeedExp", mp.gameObject);
			mp.expBar = Obj<UISlider>("ExpBar", mp.gameObject);
			result.unitPlate[i] = mp.gameObject;
		}
		result.BlackEff = Obj("BlackEff", root, false);
		Button("CloseResultWindow", rw, result);
		SocialController social = Add<SocialController>(rw);
		GameObject share = Add<GameOverShare>(rw).buttons = Obj("GameOverShare", rw, false);
		Button("GameOverPostLine", share, social);
		Button("GameOverPostTwitter", share, social);
		return d;
	}
}
