/*
 * Runs one battle for the dungeon screen and turns each step into log text. BattleControoler first
 * calls BuildEnemyData or BuildBossData, which fill row 5 of GlobalParam.BattleData and reset the
 * enemy's state through InstanceBattle, then calls BattleLogGenerate once per action. Each call
 * picks the next living row from actionIndex, applies poison, cooldown and disabling ailments,
 * then a skill or a normal attack, and ticks that row's state turns. Lines gather in the text
 * field and deaths in deadText. An enemy death picks the drop at once and hands it to
 * BattleControoler one second later.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds the battle log one action per call: the living party members in slot order, then the
/// enemy in row 5, then the next round. Skills go through SkillMaster, which writes its lines back
/// here through SkillTextBuild, DeadCheck and GetItemInBattleText.
/// </summary>
public class ReportBattleLog : MonoBehaviour
{
	/// <summary>
	/// Normal-dungeon encounter table for the current area, as monster ID and weight;
	/// InstanceEnemyData rebuilds it.
	/// </summary>
	public List<EnemyDataList> enemyDataList = new List<EnemyDataList>();

	/// <summary>
	/// Sum of the weights in enemyDataList, used as the exclusive upper bound of EnemyChoice's
	/// draw.
	/// </summary>
	private int maxEncountPar;

	public BattleControoler battleControoler;

	public DansionVewer dansionVewer;

	public SettingManerger setting;

	public ObjectSprite objectSprite;

	public bool bossBattleFlg;

	/// <summary>
	/// Set by DeadCheck when the enemy falls or the party is wiped out; cleared by InstanceBattle.
	/// </summary>
	private bool battleEndFlg;

	/// <summary>
	/// DoAction clears this before CheckSkills and SkillTextBuild sets it, so DoAction can tell
	/// whether the skill wrote a line.
	/// </summary>
	private bool skillTextFlg;

	/// <summary>
	/// Set by the first steal of a battle and cleared by InstanceBattle.
	/// </summary>
	private bool stealFlg;

	/// <summary>
	/// Row where BattleLogGenerate resumes its scan, from 0 to 5.
	/// </summary>
	private int actionIndex;

	/// <summary>
	/// Row whose combo attack is still running while comboAttackNum is above 0.
	/// </summary>
	private int comboUnit;

	/// <summary>
	/// Kept with dropItemID for the delayed CallDeadEnemy call.
	/// </summary>
	private int deadEnemyID;

	private int dropItemID;

	private string text;

	private string deadText;

	//リーダー出現率、会心率、前衛を狙う率、逃走成功率(/10000)
	private int leaderRate = 300;
	/// <summary>
	/// Rates are out of 10000: a leader appears 3% of the time, and a party attack is critical 5%
	/// of the time.
	/// </summary>
	private int criticalRate = 500;
	/// <summary>
	/// 70% of enemy attacks go to a front member when one is alive.
	/// </summary>
	private int frontTargetRate = 7000;
	/// <summary>
	/// Escape starts at 75% and loses 15 points for each escape already made: 7500, 6000, 4500 and
	/// so on. After five escapes the rate is 0, and no further escape succeeds.
	/// </summary>
	private int escapeRate = 7500;
	private int escapeDownRate = 1500;



	/// <summary>
	/// Misssion用敵ID、出現率データの作成
	/// </summary>
	public void InstanceEnemyData ()
	{
		// The special dungeon keeps its own table in SPDansionReport; enemyDataList and
		// maxEncountPar are left as they are.
		if (GlobalParam.DansionSpecialFlg) {
			SPDansionReport.InstanceEnemyData ();
		} else {
			// Cleared first, so a second call doesn't add the area's monsters twice.
			maxEncountPar = 0;
			enemyDataList.Clear ();
			int areaID = GetAreaID ();
			// Rows of MissionMonsterEncount are [area, monster ID, weight]; every row of the
			// current area is taken.
			for (int i = 0; i < MissionData.MissionMonsterEncount.GetLength (0); i++) {
				if (MissionData.MissionMonsterEncount [i, 0] == areaID) {
					enemyDataList.Add (new EnemyDataList (MissionData.MissionMonsterEncount [i, 1], MissionData.MissionMonsterEncount [i, 2]));
					maxEncountPar += MissionData.MissionMonsterEncount [i, 2];
				}
			}
		}
	}


	/// <summary>
	/// MissionMonsterEncountのエリア番号。MissionDatasの1列目が0の行から新しいエリアが始まる。
	/// </summary>
	private int GetAreaID ()
	{
		int areaID = -1;
		// Counts the rows 0 through MissionID whose column 1 is 0, starting from -1. For example,
		// if rows 0 and 3 have 0 there and MissionID is 4, the area is 1.
		for (int i = 0; i <= GlobalParam.MissionID; i++) {
			if (MissionData.MissionDatas [i, 1] == 0) {
				areaID++;
			}
		}
		return areaID;
	}


	private int EnemyChoice ()
	{
		int monsterID = 0;
		int currentMaxPar = 0;
		// Weighted draw: weights 50, 30 and 20 sum to 100, and a roll of 65 passes 50 and stops at
		// the running sum 80, so the second monster is chosen. With an empty list the loop doesn't
		// run and ID 0 is returned.
		int randPar = Random.Range (0, maxEncountPar);
		for (int i = 0; i < enemyDataList.Count; i++) {
			currentMaxPar += enemyDataList [i].par;
			if (currentMaxPar > randPar) {
				monsterID = enemyDataList [i].ID;
				break;
			}
		}
		return monsterID;
	}



	public string BuildEnemyData ()
	{
		int enemyID;
		// Both flags are reset before the leader roll, so a previous battle's values don't carry
		// over.
		bossBattleFlg = false;
		GlobalParam.spEnemyFlg = false;
		if (leaderRate > Random.Range (0, 10000)) {
			GlobalParam.spEnemyFlg = true;
		}
		if (GlobalParam.DansionSpecialFlg) {
			enemyID = SPDansionReport.EnemyChoice ();
			SPDansionReport.SetSPDansionEnemyData (enemyID, false);
		} else {
			enemyID = EnemyChoice ();
			SetEnemyData (enemyID);
		}
		// A leader has three times the HP; SkillMaster multiplies the max HP the same way.
		if (GlobalParam.spEnemyFlg) {
			GlobalParam.BattleData [5, 3] *= 3;
		}
		// InstanceBattle must follow the fill and the tripling: it copies column 3 into maxHP[5]
		// and loads the sprite for enemyID.
		InstanceBattle (enemyID);

		if (GlobalParam.langage == 0) {
			text = EnemyName () + "が現れた！";
		} else {
			text = EnemyName () + " appeared!";
		}
		return text;
	}


	public string BuildBossData ()
	{
		int enemyID;
		bossBattleFlg = true;
		// A boss is never a leader, so it gets no name suffix and no forced rarity from that flag.
		GlobalParam.spEnemyFlg = false;
		// Once the boss has shown up, the next time Distance is used up BattleControoler ends the
		// dungeon instead of calling the boss again.
		battleControoler.BossAppearFlg = false;
		// Every boss floor has its talk in EventData.BattleTextJp/En; BattleControoler plays it
		// before the first blow.
		battleControoler.talkFlg = true;
		if (GlobalParam.DansionSpecialFlg) {
			// Demon kings wait on floors 38, 44, 50, 56 and 62 until beaten (rows 47 to 51).
			int devilIndex = GlobalParam.SpecialDansionID - 38;
			// Example: SpecialDansionID 44 gives devilIndex 6, a multiple of 6, so enemy row 48 is
			// chosen unless DemonKingKillFlg44 is saved.
			if (devilIndex >= 0 && devilIndex % 6 == 0 && !PlayerPrefs.HasKey ("DemonKingKillFlg" + GlobalParam.SpecialDansionID)) {
				enemyID = 47 + devilIndex / 6;
				battleControoler.devilKingFlg = true;
			} else {
				// Other floors cycle through the boss list by SpecialDansionID / 3 modulo the list
				// length; for example, ID 10 gives index 3.
				enemyID = SPDansionReport.BossEnemyID [(GlobalParam.SpecialDansionID / 3) % SPDansionReport.BossEnemyID.Length];
			}
			SPDansionReport.SetSPDansionEnemyData (enemyID, true);
		} else {
			// Column 8 of the mission row is the boss's monster ID.
			enemyID = MissionData.MissionDatas [GlobalParam.MissionID, 8];
			SetEnemyData (enemyID);
		}
		InstanceBattle (enemyID);

		if (GlobalParam.langage == 0) {
			if (battleControoler.devilKingFlg) {
				text = EnemyName () + "が姿を現した！";
			} else {
				text = EnemyName () + "が立ちはだかる！";
			}
		} else {
			if (battleControoler.devilKingFlg) {
				text = EnemyName () + " has revealed itself!";
			} else {
				text = EnemyName () + " blocks the way!";
			}
		}
		return text;
	}


	/// <summary>
	/// 通常ダンジョンの敵をBattleDataの5行目に入れる
	/// </summary>
	private void SetEnemyData (int enemyID)
	{
		// MonsterDatas columns 0 to 4 fill ATK, INT, HP, SRC and skill, column 8 the attribute and
		// column 10 the rank. DropItemChoice reads columns 5 and 6 as drop rarity and drop rate.
		GlobalParam.BattleData [5, 0] = enemyID;
		GlobalParam.BattleData [5, 1] = MonsterData.MonsterDatas [enemyID, 0];
		GlobalParam.BattleData [5, 2] = MonsterData.MonsterDatas [enemyID, 1];
		GlobalParam.BattleData [5, 3] = MonsterData.MonsterDatas [enemyID, 2];
		GlobalParam.BattleData [5, 4] = MonsterData.MonsterDatas [enemyID, 3];
		GlobalParam.BattleData [5, 5] = MonsterData.MonsterDatas [enemyID, 4];
		// State 0 marks the enemy alive; DeadCheck and the action scan both test it.
		GlobalParam.BattleData [5, 6] = 0;
		GlobalParam.BattleData [5, 7] = MonsterData.MonsterDatas [enemyID, 8];
		GlobalParam.BattleData [5, 8] = 0;
		GlobalParam.BattleData [5, 9] = MonsterData.MonsterDatas [enemyID, 10];
		GlobalParam.BattleData [5, 10] = 6;
	}


	/// <summary>
	/// 戦闘開始時の初期化。敵の状態変化を消してから画像を出す
	/// </summary>
	private void InstanceBattle (int enemyID)
	{
		// The enemy starts at full health, because its max is whatever column 3 holds now, tripled
		// for a leader.
		GlobalParam.maxHP [5] = GlobalParam.BattleData [5, 3];
		// Only row 5 is cleared; party rows keep their state changes from earlier battles.
		for (int i = 0; i < GlobalParam.upState.GetLength (1); i++) {
			GlobalParam.upState [5, i] = 0;
			GlobalParam.downState [5, i] = 0;
			GlobalParam.defUpState [5, i] = 0;
			GlobalParam.defDownState [5, i] = 0;
			GlobalParam.otherState [5, i] = 0;
		}
		GlobalParam.skillReCharge [5] = 0;
		GlobalParam.damageUnit [5] = 0;
		GlobalParam.actionUnit [5] = 0;
		// Without this reset, a combo left unfinished when the last battle ended would continue
		// here.
		GlobalParam.comboAttackNum = 0;
		// The party acts first unless Escape fails, which moves the scan to row 5.
		actionIndex = 0;
		battleEndFlg = false;
		stealFlg = false;
		objectSprite.ChoiceSprite (enemyID);
	}


	/// <summary>
	/// 1回の呼び出しで1人が行動する
	/// </summary>
	/// <returns>行動のログ</returns>
	public string BattleLogGenerate (int eventID)
	{
		// After the last blow BattleControoler keeps calling until its own EndEvent; the label is
		// left as the gold and chest steps set it.
		if (battleEndFlg) {
			return battleControoler.messageText.text;
		}
		text = string.Empty;
		deadText = string.Empty;

		// A combo continues only while its attacker is alive. It doesn't advance actionIndex, run
		// poison or tick states, so the next actor waits until the hits are spent. An enemy combo
		// picks a fresh target for each hit, while a party combo always hits row 5.
		if (GlobalParam.comboAttackNum > 0 && GlobalParam.BattleData [comboUnit, 6] == 0) {
			//連続攻撃の続き
			GlobalParam.comboAttackNum--;
			GlobalParam.actionUnit [comboUnit] = 1;
			if (comboUnit == 5) {
				NormalAttack (comboUnit, GetTarget ());
			} else {
				NormalAttack (comboUnit, 5);
			}
		} else {
			// Dropping the count here ends a combo whose attacker has fallen.
			GlobalParam.comboAttackNum = 0;
			// Rows with state -1 (fallen) or -2 (empty) are skipped.
			for (int i = actionIndex; i < GlobalParam.BattleData.GetLength (0); i++) {
				if (GlobalParam.BattleData [i, 6] == 0) {
					actionIndex = i + 1;
					DoAction (i);
					break;
				}
			}
			// Row 5 is the enemy and always the last to act, so the round starts over after it.
			if (actionIndex >= GlobalParam.BattleData.GetLength (0)) {
				actionIndex = 0;
			}
		}
		// SkillMaster checks deaths before it writes some skill lines, so the deaths go last.
		text += deadText;
		return text;
	}


	private void DoAction (int index)
	{
		string name = GetName (index);
		// Party members always attack the enemy in row 5; only the enemy picks a target.
		int targetIndex = 5;
		if (index == 5) {
			targetIndex = GetTarget ();
		}

		//毒
		if (GlobalParam.otherState [index, 2] > 0 && GlobalParam.otherState [index, 0] == 4) {
			// Poison takes a tenth of max HP, truncated and at least 1: max 95 loses 9, and max 8
			// loses 1.
			int damage = (int)(GlobalParam.maxHP [index] / 10f);
			if (damage < 1) {
				damage = 1;
			}
			GlobalParam.BattleData [index, 3] -= damage;
			GlobalParam.damageUnit [index] = 1;
			dansionVewer.ShowDamageEffect (index, 14, damage);
			if (GlobalParam.langage == 0) {
				text += name + "は毒で[fff700]" + damage + "[-]のダメージ！\n";
			} else {
				text += name + " took [fff700]" + damage + "[-] poison damage!\n";
			}
			DeadCheck (index);
			// A unit felled by poison loses its turn, and its state turns don't tick.
			if (GlobalParam.BattleData [index, 6] != 0) {
				return;
			}
		}

		// SkillDatas column 6 is the cooldown plus one, counted down on each of the unit's turns.
		if (GlobalParam.skillReCharge [index] > 0) {
			GlobalParam.skillReCharge [index]--;
		}

		// Kinds 1 to 3 stop the unit. Kind 4, poison, was handled above and still lets it act.
		if (GlobalParam.otherState [index, 2] > 0 && GlobalParam.otherState [index, 0] >= 1 && GlobalParam.otherState [index, 0] <= 3) {
			//行動不能
			if (GlobalParam.langage == 0) {
				if (GlobalParam.otherState [index, 0] == 1) {
					text += name + "は体が痺れて動けない！\n";
				} else if (GlobalParam.otherState [index, 0] == 2) {
					text += name + "は混乱して動けない！\n";
				} else {
					text += name + "は眠っている…\n";
				}
			} else {
				if (GlobalParam.otherState [index, 0] == 1) {
					text += name + " is paralyzed and can’t move!\n";
				} else if (GlobalParam.otherState [index, 0] == 2) {
					text += name + " is confused and can’t act!\n";
				} else {
					text += name + " is fast asleep…\n";
				}
			}
		} else {
			GlobalParam.actionUnit [index] = 1;
			bool skillFlg = false;
			int skillID = GlobalParam.BattleData [index, 5];
			// Only column 3 = 0 skills are used in a turn; 1 answers an attack and the others work
			// outside battle.
			if (GlobalParam.skillReCharge [index] == 0 && SkillData.SkillDatas [skillID, 3] == 0) {
				skillTextFlg = false;
				// CheckSkills returns an array whose element 0 is -1 when no skill fired.
				int[] result = setting.skillMaster.CheckSkills (index, targetIndex);
				// A skill that fired but did nothing (instant death against a boss) writes no line,
				// and the unit attacks instead.
				if (result [0] != -1 && skillTextFlg) {
					skillFlg = true;
					// Cooldown example: column 6 = 3 leaves 3. The next two turns bring it to 2
					// and 1, and the third reaches 0, so the skill is tried again on that turn.
					GlobalParam.skillReCharge [index] = SkillData.SkillDatas [skillID, 6];
					if (GlobalParam.comboAttackNum > 0) {
						// A combo skill leaves comboAttackNum above 0, so the following calls
						// strike for this unit before anyone else acts.
						comboUnit = index;
					}
				}
			}
			if (!skillFlg) {
				NormalAttack (index, targetIndex);
			}
		}
		// States tick even for a disabled unit: sleep with 2 turns left skips two turns, and the
		// unit acts on the third.
		StateTurnCount (index);
	}


	private void NormalAttack (int attakerIndex, int targetIndex)
	{
		int damage = DamageSet (attakerIndex, targetIndex);
		int effectNum = 0;
		bool criticalFlg = false;
		if (attakerIndex == 5) {
			effectNum = 18;
		} else if (criticalRate > Random.Range (0, 10000)) {
			criticalFlg = true;
			// Critical hits come only from party members and multiply damage by 1.5, truncated: 33
			// becomes 49.
			damage = (int)(damage * 1.5f);
		}

		if (GlobalParam.langage == 0) {
			text += GetName (attakerIndex) + "の攻撃！\n";
			if (criticalFlg) {
				text += "会心の一撃！\n";
			}
		} else {
			text += GetName (attakerIndex) + " attacks!\n";
			if (criticalFlg) {
				text += "A critical hit!\n";
			}
		}

		//防御側のスキル(バリアー、反撃)
		int guardSkillID = GlobalParam.BattleData [targetIndex, 5];
		int[] guard = new int[]{ -1, -1, -1 };
		// Only guard skills (column 3 = 1) that are off cooldown can answer. A guard that fires
		// starts its cooldown, whether it is a barrier or a counter.
		if (SkillData.SkillDatas [guardSkillID, 3] == 1 && GlobalParam.skillReCharge [targetIndex] == 0) {
			guard = setting.skillMaster.CheckSkills (targetIndex, attakerIndex);
			if (guard [0] != -1) {
				GlobalParam.skillReCharge [targetIndex] = SkillData.SkillDatas [guardSkillID, 6];
			}
		}
		if (guard [0] == 3) {
			// Barrier example: 40% off a blow of 50 leaves 30; the floor below keeps at least 1.
			damage = (int)(damage * (100 - guard [1]) / 100f);
			GetSkillEffect (guardSkillID, targetIndex);
			SkillTextBuild (targetIndex, attakerIndex, guardSkillID, guard [1]);
		}
		if (damage < 1) {
			damage = 1;
		}

		GlobalParam.BattleData [targetIndex, 3] -= damage;
		// 2 makes the enemy sprite shake harder.
		if (criticalFlg) {
			GlobalParam.damageUnit [targetIndex] = 2;
		} else {
			GlobalParam.damageUnit [targetIndex] = 1;
		}
		dansionVewer.ShowDamageEffect (targetIndex, effectNum, damage);
		text += DamageText (targetIndex, damage);
		DeadCheck (targetIndex);
		// In auto mode, a living party member at or below 45% of max HP (90 of 200, for example)
		// gets a blood heal half a second later while uses remain.
		if (GlobalParam.BattleData [targetIndex, 6] == 0 && GlobalParam.autoFlg && targetIndex != 5 && GlobalParam.BattleData [targetIndex, 3] <= GlobalParam.maxHP [targetIndex] * 0.45f) {
			if (GlobalParam.bloodNum > 0) {
				battleControoler.InvokeCallBloodRecover (targetIndex, 0.5f);
			}
		}

		// A counter needs the defender still standing. Its damage is the defender's own DamageSet
		// against the attacker, scaled by the percent: 80 at 50% deals 40.
		if (guard [0] == 22 && GlobalParam.BattleData [targetIndex, 6] == 0) {
			int counterDamage = (int)(DamageSet (targetIndex, attakerIndex) * guard [1] / 100f);
			if (counterDamage < 1) {
				counterDamage = 1;
			}
			GlobalParam.BattleData [attakerIndex, 3] -= counterDamage;
			GlobalParam.damageUnit [attakerIndex] = 1;
			GetSkillEffect (guardSkillID, attakerIndex);
			dansionVewer.ShowDamageEffect (attakerIndex, -1, counterDamage);
			SkillTextBuild (targetIndex, attakerIndex, guardSkillID, counterDamage);
			DeadCheck (attakerIndex);
		}
	}


	/// <summary>
	/// 敵の攻撃対象。生きている前衛を優先する
	/// </summary>
	private int GetTarget ()
	{
		// Sized for the five party rows; plate positions below 3 count as front.
		int[] target = new int[5];
		int[] frontTarget = new int[5];
		int cout = 0;
		int frontCout = 0;
		for (int i = 0; i < GlobalParam.BattleData.GetLength (0) - 1; i++) {
			if (GlobalParam.BattleData [i, 6] == 0) {
				target [cout] = i;
				cout++;
				if (GlobalParam.BattleData [i, 10] < 3) {
					frontTarget [frontCout] = i;
					frontCout++;
				}
			}
		}
		// The first draw is from every living member, so a front member can still be picked in the
		// 30% case.
		int temp = target [Random.Range (0, cout)];
		if (frontCout > 0 && frontTargetRate > Random.Range (0, 10000)) {
			temp = frontTarget [Random.Range (0, frontCout)];
		}
		return temp;
	}


	/// <summary>
	/// 基本ダメージ。攻撃力と知力の高い方で攻撃し、攻撃力なら防御力(4列目)、知力なら知力で受ける
	/// </summary>
	public int DamageSet (int attakerIndex, int targetIndex)
	{
		float atkRate = 100f;
		// A state counts only while its turns-left column is above 0.
		if (GlobalParam.upState [attakerIndex, 2] > 0) {
			atkRate += GlobalParam.upState [attakerIndex, 0];
		}
		if (GlobalParam.downState [attakerIndex, 2] > 0) {
			atkRate -= GlobalParam.downState [attakerIndex, 0];
		}
		// Example: +30 and -50 give 80%. The ATK rate never drops below 10%, and the DEF rate
		// never below 0%.
		if (atkRate < 10f) {
			atkRate = 10f;
		}
		float defRate = 100f;
		if (GlobalParam.defUpState [targetIndex, 2] > 0) {
			defRate += GlobalParam.defUpState [targetIndex, 0];
		}
		if (GlobalParam.defDownState [targetIndex, 2] > 0) {
			defRate -= GlobalParam.defDownState [targetIndex, 0];
		}
		if (defRate < 0f) {
			defRate = 0f;
		}

		float power;
		float def;
		// INT is used only when it is strictly greater than ATK. Against INT, the target's INT is
		// halved here and halved again in the formula, so it counts for a quarter: INT 80 takes
		// off 20.
		if (GlobalParam.BattleData [attakerIndex, 2] > GlobalParam.BattleData [attakerIndex, 1]) {
			power = GlobalParam.BattleData [attakerIndex, 2];
			def = GlobalParam.BattleData [targetIndex, 2] / 2f;
		} else {
			power = GlobalParam.BattleData [attakerIndex, 1];
			def = GlobalParam.BattleData [targetIndex, 4];
		}
		power = power * atkRate / 100f;
		def = def * defRate / 100f;

		// Example: power 200 against defence 100 gives 180..220 - 50, so 130..170. A blow never
		// falls below a tenth of the power.
		float damage = power * Random.Range (90, 111) / 100f - def / 2f;
		// Floor example: power 100 against defence 300 gives at most 110 - 150, so the blow is 10.
		if (damage < power / 10f) {
			damage = power / 10f;
		}
		if (damage < 1f) {
			damage = 1f;
		}
		return (int)damage;
	}


	/// <summary>
	/// スキルのログ。valueはダメージ、回復量、効果の%、回数のどれか。単体で-1なら失敗、targetIndex -1は全体
	/// </summary>
	public void SkillTextBuild (int attakerIndex, int targetIndex, int skillID, int value)
	{
		// Any call, even one that writes a failure line, tells DoAction that the skill produced
		// text.
		skillTextFlg = true;
		string attakerName = GetName (attakerIndex);
		string targetName = string.Empty;
		if (targetIndex != -1) {
			targetName = GetName (targetIndex);
		}
		int skillType = SkillData.SkillDatas [skillID, 0];

		if (GlobalParam.langage == 0) {
			text += attakerName + "の[ffa500]" + SkillData.SkillNameJp [skillID] + "[-]！\n";
		} else {
			text += attakerName + " used [ffa500]" + SkillData.SkillNameEn [skillID] + "[-]!\n";
		}

		// A single-target failure prints only the skill name and the failure line; the type's own
		// line is skipped.
		if (targetIndex != -1 && value == -1) {
			if (GlobalParam.langage == 0) {
				text += "しかし" + targetName + "には効かなかった！\n";
			} else {
				text += "It didn’t work against " + targetName + "!\n";
			}
			return;
		}

		switch (skillType) {
		//攻撃
		case 0:
		// Types 0 and 24 share the damage line; with targetIndex -1, no number is shown.
		case 24:
			if (targetIndex == -1) {
				if (GlobalParam.langage == 0) {
					text += "全員に攻撃！\n";
				} else {
					text += "It attacked everyone!\n";
				}
			} else {
				text += DamageText (targetIndex, value);
			}
			break;
		//即死
		case 1:
			if (GlobalParam.langage == 0) {
				text += targetName + "の命を奪った！\n";
			} else {
				text += targetName + " was struck down at once!\n";
			}
			break;
		//回復
		case 2:
			if (GlobalParam.langage == 0) {
				if (targetIndex == -1) {
					text += "全員のHPが回復した！\n";
				} else {
					text += targetName + "のHPが[00ff55]" + value + "[-]回復した！\n";
				}
			} else {
				if (targetIndex == -1) {
					text += "Everyone’s HP was restored!\n";
				} else {
					text += targetName + " recovered [00ff55]" + value + "[-] HP!\n";
				}
			}
			break;
		//バリアー
		case 3:
			if (GlobalParam.langage == 0) {
				text += "ダメージを[fff700]" + value + "%[-]防いだ！\n";
			} else {
				text += "It blocked [fff700]" + value + "%[-] of the damage!\n";
			}
			break;
		case 4:
			// StateText turns targetIndex -1 into the whole party.
			text += StateText (targetIndex, "攻撃力", "ATK", value, true);
			break;
		case 5:
			text += StateText (targetIndex, "攻撃力", "ATK", value, false);
			break;
		case 13:
			text += StateText (targetIndex, "防御力", "DEF", value, true);
			break;
		case 14:
			text += StateText (targetIndex, "防御力", "DEF", value, false);
			break;
		case 17:
			text += StateText (targetIndex, "攻撃力と防御力", "ATK and DEF", value, false);
			break;
		//連続攻撃
		case 11:
		case 29:
			if (GlobalParam.langage == 0) {
				text += "[fff700]" + value + "[-]回連続で攻撃する！\n";
			} else {
				text += "It attacks [fff700]" + value + "[-] times in a row!\n";
			}
			break;
		//状態異常
		case 12:
		// Ailment skills show their damage first, and value is that damage.
		case 18:
		case 19:
		case 20:
			text += AilmentText (targetIndex, skillType, value);
			break;
		//吸収
		case 21:
			text += DamageText (targetIndex, value);
			if (GlobalParam.langage == 0) {
				text += attakerName + "はHPを吸収した！\n";
			} else {
				text += attakerName + " drained some HP!\n";
			}
			break;
		//反撃
		case 22:
			if (GlobalParam.langage == 0) {
				text += targetName + "に[fff700]" + value + "[-]のダメージで反撃！\n";
			} else {
				text += "It struck back at " + targetName + " for [fff700]" + value + "[-] damage!\n";
			}
			break;
		case 23:
			if (GlobalParam.langage == 0) {
				text += attakerName + "の防御力が[fff700]" + value + "%[-]上がり、HPが回復した！\n";
			} else {
				text += attakerName + "’s DEF has risen [fff700]" + value + "%[-] and HP was restored!\n";
			}
			break;
		case 25:
			if (GlobalParam.langage == 0) {
				text += targetName + "の防御力が[fff700]" + value + "%[-]下がり、体に毒が回った！\n";
			} else {
				text += targetName + "’s DEF has dropped [fff700]" + value + "%[-] and poison took hold!\n";
			}
			break;
		case 26:
			if (GlobalParam.langage == 0) {
				// Type 26 reads as a strip of the party's boosts when the enemy uses it, and as a
				// strip plus cure when a party member does.
				if (attakerIndex == 5) {
					text += "パーティーの強化の効果が消えた！\n";
				} else {
					text += targetName + "の強化を打ち消し、仲間の状態異常が治った！\n";
				}
			} else {
				if (attakerIndex == 5) {
					text += "The party’s boosts were wiped away!\n";
				} else {
					text += targetName + "’s boosts were wiped away and the party was cured!\n";
				}
			}
			break;
		//復活
		case 27:
			if (GlobalParam.langage == 0) {
				text += targetName + "が戦闘に復帰した！\n";
			} else {
				text += targetName + " is back in the fight!\n";
			}
			break;
		case 30:
			text += DamageText (targetIndex, value);
			if (GlobalParam.langage == 0) {
				text += attakerName + "のHPが回復した！\n";
			} else {
				text += attakerName + "’s HP was restored!\n";
			}
			break;
		}
	}


	private string DamageText (int targetIndex, int damage)
	{
		string temp;
		if (GlobalParam.langage == 0) {
			temp = GetName (targetIndex) + "に[fff700]" + damage + "[-]のダメージ！\n";
		} else {
			temp = GetName (targetIndex) + " took [fff700]" + damage + "[-] damage!\n";
		}
		return temp;
	}


	private string StateText (int targetIndex, string stateJp, string stateEn, int value, bool upFlg)
	{
		string temp;
		string name;
		if (GlobalParam.langage == 0) {
			if (targetIndex == -1) {
				name = "全員";
			} else {
				name = GetName (targetIndex);
			}
			if (upFlg) {
				temp = name + "の" + stateJp + "が[fff700]" + value + "%[-]上がった！\n";
			} else {
				temp = name + "の" + stateJp + "が[fff700]" + value + "%[-]下がった！\n";
			}
		} else {
			if (targetIndex == -1) {
				name = "Everyone";
			} else {
				name = GetName (targetIndex);
			}
			if (upFlg) {
				temp = name + "’s " + stateEn + " has risen [fff700]" + value + "%[-]!\n";
			} else {
				temp = name + "’s " + stateEn + " has dropped [fff700]" + value + "%[-]!\n";
			}
		}
		return temp;
	}


	/// <summary>
	/// 12麻痺 18混乱 19眠り 20毒 (otherStateの1,2,3,4)
	/// </summary>
	private string AilmentText (int targetIndex, int skillType, int value)
	{
		string temp = string.Empty;
		string stateJp;
		string stateEn;
		if (skillType == 12) {
			stateJp = "麻痺";
			stateEn = "paralysis";
		} else if (skillType == 18) {
			stateJp = "混乱";
			stateEn = "confusion";
		} else if (skillType == 19) {
			stateJp = "眠り";
			stateEn = "sleep";
		} else {
			stateJp = "毒";
			stateEn = "poison";
		}
		if (targetIndex == -1) {
			if (GlobalParam.langage == 0) {
				temp = "パーティーに" + stateJp + "の効果が広がった！\n";
			} else {
				temp = "A wave of " + stateEn + " swept over the party!\n";
			}
		} else {
			temp = DamageText (targetIndex, value);
			if (GlobalParam.langage == 0) {
				temp += GetName (targetIndex) + "は" + stateJp + "状態になった！\n";
			} else {
				temp += GetName (targetIndex) + " is now under " + stateEn + "!\n";
			}
		}
		return temp;
	}


	public void GetSkillEffect (int skillID, int targetIndex)
	{
		// Passes SkillDatas column 5 and the skill type from column 0 to the viewer.
		dansionVewer.ShowEffect (targetIndex, SkillData.SkillDatas [skillID, 5], SkillData.SkillDatas [skillID, 0], skillID);
	}


	/// <summary>
	/// HPが0以下なら戦闘不能にする。SkillMasterが同じ相手に2回呼ぶことがあるので、倒れた者には何もしない
	/// </summary>
	public void DeadCheck (int targetIndex)
	{
		// Only a living row with HP at or below 0 is changed, so a second call for the same row
		// does nothing.
		if (GlobalParam.BattleData [targetIndex, 6] == 0 && GlobalParam.BattleData [targetIndex, 3] <= 0) {
			// HP stays at exactly 0: the revive skill looks for state -1 with HP 0.
			GlobalParam.BattleData [targetIndex, 3] = 0;
			GlobalParam.BattleData [targetIndex, 6] = -1;
			if (targetIndex == 5) {
				// From here on BattleLogGenerate returns the label text instead of acting.
				battleEndFlg = true;
				if (GlobalParam.langage == 0) {
					deadText += "[FF4500]" + EnemyName () + "を倒した！[-]\n";
				} else {
					deadText += "[FF4500]You defeated " + EnemyName () + "![-]\n";
				}
				deadEnemyID = GlobalParam.BattleData [5, 0];
				// The drop is chosen now, while row 5 still holds the beaten enemy, and handed
				// over with its ID one second later.
				dropItemID = DropItemChoice ();
				// DeadEnemy may put the demon king's first line on the label, so it waits until
				// this log has been shown.
				Invoke ("CallDeadEnemy", 1f);
			} else {
				// The party totals lose the fallen member's share: one live member, its column 4
				// from toratTec, and its saved level from toratLevel.
				GlobalParam.liveMember--;
				GlobalParam.toratTec -= GlobalParam.BattleData [targetIndex, 4];
				int unitIndex = GetState.CheckUnitIDIndex (GlobalParam.BattleData [targetIndex, 0]);
				GlobalParam.toratLevel -= GetState.unitDataList [unitIndex].LV;
				// Positions below 3 are front, as in GetTarget.
				if (GlobalParam.BattleData [targetIndex, 10] < 3) {
					battleControoler.frontUnitCount--;
				}
				if (GlobalParam.langage == 0) {
					deadText += "[FF4500]" + GetName (targetIndex) + "は力尽きた！[-]\n";
				} else {
					deadText += "[FF4500]" + GetName (targetIndex) + " has become unable to fight![-]\n";
				}
				battleControoler.SoundPlay (31);
				// Only when no member is left does the battle end and GAMEOVER become the next
				// step.
				if (GlobalParam.liveMember <= 0) {
					battleEndFlg = true;
					if (GlobalParam.langage == 0) {
						deadText += "[ff0000]パーティーは全滅した…[-]\n";
					} else {
						deadText += "[ff0000]The whole party has fallen…[-]\n";
					}
					GlobalParam.nextStep = GlobalParam.STEP.GAMEOVER;
				}
			}
		}
	}


	private void CallDeadEnemy ()
	{
		battleControoler.DeadEnemy (deadEnemyID, dropItemID);
	}


	/// <summary>
	/// 倒した敵が落とすアイテム。-1で宝箱なし
	/// </summary>
	private int DropItemChoice ()
	{
		int itemID = -1;
		int enemyID = GlobalParam.BattleData [5, 0];
		int rareID;
		int dropRate;
		if (GlobalParam.DansionSpecialFlg) {
			rareID = MonsterData.MonstarDBData [enemyID, 8];
			dropRate = MonsterData.MonstarDBData [enemyID, 9];
			// BattleControoler gives the demon king's own item (2073) itself.
			if (enemyID >= 47) {
				dropRate = 0;
			}
		} else {
			rareID = MonsterData.MonsterDatas [enemyID, 5];
			dropRate = MonsterData.MonsterDatas [enemyID, 6];
		}
		// 10000 beats every roll, which stops at 9999, so a boss or leader always leaves a chest.
		if (bossBattleFlg || GlobalParam.spEnemyFlg) {
			dropRate = 10000;
		}
		// Same rarity as the chest BattleControoler shows for a leader or a late devil-hole wave.
		if (GlobalParam.spEnemyFlg || SPDansionReport.enemyCount >= 4) {
			rareID = 3;
		}
		// The temple's small luck (MagicEffect 1) doubles the chance of a chest.
		if (PlayerPrefs.GetInt ("MagicEffect") == 1) {
			// For example, 1500 becomes 3000; a rate pushed past 10000 is simply certain.
			dropRate *= 2;
		}
		if (dropRate > Random.Range (0, 10000)) {
			itemID = AddItem (GetDoropItem.GetDropItemID (rareID));
		}
		return itemID;
	}


	private int AddItem (int itemID)
	{
		// Writes at the next free slot and then advances. Once the 50 slots are full, the count
		// stays at 49 with itemOverFlg set, so each later item goes into the last slot while the
		// rarity counts still rise.
		GlobalParam.getItemID [GlobalParam.getItemCount] = itemID;
		if (ItemData.ItemDatas [itemID, 4] == 0) {
			GlobalParam.getcommonItemNum++;
		}
		if (ItemData.ItemDatas [itemID, 4] == 1) {
			GlobalParam.getUncommonItemNum++;
		}
		if (ItemData.ItemDatas [itemID, 4] == 2) {
			GlobalParam.getRareItemNum++;
		}
		if (ItemData.ItemDatas [itemID, 4] == 3) {
			GlobalParam.getSRareItemNum++;
		}
		if (ItemData.ItemDatas [itemID, 4] == 4) {
			GlobalParam.getRegendItemNum++;
		}
		GlobalParam.getItemCount++;
		if (GlobalParam.getItemCount >= GlobalParam.getItemID.GetLength (0)) {
			GlobalParam.getItemCount = GlobalParam.getItemID.GetLength (0) - 1;
			GlobalParam.itemOverFlg = true;
		}
		return itemID;
	}


	/// <summary>
	/// ぶんどる。1回の戦闘で1回だけ盗める
	/// </summary>
	/// <returns>盗んだアイテムID、なければ-1</returns>
	public int CheckDropItem ()
	{
		int itemID = -1;
		// A second steal in the same battle returns -1, which GetItemInBattleText reports as
		// nothing stolen.
		if (!stealFlg) {
			stealFlg = true;
			int rareID;
			// The special dungeon reads rarity from MonstarDBData column 8 and the normal one from
			// MonsterDatas column 5, as DropItemChoice does.
			if (GlobalParam.DansionSpecialFlg) {
				rareID = MonsterData.MonstarDBData [GlobalParam.BattleData [5, 0], 8];
			} else {
				rareID = MonsterData.MonsterDatas [GlobalParam.BattleData [5, 0], 5];
			}
			itemID = AddItem (GetDoropItem.GetDropItemID (rareID));
		}
		return itemID;
	}


	public void GetItemInBattleText (int itemID)
	{
		if (itemID != -1) {
			text += setting.reportTorejarLog.GetItemInBattleText (itemID);
		} else {
			if (GlobalParam.langage == 0) {
				text += "しかし何も盗めなかった！\n";
			} else {
				text += "But nothing was stolen!\n";
			}
		}
	}


	/// <summary>
	/// 逃げるボタン。逃げるほど成功率が下がり、敵を倒すと戻る
	/// </summary>
	public void Escape ()
	{
		int rate = escapeRate - GlobalParam.escapeSuccesNum * escapeDownRate;
		if (rate > Random.Range (0, 10000)) {
			// Each success lowers the next escape's chance by 15 points.
			GlobalParam.escapeSuccesNum++;
			if (GlobalParam.langage == 0) {
				text = "うまく逃げ切った！";
			} else {
				text = "You got away safely!";
			}
			objectSprite.DeadAction ();
			battleControoler.CallEndEvent (1);
		} else {
			if (GlobalParam.langage == 0) {
				text = "逃げられなかった！";
			} else {
				text = "You couldn’t get away!";
			}
			// The enemy gets the first move.
			actionIndex = 5;
			GlobalParam.StartEventFlg = true;
		}
		battleControoler.messageText.text = text;
	}


	/// <summary>
	/// 行動した者の状態変化の残りターンを減らす
	/// </summary>
	private void StateTurnCount (int index)
	{
		// Only the counts fall. The amounts stay, but DamageSet and the ailment checks ignore them
		// once the count is 0.
		if (GlobalParam.upState [index, 2] > 0) {
			GlobalParam.upState [index, 2]--;
		}
		if (GlobalParam.downState [index, 2] > 0) {
			GlobalParam.downState [index, 2]--;
		}
		if (GlobalParam.defUpState [index, 2] > 0) {
			GlobalParam.defUpState [index, 2]--;
		}
		if (GlobalParam.defDownState [index, 2] > 0) {
			GlobalParam.defDownState [index, 2]--;
		}
		if (GlobalParam.otherState [index, 2] > 0) {
			GlobalParam.otherState [index, 2]--;
		}
	}


	private string GetName (int index)
	{
		string name;
		if (index == 5) {
			name = EnemyName ();
		} else if (GlobalParam.langage == 0) {
			// Party names come from UnitData by the unit ID in column 0.
			name = UnitData.UnitNameJp [GlobalParam.BattleData [index, 0]];
		} else {
			name = UnitData.UnitNameEn [GlobalParam.BattleData [index, 0]];
		}
		return name;
	}


	private string EnemyName ()
	{
		string name;
		int enemyID = GlobalParam.BattleData [5, 0];
		if (GlobalParam.DansionSpecialFlg) {
			// Special-dungeon enemies carry a level of SpecialDansionID + 21; for example, ID 10
			// shows "LV31 ".
			name = "LV" + (GlobalParam.SpecialDansionID + 21).ToString () + " ";
			if (GlobalParam.langage == 0) {
				name += MonsterData.SPMonstarNameJp [enemyID];
			} else {
				name += MonsterData.SPMonstarNameEn [enemyID];
			}
		} else {
			if (GlobalParam.langage == 0) {
				name = MonsterData.MonsterNameJP [enemyID];
			} else {
				name = MonsterData.MonsterNameEn [enemyID];
			}
		}
		// A leader gets the suffix in both languages, after the level and name.
		if (GlobalParam.spEnemyFlg) {
			if (GlobalParam.langage == 0) {
				name += "リーダー";
			} else {
				name += " Leader";
			}
		}
		return name;
	}
}
