/*
 * Runs one trap encounter in a dungeon log. InstanceTrapData builds a weighted trap table, and
 * BuidlTorapData picks a trap from it, lists the party members who can try, and returns the
 * opening line. After the move ends, CallMoveEnd lets the event start. Each DetealLogTextGenerate
 * call then returns one log chunk: either one member's disarm attempt, or, once every challenger
 * has failed, one firing of the trap, repeated until trapPlayNum runs out. State is shared through
 * GlobalParam tables and the fields below, so the calls must come in this order.
 */
using UnityEngine;
using System.Collections.Generic;

public class ReportTrapLog : MonoBehaviour
{
	public List<EnemyDataList> enemyDataList = new List<EnemyDataList>();

	public List<LogDataList> logDataList = new List<LogDataList>();

	/// <summary>
	/// Sum of every weight added by InstanceTrapData. It is the exclusive upper bound of the roll
	/// in TrapChoice.
	/// </summary>
	private int maxEncountPar;

	/// <summary>
	/// Set by DoAdciton when the last challenger fails. While it is true, DetealLogTextGenerate
	/// fires the trap instead of trying another member. EndEvent clears it.
	/// </summary>
	private bool trapStartFlg;

	/// <summary>
	/// Starts at GlobalParam.liveMember and drops by one per failed attempt. The trap fires only
	/// when it reaches exactly 0.
	/// </summary>
	private int chalengeMember;

	public BattleControoler battleControoler;

	/// <summary>
	/// Set by CallMoveEnd for ordinary traps and cleared by EndEvent.
	/// </summary>
	public bool startEventFlg;

	public DansionVewer dansionVewer;

	public SettingManerger setting;

	/// <summary>
	/// Position in logDataList where the next attempt scan starts, so each member is tried at most
	/// once per encounter.
	/// </summary>
	private int tryCount;

	private int trapID;

	/// <summary>
	/// Shared buffer. DoAdciton fills it and SuccessEvent appends to it, so success-event lines end
	/// up in DoAdciton's return value.
	/// </summary>
	private string text;

	/// <summary>
	/// Last single target chosen in TrapStart. Case 4 reuses whatever value it still holds.
	/// </summary>
	private int targetIndex;

	/// <summary>
	/// Remaining trap firings, loaded from column 6 of the chosen trap row. Each TrapStart call
	/// lowers it by one.
	/// </summary>
	public int trapPlayNum;



	/// <summary>
	/// Misssion用敵ID、出現率データの作成
	/// </summary>
	public void InstanceTrapData ()
	{
		// Must run before TrapChoice, because both the table and the weight sum are rebuilt here
		// from scratch.
		maxEncountPar = 0;
		enemyDataList.Clear ();
		for (int i = 0; i < MissionData.MissionTrapEncount.GetLength (0); i++) {
			// Row 8 is added only when DansionSpecialFlg is set. Otherwise it can never be rolled,
			// and its weight stays out of maxEncountPar.
			if (i == 8) {
				if (GlobalParam.DansionSpecialFlg) {
					enemyDataList.Add (new EnemyDataList (8,MissionData.MissionTrapEncount [8]));
					maxEncountPar += MissionData.MissionTrapEncount [8];
				}
			} else {
				enemyDataList.Add (new EnemyDataList (i,MissionData.MissionTrapEncount [i]));
				maxEncountPar += MissionData.MissionTrapEncount [i];
			}
		}
	}



	public string BuidlTorapData ()
	{
		// Resets per-encounter state in this order: candidate list, attempt cursor, then the trap
		// pick. InstanceTrapData must already have filled enemyDataList.
		logDataList.Clear ();
		SetTryMemberData ();
		tryCount = 0;
		trapID = TrapChoice ();
		// Firing count for this trap. DetealLogTextGenerate ends the event when TrapStart brings
		// it to 0.
		trapPlayNum = TrapData.TrapDatas [trapID, 6];
		battleControoler.ShowTrap (trapID);
		battleControoler.MustMove (16f,1.2f);
		text = string.Empty;
		// Any langage value other than 0 gets the English text.
		if (GlobalParam.langage == 0) {
			if (trapID == 8) {
				text = "汚染された泉を発見した！";
			} else if (GlobalParam.DansionSpecialFlg) {
				text = "マジックトラップだ！";
			}else {
				text = "仕掛け扉だ！";
			}	
		} else {
			if (trapID == 8) {
				text = "You found a polluted fountain!";
			} else if (GlobalParam.DansionSpecialFlg) {
				text = "It’s a magic-trap!";
			} else {
				text = "It’s a trapdoor!";
			}
		}
		return text;
	}


	public void CallMoveEnd ()
	{
		// Trap 8 waits for the player's choice through the judge button. Other traps just flag the
		// event as started.
		if (trapID == 8) {
			dansionVewer.ShowJugeButton (1);
		} else {
			startEventFlg = true;
		}

	}


	public string DetealLogTextGenerate ()
	{
		text = string.Empty;
		// When the trap is armed, each call fires it once. The event closes only after the last
		// firing.
		if (trapStartFlg) {
			text = TrapStart (trapID);
			if (trapPlayNum == 0) {
				EndEvent ();
			}
		} else {
			// Starts at tryCount and stops at the first member whose column 6 is still 0. If
			// nobody qualifies, the text stays empty and tryCount does not move.
			for (int i = tryCount; i < logDataList.Count; i++) {
				//生存してるメンバー かつ　罠発見でないか
				if(GlobalParam.BattleData [logDataList [i].DataIndex, 6] == 0){
					text += DoAdciton (i);
					tryCount = i + 1;
					break;
				}
			}
		}
		return text;
	}



	/// <summary>
	/// Misssion用に挑戦メンバーのデータの作成
	/// </summary>
	private void SetTryMemberData ()
	{
		// The challenger count comes from liveMember, while the list below is filtered on its own.
		// The two values are not tied to each other here.
		chalengeMember = GlobalParam.liveMember;
		logDataList.Clear ();
		for (int i = 0; i < GlobalParam.BattleData.GetLength(0); i++) {
			// A row joins only if column 6 is 0 and it is not row 5. The LogDataList keeps the row
			// index as DataIndex for later lookups.
			if (GlobalParam.BattleData [i, 6] == 0 && i != 5) {
				logDataList.Add (new LogDataList (GlobalParam.BattleData [i, 0], GlobalParam.BattleData [i, 4], i, 0));
			}
		}
	}


	public int TrapChoice ()
	{
		int choiseTrapID = 0;
		int currentMaxPar = 0;
		// Weighted pick by running sum. For example, with weights 10, 30, 60 (max 100) and a roll
		// of 35, the running sum goes 10 and then 40. Since 40 > 35, the second entry's ID is
		// returned. If maxEncountPar is 0, Random.Range(0, 0) returns 0 and the method falls back
		// to ID 0.
		int randPar = Random.Range (0, maxEncountPar); // 0～max-1
		for (int i = 0; i < enemyDataList.Count; i++) {
			currentMaxPar += enemyDataList [i].par;
			if (currentMaxPar > randPar) {
				choiseTrapID = enemyDataList [i].ID;
				break;
			}
		}
		return choiseTrapID;
	}


	/// <summary>
	/// 罠の解除を試みる
	/// </summary>
	/// <returns>解除結果のログ</returns>
	private string DoAdciton (int index)
	{
		int dataIndex;
		string name;
		string trapName = string.Empty;
		text = string.Empty;
		dataIndex = logDataList [index].DataIndex;
		// Marks this unit as having acted, before the result is known.
		GlobalParam.actionUnit [dataIndex] = 1;

		if (GlobalParam.langage == 0) {
			name = UnitData.UnitNameJp [GlobalParam.BattleData [dataIndex, 0]];
			if (trapID != 8) {
				trapName = TrapData.TrapNameJP [trapID];
			}
		} else {
			name = UnitData.UnitNameEn [GlobalParam.BattleData [dataIndex, 0]];
			if (trapID != 8) {
				trapName = TrapData.TrapNameEn [trapID];
			}
		}

		int addEventID = -1;

		// On failure the challenger count drops and a failure line is added. The trap is not
		// triggered until every challenger has failed.
		bool sccsec = CheckTrapSccsec (dataIndex);
		if (!sccsec) {
			chalengeMember--;
			//失敗
			if (GlobalParam.langage == 0) {
				if (trapID == 8) {
					text += name + "は泉の浄化に失敗！\n";
				} else if (GlobalParam.DansionSpecialFlg){
					text += name + "はマジックトラップの解除に失敗！\n";
				} else {
					text += name + "は仕掛け扉の解除に失敗！\n";
				}
			} else {
				if (trapID == 8) {
					text += name + " failed to cleanse the fountain!\n";
				} else if (GlobalParam.DansionSpecialFlg){
					text += name + " has failed to deactivate the magic-trap!\n";
				} else {
					text += name + " has failed to deactivate the trapdoor!\n";
				}
			}
			battleControoler.SoundPlay (29);
		}
		//成功

		if (sccsec) {
			//技所持者
			if (SkillData.SkillDatas [GlobalParam.BattleData [dataIndex, 5], 3] == 3) {
				if (trapID != 8) {
					addEventID = CheckSkills (dataIndex);
				}
			}
			if (GlobalParam.langage == 0) {
				if (trapID == 8) {
					text += name + "は泉の浄化に成功！\n";
				} else if (GlobalParam.DansionSpecialFlg){
					text += name + "はマジックトラップの解除に成功！\n";
				} else {
					text += name + "は仕掛け扉の解除に成功！\n";
				}
			} else {
				if (trapID == 8) {
					text += name + " succeeded to cleanse the fountain!\n";
				} else if (GlobalParam.DansionSpecialFlg){
					text += name + " has succeeded in deactivating the magic-trap!\n";
				} else {
					text += name + " has succeeded in deactivating the trapdoor!\n";
				}
			}


			// The fountain always rolls a success event, because successEventIDChoice returns 0, 1
			// or 2. Other traps play sound 28 and rely only on the skill roll.
			if (trapID == 8) {
				addEventID = successEventIDChoice ();
			} else {
				battleControoler.SoundPlay (28);
			}

			// Both branches end the event, so any success finishes the encounter. SuccessEvent
			// runs first so that its lines are appended to text before it is returned.
			if (addEventID >= 0) {
				SuccessEvent (addEventID);
				EndEvent ();
			} else {
				EndEvent ();
			}
		} else {
			//ダメージtrap発動

			if (chalengeMember == 0) {
				if (GlobalParam.langage == 0) {
					if (trapID == 8) {
						text += "汚染された泉の水を浴びてしまった！\n";
					} else {
						text += trapName + "の罠が発動してしまった！\n";
					}
				} else {
					if (trapID == 8) {
						text += "You were splashed with water from the polluted fountain!\n";
					} else {
						text += "The " + trapName + " trap has been activated!\n";
					}
				}
				trapStartFlg = true;
			}
		}
		return text;
	}


	/// <summary>
	/// Trapを解除できるか判定
	/// </summary>
	/// <returns><c>true</c>, if trap sccsec was checked, <c>false</c> otherwise.</returns>
	/// <param name="tryMemberIndex">Try member index.</param>
	private bool CheckTrapSccsec (int tryMemberIndex)
	{
		bool temp = false;
		// Compares the unit's column 4 squared against a scaled trap defence. For example, a value
		// of 10 gives a roll in 0..99. A mission level of 5 with trap column 3 at 200 gives tapDef
		// = 5*5*200/100 = 50, and the defence roll falls in 12..49. The attempt succeeds only if
		// the first roll is strictly greater, so a column 4 value of 0 always fails.
		int unitTecAtk = GlobalParam.BattleData [tryMemberIndex, 4] * GlobalParam.BattleData [tryMemberIndex, 4];
		int rand1 = Random.Range (0, unitTecAtk);
		int tapDef = 0;
		if (GlobalParam.DansionSpecialFlg) {
			// Integer division groups special dungeon IDs in threes. For example, ID 7 gives floor
			// 2 and index 9, clamped to the last row of baseParam.
			int floor = (GlobalParam.SpecialDansionID) / 3;
			int levelIndex = floor * 4 + 1;
			if (levelIndex > SPDansionReport.baseParam.GetLength (0) - 1) {
				levelIndex = SPDansionReport.baseParam.GetLength (0) - 1;
			}
			float enemyLevel = SPDansionReport.baseParam [levelIndex, 3];
			tapDef = (int)(enemyLevel * enemyLevel * TrapData.TrapDatas [trapID, 3] / 100f);
		} else {
			tapDef = (int)(MissionData.MissionDatas [GlobalParam.MissionID, 3] * MissionData.MissionDatas [GlobalParam.MissionID, 3] * TrapData.TrapDatas [trapID, 3] / 100f);
		}
		int rand2 = Random.Range ((int)(tapDef / 4f), tapDef);
		if (rand1 > rand2) {
			temp = true;
		}
		return temp;
	}


	/// <summary>
	/// Takes a unit out of play. It marks column 6 as -1, lowers liveMember and the tec and level
	/// totals, and lowers frontUnitCount when column 10 is below 3. It moves to GAMEOVER once no
	/// live members remain. The caller clamps HP to 0 afterwards.
	/// </summary>
	private string DeadCheck (int targetIndex)
	{
		GlobalParam.BattleData [targetIndex, 6] = -1;
		GlobalParam.liveMember--;
		GlobalParam.toratTec -= GlobalParam.BattleData [targetIndex, 4];
		int unitIndex = GetState.CheckUnitIDIndex (GlobalParam.BattleData [targetIndex, 0]);
		GlobalParam.toratLevel -= GetState.unitDataList [unitIndex].LV;
		if (GlobalParam.BattleData [targetIndex, 10] < 3) {
			battleControoler.frontUnitCount--;
		}
		string temp = string.Empty;
		string name = string.Empty;
		if (GlobalParam.langage == 0) {
			name = UnitData.UnitNameJp [GlobalParam.BattleData [targetIndex, 0]];
			temp = "[FF4500]" + name + "は力尽きた！[-]\n";
		} else {
			name = UnitData.UnitNameEn [GlobalParam.BattleData [targetIndex, 0]];
			temp = "[FF4500]" + name + " has become unable to fight![-]\n";
		}
		battleControoler.SoundPlay (31);
		if (GlobalParam.liveMember <= 0) {
			GlobalParam.nextStep = GlobalParam.STEP.GAMEOVER;
		}
		return temp;
	}


	private int GetTarget ()
	{
		int[] target = new int[5];
		int cout = 0;
		int temp = 0;
		// Collects rows with column 6 equal to 0, skipping the last row, into a five-slot buffer,
		// then picks one uniformly. With no candidates, Random.Range(0, 0) returns 0 and row 0 is
		// used.
		for (int i = 0; i < GlobalParam.BattleData.GetLength (0) - 1; i++) {
			if (GlobalParam.BattleData [i, 6] == 0) {
				target [cout] = i;
				cout++;
			}
		}
		int rand = Random.Range (0, cout);
		temp = target [rand];
		return temp;
	}


	public string TrapStart (int _trapID)
	{
		int rate = 5000;
		int rateTurn = 2;
		string name = string.Empty;
		// Column 0 of the trap row picks the effect. The fountain instead rolls effect 5, 6 or 7,
		// because the int Random.Range excludes 8.
		int choice = TrapData.TrapDatas [_trapID, 0];
		if (_trapID == 8) {
			choice = Random.Range (5, 8);
		}
		int rand2 = Random.Range (0, 10000);
		string temp = string.Empty;
		if (GlobalParam.DansionSpecialFlg) {
			battleControoler.StartTrapEff (1);
		} else {
			battleControoler.StartTrapEff (0);
		}

		switch (choice) {
		//ダメージ
		case 0:
			// Column 2 of the trap row selects the scope: 0 hits one random target, anything else
			// hits every qualifying member except row 5.
			if (TrapData.TrapDatas [_trapID, 2] == 0) {
				targetIndex = GetTarget ();
				// Damage is a percentage of max HP, truncated. For example, max HP 200 with column
				// 1 at 15 gives 30 damage.
				int damage = (int)(GlobalParam.maxHP [targetIndex] * (TrapData.TrapDatas [_trapID,1]) / 100f);
				GlobalParam.BattleData [targetIndex, 3] -= damage;
				name = string.Empty;
				if (GlobalParam.langage == 0) {
					name = UnitData.UnitNameJp [GlobalParam.BattleData [targetIndex, 0]];
					temp += name + "は[fff700]" + damage + "[-]のダメージ！\n";
				} else {
					name = UnitData.UnitNameEn [GlobalParam.BattleData [targetIndex, 0]];
					temp += name + " has suffered [fff700]" + damage + "[-] hits of damage!\n";
				}
				GlobalParam.damageUnit [targetIndex] = 1;
				dansionVewer.ShowDamageEffect (targetIndex, TrapData.TrapDatas [_trapID, 5],damage);
				//戦闘不能
				if (GlobalParam.BattleData [targetIndex, 3] <= 0) {
					temp += DeadCheck (targetIndex);
					GlobalParam.BattleData [targetIndex, 3] = 0;
				} else if (GlobalParam.autoFlg && targetIndex != 5 && GlobalParam.BattleData [targetIndex, 3] <= GlobalParam.maxHP [targetIndex] * 0.45f) {
					if (GlobalParam.bloodNum > 0) {
						battleControoler.InvokeCallBloodRecover (targetIndex, 0.5f);
					}
				}
			} else {
				if (GlobalParam.langage == 0) {
					temp += "全員にダメージ！\n";
				} else {
					temp += "Everyone has suffered damage!\n";
				}
				for (int i = 0; i < GlobalParam.BattleData.GetLength (0); i++) {
					if (GlobalParam.BattleData [i, 6] == 0 && i != 5) {
						int damage = (int)(GlobalParam.maxHP [i] * (TrapData.TrapDatas [_trapID,1]) / 100f);
						GlobalParam.BattleData [i, 3] -= damage;
						GlobalParam.damageUnit [i] = 1;
						dansionVewer.ShowDamageEffect (i, TrapData.TrapDatas [_trapID, 5],damage);
						//戦闘不能
						if (GlobalParam.BattleData [i, 3] <= 0) {
							temp += DeadCheck (i);
							GlobalParam.BattleData [i, 3] = 0;
						} else if (GlobalParam.autoFlg && GlobalParam.BattleData [i, 3] <= GlobalParam.maxHP [i] * 0.45f) {
							if (GlobalParam.bloodNum > 0) {
								battleControoler.InvokeCallBloodRecover (i, 0.5f);
							}
						}
					}
				}
			}
			break;
		//攻撃力下
		case 1:
			int atk = TrapData.TrapDatas [_trapID, 1];
			if (TrapData.TrapDatas [_trapID, 2] == 0) {
				targetIndex = GetTarget ();
				name = string.Empty;
				if (GlobalParam.langage == 0) {
					name = UnitData.UnitNameJp [GlobalParam.BattleData [targetIndex, 0]];
					temp += name + "の攻撃力が[fff700]" + atk + "%[-]下がった！\n";
				} else {
					name = UnitData.UnitNameEn [GlobalParam.BattleData [targetIndex, 0]];
					temp += name + "’s ATK has dropped [fff700]" + atk + "%[-]!\n";
				}
				GlobalParam.damageUnit [targetIndex] = 1;
				// The debuff percentage stacks on each hit. The duration is set to 3 only when no
				// duration is running, so repeat hits do not extend it.
				GlobalParam.downState [targetIndex, 0] += atk;
				dansionVewer.ShowEffect (targetIndex, TrapData.TrapDatas [_trapID, 5],5,-1);
				if (GlobalParam.downState [targetIndex, 2] == 0) {
					GlobalParam.downState [targetIndex, 2] = 3;
				}
			} else {
				if (GlobalParam.langage == 0) {
					temp += "全員の攻撃力が[fff700]" + atk + "%[-]下がった！\n";
				} else {
					temp += "Everyone’s ATK has dropped [fff700]" + atk + "%[-]!\n";
				}
				for (int i = 0; i < GlobalParam.downState.GetLength(0); i++) {
					if (GlobalParam.BattleData [i, 6] == 0 && i != 5) {
						GlobalParam.damageUnit [i] = 1;
						GlobalParam.downState [i, 0] += atk;
						dansionVewer.ShowEffect (i, TrapData.TrapDatas [_trapID, 5],5,-1);
						if (GlobalParam.downState [i, 2] == 0) {
							GlobalParam.downState [i, 2] = 3;
						}
					}
				}
			}
			break;
		//防御力下
		case 2:
			int def = TrapData.TrapDatas [_trapID, 1];
			if (TrapData.TrapDatas [_trapID, 2] == 0) {
				targetIndex = GetTarget ();
				name = string.Empty;
				if (GlobalParam.langage == 0) {
					name = UnitData.UnitNameJp [GlobalParam.BattleData [targetIndex, 0]];
					temp += name + "の防御力が[fff700]" + def + "%[-]下がった！\n";
				} else {
					name = UnitData.UnitNameEn [GlobalParam.BattleData [targetIndex, 0]];
					temp += name + "’s DEF has dropped [fff700]" + def + "%[-]!\n";
				}
				GlobalParam.damageUnit [targetIndex] = 1;
				GlobalParam.defDownState [targetIndex, 0] += def;
				dansionVewer.ShowEffect (targetIndex, TrapData.TrapDatas [_trapID, 5],14,-1);
				if (GlobalParam.defDownState [targetIndex, 2] == 0) {
					GlobalParam.defDownState [targetIndex, 2] = 3;
				}
			} else {
				if (GlobalParam.langage == 0) {
					temp += "全員の防御力が[fff700]" + def + "%[-]下がった！\n";
				} else {
					temp += "Everyone’s DEF has dropped [fff700]" + def + "%[-]!\n";
				}
				for (int i = 0; i < GlobalParam.downState.GetLength(0); i++) {
					if (GlobalParam.BattleData [i, 6] == 0 && i != 5) {
						GlobalParam.damageUnit [i] = 1;
						GlobalParam.defDownState [i, 0] += def;
						dansionVewer.ShowEffect (i, TrapData.TrapDatas [_trapID, 5],14,-1);
						if (GlobalParam.defDownState [i, 2] == 0) {
							GlobalParam.defDownState [i, 2] = 3;
						}
					}
				}
			}
			break;
		//攻撃力　防御力下
		case 3:
			int atkdef = TrapData.TrapDatas [_trapID, 1];
			if (TrapData.TrapDatas [_trapID, 2] == 0) {
				targetIndex = GetTarget ();
				name = string.Empty;
				if (GlobalParam.langage == 0) {
					name = UnitData.UnitNameJp [GlobalParam.BattleData [targetIndex, 0]];
					temp += name + "の攻撃力と防御力が[fff700]" + atkdef + "%[-]下がった！\n";
				} else {
					name = UnitData.UnitNameEn [GlobalParam.BattleData [targetIndex, 0]];
					temp += name + "’s ATK and DEF has dropped [fff700]" + atkdef + "%[-]!\n";
				}
				GlobalParam.damageUnit [targetIndex] = 1;
				GlobalParam.downState [targetIndex, 0] += atkdef;
				GlobalParam.defDownState [targetIndex, 0] += atkdef;
				dansionVewer.ShowEffect (targetIndex, TrapData.TrapDatas [_trapID, 5],17,-1);
				if (GlobalParam.downState [targetIndex, 2] == 0) {
					GlobalParam.downState [targetIndex, 2] = 3;
				}
				if (GlobalParam.defDownState [targetIndex, 2] == 0) {
					GlobalParam.defDownState [targetIndex, 2] = 3;
				}
			} else {
				if (GlobalParam.langage == 0) {
					temp += "全員の攻撃力と防御力が[fff700]" + atkdef + "%[-]下がった！\n";
				} else {
					temp += "Everyone’s ATK and DEF has dropped [fff700]" + atkdef + "%[-]!\n";
				}
				for (int i = 0; i < GlobalParam.downState.GetLength(0); i++) {
					if (GlobalParam.BattleData [i, 6] == 0 && i != 5) {
						GlobalParam.damageUnit [i] = 1;
						GlobalParam.downState [i, 0] += atkdef;
						GlobalParam.defDownState [i, 0] += atkdef;
						dansionVewer.ShowEffect (i, TrapData.TrapDatas [_trapID, 5],17,-1);
						if (GlobalParam.downState [i, 2] == 0) {
							GlobalParam.downState [i, 2] = 3;
						}
						if (GlobalParam.defDownState [i, 2] == 0) {
							GlobalParam.defDownState [i, 2] = 3;
						}
					}
				}
			}
			break;
		//消えちゃうGold
		case 4:
			if (GlobalParam.langage == 0) {
				temp += "見つけたGoldが全て消え去った！\n";
			} else {
				temp += "All of the Gold has disappeared!\n";
			}
			// Wipes all gold gathered so far. The effect is shown at whatever targetIndex held
			// last.
			GlobalParam.getGold = 0;
			dansionVewer.ShowEffect (targetIndex, TrapData.TrapDatas [_trapID, 5],18,-1);
			break;
		//麻痺
		case 5:
			rate = 5000;
			rateTurn = 2;
			// Each eligible member has a 5000-in-10000 (50%) chance to be paralysed for rateTurn
			// turns.
			for (int i = 0; i < GlobalParam.otherState.GetLength(0); i++) {
				if (GlobalParam.BattleData [i, 6] == 0 && i != 5) {
					int rand = Random.Range (0, 10000);
					if (rate > rand) {
						GlobalParam.otherState [i, 0] = 1;
						GlobalParam.damageUnit [i] = 1;
						dansionVewer.ShowEffect (i,11,12,0);
						GlobalParam.otherState [i, 2] = rateTurn;
					}
					name = string.Empty;
					if (GlobalParam.langage == 0) {
						name = UnitData.UnitNameJp [GlobalParam.BattleData [i, 0]];
					} else {
						name = UnitData.UnitNameEn [GlobalParam.BattleData [i, 0]];
					}
					// The message checks the state after the roll. A member who already had state
					// 1 is reported as affected even if this roll missed.
					if (GlobalParam.otherState [i, 0] != 1) {
						if (GlobalParam.langage == 0) {
							temp += name + "には効かなかった！\n";
						} else {
							temp += "It didn’t work against " + name + "!\n";
						}
					} else {
						if (GlobalParam.langage == 0) {
							temp += name + "は体が麻痺した！\n";
						} else {
							temp += name + "’s body is paralyzed!\n";
						}
					}
				}
			}
			break;
		//混乱
		case 6:
			rate = 5000;
			rateTurn = 2;
			// Same as case 5 but sets state 2, with its own effect ids.
			for (int i = 0; i < GlobalParam.otherState.GetLength(0); i++) {
				if (GlobalParam.BattleData [i, 6] == 0 && i != 5) {
					int rand = Random.Range (0, 10000);
					if (rate > rand) {
						GlobalParam.otherState [i, 0] = 2;
						GlobalParam.damageUnit [i] = 1;
						dansionVewer.ShowEffect (i,12,18,0);
						GlobalParam.otherState [i, 2] = rateTurn;
					}
					name = string.Empty;
					if (GlobalParam.langage == 0) {
						name = UnitData.UnitNameJp [GlobalParam.BattleData [i, 0]];
					} else {
						name = UnitData.UnitNameEn [GlobalParam.BattleData [i, 0]];
					}
					if (GlobalParam.otherState [i, 0] != 2) {
						if (GlobalParam.langage == 0) {
							temp += name + "には効かなかった！\n";
						} else {
							temp += "It didn’t work against " + name + "!\n";
						}
					} else {
						if (GlobalParam.langage == 0) {
							temp += name + "はパニック状態に陥った！\n";
						} else {
							temp += name + " is in a state of panic!！\n";
						}
					}

				}
			}
			break;
		//毒
		case 7:
			rate = 5000;
			rateTurn = 2;
			// Same pattern again, setting state 4.
			for (int i = 0; i < GlobalParam.otherState.GetLength(0); i++) {
				if (GlobalParam.BattleData [i, 6] == 0 && i != 5) {
					int rand = Random.Range (0, 10000);
					if (rate > rand) {
						GlobalParam.otherState [i, 0] = 4;
						GlobalParam.damageUnit [i] = 1;
						dansionVewer.ShowEffect (i,14,20,0);
						GlobalParam.otherState [i, 2] = rateTurn;
					}
					name = string.Empty;
					if (GlobalParam.langage == 0) {
						name = UnitData.UnitNameJp [GlobalParam.BattleData [i, 0]];
					} else {
						name = UnitData.UnitNameEn [GlobalParam.BattleData [i, 0]];
					}
					if (GlobalParam.otherState [i, 0] != 4) {
						if (GlobalParam.langage == 0) {
							temp += name + "には効かなかった！\n";
						} else {
							temp += "It didn’t work against " + name + "!\n";
						}
					} else {
						if (GlobalParam.langage == 0) {
							temp += name + "の体に毒が回った！\n";
						} else {
							temp += name + "’s body has been infected with poison!\n";
						}
					}
				}
			}
			break;
		}
		// Counted once per call, whichever branch ran. DetealLogTextGenerate closes the event when
		// this reaches 0.
		trapPlayNum--;
		return temp;
	}


	/// <summary>
	/// skillを持ってるやつを判定
	/// </summary>
	/// <returns>The skills.</returns>
	/// <param name="useUnit">Use unit.</param>
	private int CheckSkills (int useUnit)
	{
		// Bonus chance is column 4 of the unit's skill row out of 10000. On success, column 0 of
		// that row is returned as the SuccessEvent number.
		int rand = UnityEngine.Random.Range (0, 10000);
		int useSkill = -1;
		int transID = -1;
		useSkill = GlobalParam.BattleData [useUnit, 5];
		if (SkillData.SkillDatas [useSkill, 4] > rand) {
			transID = SkillData.SkillDatas [useSkill, 0];
		} 
		return transID;
	}

	private int successEventIDChoice ()
	{
		int addEventID = 0;
		// Roll 0..999: below 800 gives event 0 (80%), 800..899 gives event 1 (10%), and the rest
		// gives event 2 (10%).
		int rnd = UnityEngine.Random.Range (0, 1000);
		if (rnd < 800) {
			addEventID = 0;
		} else if (rnd < 900) {
			addEventID = 1;
		} else {
			addEventID = 2;
		}
		return addEventID;
	}

	private void SuccessEvent (int eventNum)
	{
		// Handles event numbers 0, 1, 2 and 7. Any other value from CheckSkills adds nothing.
		switch (eventNum) {
		//全員HP全回復
		case 0:
			if (GlobalParam.langage == 0) {
				text += "全員のHPが全回復した！\n";
			} else {
				text += "Everyone has recovered all damage!\n";
			}
			for (int i = 0; i < GlobalParam.BattleData.GetLength (0); i++) {
				if (GlobalParam.BattleData [i, 6] == 0 && i != 5) {
					int healPoint = GlobalParam.maxHP [i];
					// Adding max HP and then clamping means a full heal. The effect still shows
					// the full max HP as the amount.
					GlobalParam.BattleData [i, 3] += healPoint;
					if (GlobalParam.BattleData [i, 3] > GlobalParam.maxHP [i]) {
						GlobalParam.BattleData [i, 3] = GlobalParam.maxHP [i];
					}
					dansionVewer.ShowHealEffect (i,15,healPoint);
				}
			}

			break;

		//ドーラの祝福攻撃上昇
		case 1:
			int atk = 50;
			if (GlobalParam.langage == 0) {
				text += "全員の攻撃力が[fff700]" + atk + "%[-]上がった！！\n";
			} else {
				text += "Everyone’s ATK have risen [fff700]" + atk + "%[-]!\n";
			}
			for (int i = 0; i < GlobalParam.upState.GetLength(0); i++) {
				if (GlobalParam.BattleData [i, 6] == 0 && i != 5) {
					GlobalParam.upState [i, 0] += atk;
					dansionVewer.ShowEffect (i,7,4,-1);
					// Unlike trap debuffs, the duration is overwritten with 4 on every grant.
					GlobalParam.upState [i, 2] = 4;
				}
			}
			break;

		//ドーラの祝福物理耐性
		case 2:
			int phyDef = 50;
			if (GlobalParam.langage == 0) {
				text += "全員の防御力が[fff700]" + phyDef + "%[-]上がった！！\n";
			} else {
				text += "Everyone’s DEF have risen [fff700]" + phyDef + "%[-]!\n";
			}
			for (int i = 0; i < GlobalParam.defUpState.GetLength(0); i++) {
				if (GlobalParam.BattleData [i, 6] == 0 && i != 5) {
					GlobalParam.defUpState [i, 0] += phyDef;
					dansionVewer.ShowEffect (i,8,13,-1);
					GlobalParam.defUpState [i, 2] = 4;
				}
			}
			break;



		//ドーラ専用の強化版ドロップ
		case 7:
			string unitName = string.Empty;
			if (GlobalParam.langage == 0) {
				unitName = UnitData.UnitNameJp [8];
			} else {
				unitName = UnitData.UnitNameEn [8];
			}
			if (GlobalParam.langage == 0) {
				text += unitName + "の[ffa500]" + SkillData.SkillNameJp [74] + "[-]の力で";
			} else {
				text += "Thanks to the power of [ffa500]" + SkillData.SkillNameEn [74] + "[-] ";
			}
			// The new item ID is stored at the current slot, and the rarity counter named by
			// column 4 is raised.
			int itemid = GetDoropItem.GetDropItemID (1);
			GlobalParam.getItemID [GlobalParam.getItemCount] = itemid;

			if (ItemData.ItemDatas [itemid, 4] == 0) {
				GlobalParam.getcommonItemNum++;
			}
			if (ItemData.ItemDatas [itemid, 4] == 1) {
				GlobalParam.getUncommonItemNum++;
			}
			if (ItemData.ItemDatas [itemid, 4] == 2) {
				GlobalParam.getRareItemNum++;
			}
			if (ItemData.ItemDatas [itemid, 4] == 3) {
				GlobalParam.getSRareItemNum++;
			}
			if (ItemData.ItemDatas [itemid, 4] == 4) {
				GlobalParam.getRegendItemNum++;
			}
			GlobalParam.getItemCount++;
			// When the slot index reaches the array length, it is held at the last slot and
			// itemOverFlg is set, so further drops overwrite that slot.
			if (GlobalParam.getItemCount >= GlobalParam.getItemID.GetLength (0)) {
				GlobalParam.getItemCount = GlobalParam.getItemID.GetLength (0) - 1;
				GlobalParam.itemOverFlg = true;
			}
			text += setting.reportTorejarLog.ItemGetText (itemid);
			break;


		}
	}


	/// <summary>
	/// Clears both flags and tells the battle controller how the trap ended: 0 for the fountain, 3
	/// for a special dungeon where every challenger failed, and 1 otherwise.
	/// </summary>
	private void EndEvent ()
	{
		trapStartFlg = false;
		startEventFlg = false;
		//泉
		if (trapID == 8) {
			battleControoler.TrapBreak (0);
		} else if (GlobalParam.DansionSpecialFlg && chalengeMember == 0) {
			//マジックトラップ全滅
			battleControoler.TrapBreak (3);//お酒場へイベント終了
		} else {
			battleControoler.TrapBreak (1);
		}
	}
}
