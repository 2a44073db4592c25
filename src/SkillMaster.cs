/*
 * Resolves the skill a battle unit has equipped, for one turn. CheckSkills reads the skill ID from
 * the attacker's BattleData row and rolls against the skill's trigger chance. It then switches on
 * the skill type to apply damage, healing, buffs, debuffs, status codes, revival or a combo count.
 * All battle state lives in the static GlobalParam arrays and is changed in place;
 * reportBattleLog, reached through setting, computes damage, checks deaths and builds log text,
 * while dansionVewer shows the numbers. InstanceData zeroes the buff and debuff tables so the +=
 * stacking done by skills starts from nothing.
 */
using UnityEngine;

public class SkillMaster : MonoBehaviour {
	
	/// <summary>
	/// View used to show damage, heal and miss numbers on a unit index; every damaging branch calls
	/// it, so it must be assigned before CheckSkills runs.
	/// </summary>
	public DansionVewer dansionVewer;

	/// <summary>
	/// Scratch slot for the unit chosen by the heal and revive branches (cases 2, 21 and 27); cases
	/// 2 and 27 reset it to -1 before searching.
	/// </summary>
	private int healTarget;
	
	private int shealdPar;

	private int skiilTarget;

	/// <summary>
	/// Gives access to reportBattleLog, which supplies DamageSet, DeadCheck, GetSkillEffect,
	/// SkillTextBuild and the drop checks, and to battleControoler, used by revival.
	/// </summary>
	public SettingManerger setting;

	/// <summary>
	/// Clears columns 0 to 2 of all five state tables for each row of BattleData, so those tables
	/// need at least as many rows. Skill branches add to column 0 and set column 2 only when it is
	/// 0, so leftover values would stack onto the next fight without this reset.
	/// </summary>
	public void InstanceData ()
	{
		for (int i = 0; i < GlobalParam.BattleData.GetLength(0); i++) {

			GlobalParam.upState[i, 0] = 0;
			GlobalParam.upState[i, 1] = 0;
			GlobalParam.upState[i, 2] = 0;

			GlobalParam.downState[i, 0] = 0;
			GlobalParam.downState[i, 1] = 0;
			GlobalParam.downState[i, 2] = 0;

			GlobalParam.defUpState[i, 0] = 0;
			GlobalParam.defUpState[i, 1] = 0;
			GlobalParam.defUpState[i, 2] = 0;

			GlobalParam.defDownState[i, 0] = 0;
			GlobalParam.defDownState[i, 1] = 0;
			GlobalParam.defDownState[i, 2] = 0;

			GlobalParam.otherState[i, 0] = 0;
			GlobalParam.otherState[i, 1] = 0;
			GlobalParam.otherState[i, 2] = 0;

			GlobalParam.comboAttackNum = 0;

		}
	
	}



	/// <summary>
	/// Returns {type, amount, target}. Type is the skill's column 0 when the trigger roll passes
	/// and -1 otherwise; some heal and revive branches set it back to -1 when no unit qualifies.
	/// Amount is damage, heal, buff size or combo count, or -1 for a miss or a group heal. Target
	/// is a unit index, or -1 for an effect on a whole side.
	/// </summary>
	public int[] CheckSkills(int attakerIndex , int targetIndex)
	{

		// With int arguments Range(0, 10000) yields 0..9999, so chance columns are in hundredths
		// of a percent.
		int rollRand = Random.Range (0, 10000);
		
		int mySkillID = -1;
		
		int[] retArray = new int[3]{-1, -1, -1};
		
		// Column 5 of the attacker's row holds its skill ID, which selects the row in
		// SkillData.SkillDatas.
		mySkillID = GlobalParam.BattleData[attakerIndex, 5];
		
		int effectNum = SkillData.SkillDatas[mySkillID, 5];


		// Column 8 is the success chance for the instant-kill, debuff, status and drop branches;
		// each of those draws its own fresh roll against it.
		int successRate = SkillData.SkillDatas [mySkillID, 8];

		// The skill fires only when column 4 is strictly greater than the roll. For example, 2500
		// fires for rolls 0..2499 (a 25% chance), 0 never fires and 10000 always does.
		if (SkillData.SkillDatas[mySkillID,4] > rollRand)
		{
			// The type is recorded first, so the caller sees that a skill fired even if the branch
			// then does nothing.
			retArray[0] = SkillData.SkillDatas[mySkillID, 0];
			switch (SkillData.SkillDatas[mySkillID, 0])
			{
				case 0:		// 攻撃型
					// Column 2 equal to 0 selects a single target; any other value hits every
					// active unit except index 5.
					if(SkillData.SkillDatas[mySkillID, 2] == 0)
					{
						int tempDamage = setting.reportBattleLog.DamageSet(attakerIndex , targetIndex);
						
						// Damage scales the normal hit by column 1 as a percent: a DamageSet of
						// 200 with column 1 at 150 gives (int)(30000 / 100.0f) = 300.
						retArray[1] = (int)((tempDamage * SkillData.SkillDatas[mySkillID, 1]) / 100.0f);
						
						// A negative result is raised to 1.
						if(retArray[1] < 0)
						{
							retArray[1] = 1;
						}
						
						retArray[2] = targetIndex;
						
						// Column 3 is HP; it is lowered before DeadCheck at the end of the branch
						// so the check sees the new value.
						GlobalParam.BattleData[targetIndex, 3] -= retArray[1];

						dansionVewer.ShowDamageEffect(targetIndex , effectNum ,retArray[1]);

						GlobalParam.damageUnit[targetIndex] = 1;

						setting.reportBattleLog.SkillTextBuild(attakerIndex  ,retArray[2], mySkillID , retArray[1]);
						
						setting.reportBattleLog.DeadCheck(retArray[2]);
						
						
					}
					else
					{
						// A target of -1 tells the caller that the skill hit a whole side.
						retArray[2] = -1;
						
						// The log is built before the loop, so it receives the amount still at -1
						// rather than any unit's damage.
						setting.reportBattleLog.SkillTextBuild(attakerIndex  ,retArray[2], mySkillID , retArray[1]);
						
						// Each active unit other than index 5 takes its own DamageSet result,
						// scaled by column 1; retArray[1] ends up holding the last unit's damage.
						for(int i = 0; i < GlobalParam.BattleData.GetLength(0); i ++)	// ここで全体の数をとる
						{
							if(GlobalParam.BattleData[i, 6] == 0 && i != 5)
							{
								int tempDamage = setting.reportBattleLog.DamageSet(attakerIndex , i);
								
								retArray[1] = (int)((tempDamage * SkillData.SkillDatas[mySkillID, 1]) / 100.0f);
								
								if(retArray[1] < 0)
								{
									retArray[1] = 1;
								}
								
								dansionVewer.ShowDamageEffect(i , effectNum ,retArray[1]);
								
								GlobalParam.BattleData[i, 3] -= retArray[1];



								GlobalParam.damageUnit[i] = 1;
								
								setting.reportBattleLog.DeadCheck(i);
							}
						}
					}
					break;
					
				case 1:		// 即死（敵のみ）
					// -1 is the miss value; it turns to 1 only when the kill roll succeeds.
					retArray[1] = -1;


					retArray[2] = targetIndex;
					// When bossBattleFlg is set, the branch changes nothing and logs nothing, yet
					// the return still reports type 1 with amount -1.
					if(! setting.reportBattleLog.bossBattleFlg)
					{

						int rand = Random.Range(0, 10000);
						
						if(successRate > rand)
						{
							GlobalParam.damageUnit[targetIndex] =1;
							// The kill sets HP straight to 0 and leaves the death to DeadCheck
							// below.
							GlobalParam.BattleData[targetIndex, 3] = 0;
							retArray[1] = 1;

							setting.reportBattleLog.GetSkillEffect(mySkillID, retArray[2]);	
						}
						else
						{
							// Effect number -1 with amount -1 shows the miss on the target.
							dansionVewer.ShowDamageEffect(retArray[2] , -1 ,retArray[1]);
						}
						
						setting.reportBattleLog.SkillTextBuild(attakerIndex  ,retArray[2], mySkillID , retArray[1]);
						
						
						setting.reportBattleLog.DeadCheck(retArray[2]);
					}


					break;
					
				case 2:		// 回復型
					// Index 5 is the only attacker whose HP cap comes from monster data rather
					// than GlobalParam.maxHP; the same lookup recurs in cases 21 and 23.
					if(attakerIndex == 5)
					{
						int monstarMaxHP = 0;

						if(GlobalParam.DansionSpecialFlg)
						{
							monstarMaxHP = SPDansionReport.monstarMaxHP;
						}
						else
						{
							monstarMaxHP = MonsterData.MonsterDatas[GlobalParam.BattleData[attakerIndex, 0], 2];
						}

						// spEnemyFlg triples the cap, so a monster listed at 1000 HP is treated as
						// having 3000.
						if(GlobalParam.spEnemyFlg)
						{
							monstarMaxHP *= 3;
						}

						// The monster heals only below 60% of its cap. For example, with a cap of
						// 1000, HP 550 is under 600 and heals, while HP 600 does not.
						if(GlobalParam.BattleData[attakerIndex, 3] < (int)(monstarMaxHP * 0.6f))
						{
							// The heal is column 1 percent of the cap: a cap of 1000 at 30 gives
							// 300, taking HP 550 to 850, which is then clamped to the cap.
							retArray[1] = (int)((monstarMaxHP * SkillData.SkillDatas[mySkillID, 1]) / 100.0f);
							
							retArray[2] = attakerIndex;
							
							GlobalParam.BattleData[attakerIndex, 3] += retArray[1];

							if(GlobalParam.BattleData[attakerIndex, 3] > monstarMaxHP)
							{
								GlobalParam.BattleData[attakerIndex, 3] = monstarMaxHP;
							}
							
							setting.reportBattleLog.GetSkillEffect(mySkillID, retArray[2]);	
							
							setting.reportBattleLog.SkillTextBuild(attakerIndex  ,retArray[2], mySkillID , retArray[1]);
						}
						else
						{
							// スキルを中断し、かつHPが0でないことの判別にする
							
							retArray[0] = -1;
						}
					}
					else
					{
						// Because the search starts at 10000, only units with HP below 10000 can
						// be picked.
						int minHP = 10000;
						
						int targetForMaxHP = -1;
						
						healTarget = -1;
						
						if(SkillData.SkillDatas[mySkillID, 2] == 0)	// 単体指定のスキル
						{
							// The scan stops one row short of the last row of BattleData.
							for(int cnt = 0; cnt < GlobalParam.BattleData.GetLength(0) - 1; cnt ++)
							{
								// Picks the active unit with the lowest HP among those under 65%
								// of their maxHP. For example, maxHP 200 sets the bar at 130, so
								// HP 120 qualifies and HP 130 does not. The strict > means a tie
								// keeps the earlier row.
								if(GlobalParam.BattleData[cnt, 6] == 0 && minHP > GlobalParam.BattleData[cnt, 3] && GlobalParam.BattleData[cnt, 3] < (int)(GlobalParam.maxHP[cnt] * 0.65f))
								{
									minHP = GlobalParam.BattleData[cnt, 3];
									
									healTarget = cnt;

									targetForMaxHP = cnt;
								}
							}

							if(healTarget != -1)
							{
								retArray[2] = healTarget;

								// The heal is column 1 percent of the target's own maxHP: maxHP
								// 200 at 40 gives 80.
								retArray[1] = (int)((GlobalParam.maxHP[healTarget]  * SkillData.SkillDatas[mySkillID, 1]) / 100.0f);

								setting.reportBattleLog.GetSkillEffect(mySkillID, retArray[2]);	
								
								setting.reportBattleLog.SkillTextBuild(attakerIndex  ,retArray[2], mySkillID , retArray[1]);
								
								GlobalParam.BattleData[healTarget, 3] += retArray[1];

								// targetForMaxHP is set together with healTarget in the scan, so
								// the cap is the target's own maxHP.
								if(GlobalParam.BattleData[healTarget, 3] > GlobalParam.maxHP[targetForMaxHP] )
								{
									GlobalParam.BattleData[healTarget, 3] = GlobalParam.maxHP[targetForMaxHP];
								}
							}
							else
							{
								// スキルを中断し、かつHPが0でないことの判別にする
								
								retArray[0] = -1;
							}
							
						}
						else										// 全体回復スキル
						{
							
							retArray[2] = -1;
							
							// nb25per counts active units below 75% of maxHP, and nb35per counts
							// those below 65%.
							int nb25per = 0;

							int nb35per = 0;

							for(int cnt = 0; cnt < GlobalParam.BattleData.GetLength(0) - 1; cnt ++)
							{
								if(GlobalParam.BattleData[cnt, 6] == 0)
								{
									if(GlobalParam.BattleData[cnt, 3] < (int)(GlobalParam.maxHP[cnt] * 0.75f))
									{
										nb25per ++;
									}
									if(GlobalParam.BattleData[cnt, 3] < (int)(GlobalParam.maxHP[cnt] * 0.65f))
									{
										nb35per ++;
									}
								}
							}
							
							// The group heal runs when two or more units are under 75%, or any one
							// unit is under 65%. For example, maxHP 400 with HP 280 counts only
							// for the 75% bar (300), since 280 is not below 260.
							if(nb25per >= 2 || nb35per >= 1)
							{
								// An amount of -1 marks a group heal, since each unit gains a
								// different value.
								retArray[1] = -1;
								
								setting.reportBattleLog.SkillTextBuild(attakerIndex  ,retArray[2], mySkillID , retArray[1]);
								
								for(int cnt = 0; cnt < GlobalParam.BattleData.GetLength(0); cnt ++)
								{
									if(GlobalParam.BattleData[cnt, 6] == 0 && cnt != 5)
									{
											// Each active unit other than index 5 gains column 1
											// percent of its own maxHP.
											GlobalParam.BattleData[cnt, 3] += (int)((GlobalParam.maxHP[cnt] * SkillData.SkillDatas[mySkillID, 1]) / 100.0f);

											setting.reportBattleLog.GetSkillEffect(mySkillID, cnt);	

											// The cap here is the HP stored in
											// GetState.unitDataList for the unit ID in column 0,
											// not GlobalParam.maxHP as in the single-target heal.
											int TargetToratIndexBattle = GetState.CheckUnitIDIndex(GlobalParam.BattleData[cnt, 0]);

											if(GlobalParam.BattleData[cnt, 3] > GetState.unitDataList[TargetToratIndexBattle].HP)
											{			
												GlobalParam.BattleData[cnt, 3] = GetState.unitDataList[TargetToratIndexBattle].HP;
											}	
									}
								}
								
							}
							else
							{
								// スキルを中断し、かつHPが0でないことの判別にする
								
								retArray[0] = -1;
							}
						}

					}
					
					break;
					
				case 3:		// バリアー型
					
					// A barrier returns its column 1 value and the target without changing any
					// state or writing a log; applying it is left to the caller.
					retArray[1] = SkillData.SkillDatas[mySkillID, 1];
					
					retArray[2] = targetIndex;

					break;

				case 4:		// 攻撃力UP
					// Attack up adds column 1 to upState column 0. Column 2 of each state table is
					// set from skill column 7 only when it is 0, so a repeat cast stacks the
					// amount without resetting that counter; the same rule holds for every state
					// table below.
					retArray[1] = SkillData.SkillDatas[mySkillID, 1];
					
					if(SkillData.SkillDatas[mySkillID, 2] == 0)
					{
						// The single-target version buffs the caster, not targetIndex.
						retArray[2] = attakerIndex;
						
						GlobalParam.upState[attakerIndex, 0] += retArray[1];
						
						setting.reportBattleLog.GetSkillEffect(mySkillID, retArray[2]);
						
						setting.reportBattleLog.SkillTextBuild(attakerIndex  ,retArray[2], mySkillID , retArray[1]);	

						if(GlobalParam.upState[attakerIndex, 2] == 0)
						{
							GlobalParam.upState[attakerIndex, 2] = SkillData.SkillDatas[mySkillID, 7];
						}

					}
					else
					{
						retArray[2] = -1;
						
						setting.reportBattleLog.SkillTextBuild(attakerIndex  ,retArray[2], mySkillID , retArray[1]);
						
						// The loop bound is upState's row count, but BattleData column 6 is read
						// for the same row, so both tables need matching rows.
						for(int cnt = 0; cnt < GlobalParam.upState.GetLength(0); cnt ++)
						{
							if(GlobalParam.BattleData[cnt, 6] == 0 && cnt != 5)
							{
								GlobalParam.upState[cnt, 0] += retArray[1];
								
								setting.reportBattleLog.GetSkillEffect(mySkillID, cnt);	

								if(GlobalParam.upState[cnt, 2] == 0)
								{
									GlobalParam.upState[cnt, 2] = SkillData.SkillDatas[mySkillID, 7];
								}
							}
						}
						
					}

					break;
					
				case 5:		// 攻撃力減
					
					retArray[1] = SkillData.SkillDatas[mySkillID, 1];
					
					if(SkillData.SkillDatas[mySkillID, 2] == 0)
					{
						retArray[2] = targetIndex;

						// The debuff and its extra hit land only when successRate beats a fresh
						// roll.
						int rand = Random.Range(0, 10000);

						if(successRate > rand)
						{
							// The hit does 80% of a normal DamageSet: 150 becomes (int)120.0f =
							// 120.
							int tempDamage = (int)(setting.reportBattleLog.DamageSet(attakerIndex , targetIndex)* 0.8f);
							
							if(tempDamage < 0)
							{
								tempDamage = 1;
							}

							dansionVewer.ShowDamageEffect(retArray[2] , -1 ,tempDamage);

							setting.reportBattleLog.GetSkillEffect(mySkillID, targetIndex);
							
							setting.reportBattleLog.SkillTextBuild(attakerIndex  ,retArray[2], mySkillID , retArray[1]);	
							
							GlobalParam.BattleData[targetIndex, 3] -= tempDamage;
							
							GlobalParam.damageUnit[targetIndex] = 1;
							
							GlobalParam.downState[targetIndex, 0] += retArray[1];
							
							if(GlobalParam.downState[targetIndex, 2] == 0)
							{
								GlobalParam.downState[targetIndex, 2] = SkillData.SkillDatas[mySkillID, 7];
							}
							
							setting.reportBattleLog.DeadCheck(retArray[2]);
						}
						else
						{
							// A miss returns and logs -1 as the amount.
							retArray[1] = -1;

							dansionVewer.ShowDamageEffect(retArray[2] , -1 ,retArray[1]);

							setting.reportBattleLog.SkillTextBuild(attakerIndex  ,retArray[2], mySkillID , retArray[1]);

						}
					}
					else
					{
						// In the group version, each active unit except index 5 rolls separately
						// and takes no damage; the log is written once, after the loop.
						retArray[2] = -1;
						
						for(int cnt = 0; cnt < GlobalParam.downState.GetLength(0); cnt ++)
						{
							if(GlobalParam.BattleData[cnt, 6] == 0 && cnt != 5)
							{

								int rand = Random.Range(0, 10000);
								
								if(successRate > rand)
								{

									GlobalParam.downState[cnt, 0] += retArray[1];
									
									setting.reportBattleLog.GetSkillEffect(mySkillID, cnt);	
									
									if(GlobalParam.downState[cnt, 2] == 0)
									{
										GlobalParam.downState[cnt, 2] = SkillData.SkillDatas[mySkillID, 7];
									}
								}
							}
						}
						setting.reportBattleLog.SkillTextBuild(attakerIndex  ,retArray[2], mySkillID , retArray[1]);
					}
					break;

				case 11:		// コンボ攻撃

					// Column 1 becomes the combo count stored in GlobalParam.comboAttackNum, and
					// the attacker's actionUnit entry is set to 0.
					retArray[1] = SkillData.SkillDatas[mySkillID, 1];
					
					retArray[2] = targetIndex;
					
					setting.reportBattleLog.GetSkillEffect(mySkillID, targetIndex);
					
					setting.reportBattleLog.SkillTextBuild(attakerIndex  ,retArray[2], mySkillID , retArray[1]);	


					GlobalParam.comboAttackNum = retArray[1];

					GlobalParam.actionUnit[attakerIndex] = 0;
					break;


				case 12: // ガードダウン
					// Branches 12, 18, 19 and 20 share one shape: a single-target hit for 80%
					// damage plus a status code in otherState column 0, or a group version that
					// rolls per unit and applies only the code. The codes are assigned rather than
					// added, so a new status replaces an older one: 1 here, 2 in case 18, 3 in
					// case 19, and 4 in cases 20 and 25.
					if(SkillData.SkillDatas[mySkillID, 2] == 0)
					{
						int rand = Random.Range(0, 10000);

						retArray[2] = targetIndex;

						if(successRate > rand)
						{

							int tempDamage = setting.reportBattleLog.DamageSet(attakerIndex , targetIndex);
							
							retArray[1] = (int)(tempDamage * 0.8f);
							
							if(retArray[1] < 0)
							{
								retArray[1] = 1;
							}

							GlobalParam.BattleData[targetIndex, 3] -= retArray[1];

							GlobalParam.damageUnit[targetIndex] = 1;
							
							GlobalParam.otherState[targetIndex, 0] = 1;

							dansionVewer.ShowDamageEffect(retArray[2] , -1 ,retArray[1]);
							
							setting.reportBattleLog.GetSkillEffect(mySkillID, targetIndex);
							
							if(GlobalParam.otherState[targetIndex, 2] == 0)
							{
								GlobalParam.otherState[targetIndex, 2] = SkillData.SkillDatas[mySkillID, 7];
							}
						}	

						// On a failed roll the log still runs, with the amount at -1 from the
						// initial array.
						setting.reportBattleLog.SkillTextBuild(attakerIndex  ,retArray[2], mySkillID , retArray[1]);	

						setting.reportBattleLog.DeadCheck(retArray[2]);
					}
					else
					{
						retArray[2] = -1;
						for(int cnt = 0; cnt < GlobalParam.otherState.GetLength(0); cnt ++)
						{
							if(GlobalParam.BattleData[cnt, 6] == 0 && cnt != 5)
							{
								int rand = Random.Range(0, 10000);
								
								if(successRate > rand)
								{
									GlobalParam.otherState[cnt, 0] = 1;

									// The group version flags damageUnit even though no HP is
									// taken.
									GlobalParam.damageUnit[cnt] = 1;

									setting.reportBattleLog.GetSkillEffect(mySkillID, cnt);

									if(GlobalParam.otherState[cnt, 2] == 0)
									{
										GlobalParam.otherState[cnt, 2] = SkillData.SkillDatas[mySkillID, 7];
									}
								}
							}
						}
						setting.reportBattleLog.SkillTextBuild(attakerIndex  ,retArray[2], mySkillID , retArray[1]);
					}
					break;

				case 13:
					// Defence up mirrors case 4 on defUpState, and again the single version buffs
					// the caster.
					retArray[1] = SkillData.SkillDatas[mySkillID, 1];
					
					if(SkillData.SkillDatas[mySkillID, 2] == 0)
					{
						retArray[2] = attakerIndex;
						
						GlobalParam.defUpState[attakerIndex, 0] += retArray[1];
						
						setting.reportBattleLog.GetSkillEffect(mySkillID, retArray[2]);
						
						setting.reportBattleLog.SkillTextBuild(attakerIndex  ,retArray[2], mySkillID , retArray[1]);	
						
						if(GlobalParam.defUpState[attakerIndex, 2] == 0)
						{
							GlobalParam.defUpState[attakerIndex, 2] = SkillData.SkillDatas[mySkillID, 7];
						}
					}
					else
					{
						retArray[2] = -1;
						
						setting.reportBattleLog.SkillTextBuild(attakerIndex  ,retArray[2], mySkillID , retArray[1]);
						
						for(int cnt = 0; cnt < GlobalParam.defUpState.GetLength(0); cnt ++)
						{
							if(GlobalParam.BattleData[cnt, 6] == 0 && cnt != 5)
							{
								GlobalParam.defUpState[cnt, 0] += retArray[1];
								
								setting.reportBattleLog.GetSkillEffect(mySkillID, cnt);	
								
								if(GlobalParam.defUpState[cnt, 2] == 0)
								{
									GlobalParam.defUpState[cnt, 2] = SkillData.SkillDatas[mySkillID, 7];
								}
							}
						}
					}
					
					break;

				case 14: // デフェンスダウン
					// Defence down mirrors case 5 on defDownState with the same 80% hit; here the
					// log is written before the damage is shown.
					retArray[1] = SkillData.SkillDatas[mySkillID, 1];

					if(SkillData.SkillDatas[mySkillID, 2] == 0)
					{
						retArray[2] = targetIndex;

						int rand = Random.Range(0, 10000);

						if(successRate > rand)
						{
							int tempDamage = (int)(setting.reportBattleLog.DamageSet(attakerIndex , targetIndex) * 0.8f);
							
							if(tempDamage < 0)
							{
								tempDamage = 1;
							}

							setting.reportBattleLog.SkillTextBuild(attakerIndex  ,retArray[2], mySkillID , retArray[1]);	
							
							dansionVewer.ShowDamageEffect(retArray[2] , -1 ,tempDamage);
							
							setting.reportBattleLog.GetSkillEffect(mySkillID, targetIndex);
							
							GlobalParam.BattleData[targetIndex, 3] -= tempDamage;
							
							GlobalParam.damageUnit[targetIndex] = 1;
							
							GlobalParam.defDownState[targetIndex, 0] += retArray[1];
							
							if(GlobalParam.defDownState[targetIndex, 2] == 0)
							{
								GlobalParam.defDownState[targetIndex, 2] = SkillData.SkillDatas[mySkillID, 7];
							}
							
							setting.reportBattleLog.DeadCheck(retArray[2]);
						}
						else
						{
							retArray[1] = -1;

							dansionVewer.ShowDamageEffect(retArray[2] , -1 ,retArray[1]);

							setting.reportBattleLog.SkillTextBuild(attakerIndex  ,retArray[2], mySkillID , retArray[1]);
						}
					}
					else
					{
						retArray[2] = -1;
						
						for(int cnt = 0; cnt < GlobalParam.defDownState.GetLength(0); cnt ++)
						{
							if(GlobalParam.BattleData[cnt, 6] == 0 && cnt != 5)
							{
								int rand = Random.Range(0, 10000);

								if(successRate > rand)
								{
									GlobalParam.defDownState[cnt, 0] += retArray[1];

									setting.reportBattleLog.GetSkillEffect(mySkillID, cnt);

									if(GlobalParam.defDownState[cnt, 2] == 0)
									{
										GlobalParam.defDownState[cnt, 2] = SkillData.SkillDatas[mySkillID, 7];
									}
								}
							}
						}
						setting.reportBattleLog.SkillTextBuild(attakerIndex  ,retArray[2], mySkillID , retArray[1]);
					}


					break;

				case 17:		// 攻撃防御デバフ
					
					// On success, column 1 is added to both downState and defDownState, with no
					// damage dealt.
					retArray[1] = SkillData.SkillDatas[mySkillID, 1];
					
					if(SkillData.SkillDatas[mySkillID, 2] == 0)
					{

						retArray[2] = targetIndex;

						int rand = Random.Range(0, 10000);
						
						if(successRate > rand)
						{
							// damageUnit is set even though HP is unchanged.
							GlobalParam.damageUnit[targetIndex] = 1;
							GlobalParam.downState[targetIndex, 0] += retArray[1];
							GlobalParam.defDownState[targetIndex, 0] += retArray[1];
							
							if(GlobalParam.downState[targetIndex, 2] == 0)
							{
								GlobalParam.downState[targetIndex, 2] = SkillData.SkillDatas[mySkillID, 7];
							}
							
							if(GlobalParam.defDownState[targetIndex, 2] == 0)
							{
								GlobalParam.defDownState[targetIndex, 2] = SkillData.SkillDatas[mySkillID, 7];
							}
							
							setting.reportBattleLog.GetSkillEffect(mySkillID, targetIndex);
							
							setting.reportBattleLog.SkillTextBuild(attakerIndex  ,retArray[2], mySkillID , retArray[1]);	
						}
						else
						{
							retArray[1] = -1;

							dansionVewer.ShowDamageEffect(retArray[2] , -1 ,retArray[1]);

							setting.reportBattleLog.SkillTextBuild(attakerIndex  ,retArray[2], mySkillID , retArray[1]);
						}
					}
					else
					{
						retArray[2] = -1;
						
						for(int cnt = 0; cnt < GlobalParam.defDownState.GetLength(0); cnt ++)
						{
							if(GlobalParam.BattleData[cnt, 6] == 0 && cnt != 5)
							{
								int rand = Random.Range(0, 10000);
								
								if(successRate > rand)
								{
									setting.reportBattleLog.GetSkillEffect(mySkillID, cnt);
									
									GlobalParam.downState[cnt, 0] += retArray[1];
									GlobalParam.defDownState[cnt, 0] += retArray[1];
									
									if(GlobalParam.downState[cnt, 2] == 0)
									{
										GlobalParam.downState[cnt, 2] = SkillData.SkillDatas[mySkillID, 7];
									}
									
									if(GlobalParam.defDownState[cnt, 2] == 0)
									{
										GlobalParam.defDownState[cnt, 2] = SkillData.SkillDatas[mySkillID, 7];
									}
								}
							}
						}
						setting.reportBattleLog.SkillTextBuild(attakerIndex  ,retArray[2], mySkillID , retArray[1]);
					}
					break;

				case 18: // スタン
					if(SkillData.SkillDatas[mySkillID, 2] == 0)
					{
						int rand = Random.Range(0, 10000);

						retArray[2] = targetIndex;

						if(successRate > rand)
						{
							
							int tempDamage = setting.reportBattleLog.DamageSet(attakerIndex , targetIndex);
							
							retArray[1] = (int)(tempDamage * 0.8f);
							
							if(retArray[1] < 0)
							{
								retArray[1] = 1;
							}
							
							GlobalParam.BattleData[targetIndex, 3] -= retArray[1];
							
							GlobalParam.damageUnit[targetIndex] = 1;
							
							GlobalParam.otherState[targetIndex, 0] = 2;
							
							setting.reportBattleLog.DeadCheck(retArray[2]);

							dansionVewer.ShowDamageEffect(retArray[2] , -1 ,retArray[1]);
							
							setting.reportBattleLog.GetSkillEffect(mySkillID, targetIndex);
							
							if(GlobalParam.otherState[targetIndex, 2] == 0)
							{
								GlobalParam.otherState[targetIndex, 2] = SkillData.SkillDatas[mySkillID, 7];
							}
						}	
						
						setting.reportBattleLog.SkillTextBuild(attakerIndex  ,retArray[2], mySkillID , retArray[1]);	
						
						setting.reportBattleLog.DeadCheck(retArray[2]);
					}
					else
					{
						retArray[2] = -1;
						for(int cnt = 0; cnt < GlobalParam.otherState.GetLength(0); cnt ++)
						{
							if(GlobalParam.BattleData[cnt, 6] == 0 && cnt != 5)
							{
								int rand = Random.Range(0, 10000);
								
								if(successRate > rand)
								{
									GlobalParam.otherState[cnt, 0] = 2;
									
									GlobalParam.damageUnit[cnt] = 1;

									setting.reportBattleLog.GetSkillEffect(mySkillID, cnt);
									
									if(GlobalParam.otherState[cnt, 2] == 0)
									{
										GlobalParam.otherState[cnt, 2] = SkillData.SkillDatas[mySkillID, 7];
									}
								}
							}
						}
						setting.reportBattleLog.SkillTextBuild(attakerIndex  ,retArray[2], mySkillID , retArray[1]);
					}
					break;


				case 19: // 凍結
					if(SkillData.SkillDatas[mySkillID, 2] == 0)
					{
						int rand = Random.Range(0, 10000);

						retArray[2] = targetIndex;
						
						if(successRate > rand)
						{
							
							int tempDamage = setting.reportBattleLog.DamageSet(attakerIndex , targetIndex);
							
							retArray[1] = (int)(tempDamage * 0.8f);
							
							if(retArray[1] < 0)
							{
								retArray[1] = 1;
							}
							
							GlobalParam.BattleData[targetIndex, 3] -= retArray[1];
							
							GlobalParam.damageUnit[targetIndex] = 1;
							
							GlobalParam.otherState[targetIndex, 0] = 3;
							
							setting.reportBattleLog.DeadCheck(retArray[2]);

							dansionVewer.ShowDamageEffect(retArray[2] , -1 ,retArray[1]);
							
							setting.reportBattleLog.GetSkillEffect(mySkillID, targetIndex);
							
							if(GlobalParam.otherState[targetIndex, 2] == 0)
							{
								GlobalParam.otherState[targetIndex, 2] = SkillData.SkillDatas[mySkillID, 7];
							}
						}	
						
						setting.reportBattleLog.SkillTextBuild(attakerIndex  ,retArray[2], mySkillID , retArray[1]);	
						
						setting.reportBattleLog.DeadCheck(retArray[2]);
					}
					else
					{
						retArray[2] = -1;
						for(int cnt = 0; cnt < GlobalParam.otherState.GetLength(0); cnt ++)
						{
							if(GlobalParam.BattleData[cnt, 6] == 0 && cnt != 5)
							{
								int rand = Random.Range(0, 10000);
								
								if(successRate > rand)
								{
									GlobalParam.otherState[cnt, 0] = 3;
									
									GlobalParam.damageUnit[cnt] = 1;
									
									setting.reportBattleLog.GetSkillEffect(mySkillID, cnt);
									
									if(GlobalParam.otherState[cnt, 2] == 0)
									{
										GlobalParam.otherState[cnt, 2] = SkillData.SkillDatas[mySkillID, 7];
									}
								}
							}
						}
						setting.reportBattleLog.SkillTextBuild(attakerIndex  ,retArray[2], mySkillID , retArray[1]);
					}
					break;


				case 20: // 麻痺
					if(SkillData.SkillDatas[mySkillID, 2] == 0)
					{
						int rand = Random.Range(0, 10000);

						retArray[2] = targetIndex;
						
						if(successRate > rand)
						{
							
							int tempDamage = setting.reportBattleLog.DamageSet(attakerIndex , targetIndex);
							
							retArray[1] = (int)(tempDamage * 0.8f);
							
							if(retArray[1] < 0)
							{
								retArray[1] = 1;
							}
							
							GlobalParam.BattleData[targetIndex, 3] -= retArray[1];
							
							GlobalParam.damageUnit[targetIndex] = 1;
							
							GlobalParam.otherState[targetIndex, 0] = 4;

							setting.reportBattleLog.DeadCheck(retArray[2]);

							dansionVewer.ShowDamageEffect(retArray[2] , -1 ,retArray[1]);
							
							setting.reportBattleLog.GetSkillEffect(mySkillID, targetIndex);
							
							if(GlobalParam.otherState[targetIndex, 2] == 0)
							{
								GlobalParam.otherState[targetIndex, 2] = SkillData.SkillDatas[mySkillID, 7];
							}
						}
						
						setting.reportBattleLog.SkillTextBuild(attakerIndex  ,retArray[2], mySkillID , retArray[1]);	
						
						setting.reportBattleLog.DeadCheck(retArray[2]);
					}
					else
					{
						retArray[2] = -1;
						for(int cnt = 0; cnt < GlobalParam.otherState.GetLength(0); cnt ++)
						{
							if(GlobalParam.BattleData[cnt, 6] == 0 && cnt != 5)
							{
								int rand = Random.Range(0, 10000);
								
								if(successRate > rand)
								{
									GlobalParam.otherState[cnt, 0] = 4;
									
									GlobalParam.damageUnit[cnt] = 1;
									
									setting.reportBattleLog.GetSkillEffect(mySkillID, cnt);
									
									if(GlobalParam.otherState[cnt, 2] == 0)
									{
										GlobalParam.otherState[cnt, 2] = SkillData.SkillDatas[mySkillID, 7];
									}
								}
							}
						}
						setting.reportBattleLog.SkillTextBuild(attakerIndex  ,retArray[2], mySkillID , retArray[1]);
					}
					break;


				case 21: // 命を糧に
					// Only the single-target form does anything; for any other column 2 value the
					// case returns type 21 with no effect.
					if(SkillData.SkillDatas[mySkillID, 2] == 0)
					{
						int tempDamage = setting.reportBattleLog.DamageSet(attakerIndex , targetIndex);

						// The hit is 140% of DamageSet, and the caster heals column 1 percent of
						// that hit: a DamageSet of 100 gives 140 damage, and column 1 at 25 gives
						// a heal of 35.
						retArray[1] = (int)(tempDamage * 1.4f);
						
						if(retArray[1] < 0)
						{
							retArray[1] = 1;
						}
						
						retArray[2] = targetIndex;
						
						int healTank = (int)((retArray[1] * SkillData.SkillDatas[mySkillID, 1]) / 100.0f);
						
						GlobalParam.BattleData[targetIndex, 3] -= retArray[1];
						
						GlobalParam.damageUnit[targetIndex] = 1;

						setting.reportBattleLog.DeadCheck(retArray[2]);

						dansionVewer.ShowDamageEffect(retArray[2] , SkillData.SkillDatas[mySkillID, 5] ,retArray[1]);
						
						
						// A monster caster is capped by monster data (tripled under spEnemyFlg);
						// any other caster is capped by its maxHP.
						if(attakerIndex == 5)
						{
							GlobalParam.BattleData[attakerIndex, 3] += healTank;

							int monstarMaxHP = 0;

							if(GlobalParam.DansionSpecialFlg)
							{
								monstarMaxHP = SPDansionReport.monstarMaxHP;
							}
							else
							{
								monstarMaxHP = MonsterData.MonsterDatas[GlobalParam.BattleData[attakerIndex, 0], 2];
							}

							if(GlobalParam.spEnemyFlg)
							{
								monstarMaxHP *= 3;
							}

							if(GlobalParam.BattleData[attakerIndex, 3] > monstarMaxHP)
							{
								GlobalParam.BattleData[attakerIndex, 3] = monstarMaxHP;
							}
						}
						else
						{
							healTarget = attakerIndex;
							
							GlobalParam.BattleData[healTarget, 3] += healTank;

							if(GlobalParam.BattleData[healTarget, 3] > GlobalParam.maxHP[healTarget])
							{
								GlobalParam.BattleData[healTarget, 3] = GlobalParam.maxHP[healTarget];
							}
						}
						
						// The display uses the heal computed before capping, so it can show more
						// than was actually restored.
						dansionVewer.ShowHealEffect(attakerIndex, 15, healTank);
						
						setting.reportBattleLog.SkillTextBuild(attakerIndex  ,retArray[2], mySkillID , retArray[1]);	
						
						
					}
					
					break;
				

				case 22: // 復讐
					
					retArray[1] = SkillData.SkillDatas[mySkillID, 1];
					
					retArray[2] = targetIndex;
					
					break;


				case 23: // バリ貫

					// Adds column 1 to the caster's defUpState and heals 30% of its cap: maxHP 500
					// gives (int)150.0f = 150.
					retArray[1] = SkillData.SkillDatas[mySkillID, 1];
					
					retArray[2] = attakerIndex;
					
					GlobalParam.defUpState[attakerIndex, 0] += retArray[1];

					dansionVewer.ShowEffect(attakerIndex, effectNum, 13, 23);

					int healTank23 = 0;
					if(attakerIndex == 5)
					{
						int monstarMaxHP = 0;
						
						if(GlobalParam.DansionSpecialFlg)
						{
							monstarMaxHP = SPDansionReport.monstarMaxHP;
						}
						else
						{
							monstarMaxHP = MonsterData.MonsterDatas[GlobalParam.BattleData[attakerIndex, 0], 2];
						}
						
						if(GlobalParam.spEnemyFlg)
						{
							monstarMaxHP *= 3;
						}

						healTank23 = (int)(monstarMaxHP * 30 / 100.0f);

						GlobalParam.BattleData[attakerIndex, 3] += healTank23;

						if(GlobalParam.BattleData[attakerIndex, 3] > monstarMaxHP)
						{
							GlobalParam.BattleData[attakerIndex, 3] = monstarMaxHP;
						}
					}
					else
					{
						healTank23 = (int)(GlobalParam.maxHP[attakerIndex] * 30 / 100.0f);

						GlobalParam.BattleData[attakerIndex, 3] += healTank23;

						if(GlobalParam.BattleData[attakerIndex, 3] > GlobalParam.maxHP[attakerIndex])
						{
							GlobalParam.BattleData[attakerIndex, 3] = GlobalParam.maxHP[attakerIndex];
						}
					}

					dansionVewer.ShowHealEffect(attakerIndex, 15, healTank23);


					setting.reportBattleLog.SkillTextBuild(attakerIndex  ,retArray[2], mySkillID , retArray[1]);	

					if(GlobalParam.defUpState[attakerIndex, 2] == 0)
					{
						GlobalParam.defUpState[attakerIndex, 2] = SkillData.SkillDatas[mySkillID, 7];
					}

					break;

				case 24: // ドロップ率UP系

				// This case always deals 85% of DamageSet and logs it; only the drop is gated by
				// successRate.
				int rand24 = Random.Range(0, 10000);

				retArray[2] = targetIndex;
				
				int tempDamage24 = setting.reportBattleLog.DamageSet(attakerIndex , targetIndex);
				
				retArray[1] = (int)(tempDamage24 * 0.85f);
				
				if(retArray[1] < 0)
				{
					retArray[1] = 1;
				}
				
				GlobalParam.BattleData[targetIndex, 3] -= retArray[1];
				
				GlobalParam.damageUnit[targetIndex] = 1;

				setting.reportBattleLog.DeadCheck(retArray[2]);

				dansionVewer.ShowDamageEffect(retArray[2] , -1 ,retArray[1]);

				setting.reportBattleLog.SkillTextBuild(attakerIndex, retArray[2], mySkillID, retArray[1]);	

				int dropItemID = -1;
				if(successRate > rand24)
				{
					// Against an spEnemyFlg enemy, a second roll must land above 90 in 0..99, so
					// only 91 to 99 pass (9 in 100).
					if(GlobalParam.spEnemyFlg)
					{
						int randSpEnemy = Random.Range(0, 100);
						if(randSpEnemy > 90)
						{
							dropItemID = setting.reportBattleLog.CheckDropItem();
						}
					}
					else
					{
						dropItemID = setting.reportBattleLog.CheckDropItem();
					}

				}

				// The in-battle item text is built even when nothing drops, receiving -1.
				setting.reportBattleLog.GetItemInBattleText(dropItemID);
				
				break;



				case 25: // 凍結!!

				// On success this stacks a defence debuff, writes status code 4 and deals 90% of
				// DamageSet; both counters are set from column 7 only if they are empty.
				retArray[1] = SkillData.SkillDatas[mySkillID, 1];
				
				retArray[2] = targetIndex;


				int rand25 = Random.Range(0, 10000);
				
				if(successRate > rand25)
				{

					GlobalParam.defDownState[targetIndex, 0] += retArray[1];

					GlobalParam.otherState[targetIndex, 0] = 4;

					int tempDamage25 = (int)(setting.reportBattleLog.DamageSet(attakerIndex , targetIndex) * 0.9f);
					
					if(tempDamage25 < 0)
					{
						tempDamage25 = 1;
					}
					
					dansionVewer.ShowDamageEffect(retArray[2] , -1 ,tempDamage25);
					
					GlobalParam.BattleData[targetIndex, 3] -= tempDamage25;
					
					GlobalParam.damageUnit[targetIndex] = 1;
					
					if(GlobalParam.otherState[targetIndex, 2] == 0)
					{
						GlobalParam.otherState[targetIndex, 2] = SkillData.SkillDatas[mySkillID, 7];
					}
					
					if(GlobalParam.defDownState[targetIndex, 2] == 0)
					{
						GlobalParam.defDownState[targetIndex, 2] = SkillData.SkillDatas[mySkillID, 7];
					}
					
					setting.reportBattleLog.GetSkillEffect(mySkillID, targetIndex);
					
					setting.reportBattleLog.SkillTextBuild(attakerIndex  ,retArray[2], mySkillID , retArray[1]);
					
					setting.reportBattleLog.DeadCheck(retArray[2]);
				}
				else
				{
					retArray[1] = -1;
					
					dansionVewer.ShowDamageEffect(retArray[2] , -1 ,retArray[1]);
					
					setting.reportBattleLog.SkillTextBuild(attakerIndex  ,retArray[2], mySkillID , retArray[1]);
					
				}

				break;

				case 26: // お前の罪を数えろ

				retArray[1] = SkillData.SkillDatas[mySkillID, 1];

				retArray[2] = targetIndex;

				// Damage is column 1 percent of DamageSet: 200 at 120 gives 240.
				int tempDamage26 = (int)(setting.reportBattleLog.DamageSet(attakerIndex , targetIndex) * retArray[1] / 100.0f);
				
				if(tempDamage26 < 0)
				{
					tempDamage26 = 1;
				}
				
				dansionVewer.ShowDamageEffect(retArray[2] , -1 ,tempDamage26);
				
				GlobalParam.BattleData[targetIndex, 3] -= tempDamage26;
				
				GlobalParam.damageUnit[targetIndex] = 1;
				


				// Only column 2 counters are zeroed; the column 0 amounts stay. From index 5, it
				// clears the upState and defUpState counters of every other active unit and its
				// own otherState counter. From any other attacker, it clears the otherState,
				// downState and defDownState counters of active units except index 5, then the
				// upState and defUpState counters on the target.
				if(attakerIndex == 5)
				{
					for(int cnt = 0; cnt < GlobalParam.BattleData.GetLength(0); cnt ++)
					{
						if(GlobalParam.BattleData[cnt, 6] == 0 && cnt != 5)
						{
							GlobalParam.upState[cnt, 2] = 0;

							GlobalParam.defUpState[cnt, 2] = 0;
						}	
					}
					
					GlobalParam.otherState[attakerIndex, 2] = 0;
				}
				else
				{
					for(int cnt = 0; cnt < GlobalParam.BattleData.GetLength(0); cnt ++)
					{
						if(GlobalParam.BattleData[cnt, 6] == 0 && cnt != 5)
						{
							GlobalParam.otherState[cnt, 2] = 0;

							GlobalParam.downState[cnt, 2] = 0;
								
							GlobalParam.defDownState[cnt, 2] = 0;
						}	
					}


					GlobalParam.upState[targetIndex, 2] = 0;
					
					GlobalParam.defUpState[targetIndex, 2] = 0;
				}
				setting.reportBattleLog.GetSkillEffect(mySkillID, targetIndex);
				
				setting.reportBattleLog.SkillTextBuild(attakerIndex  ,retArray[2], mySkillID , retArray[1]);	
				
				setting.reportBattleLog.DeadCheck(retArray[2]);


				break;


				case 27: // 死者の追葬（怪物のみ）

					// Revives the first row (short of the last) whose column 6 is -1 and whose HP
					// is 0; for non-single skills nothing happens, and the type is still returned.
					healTarget = -1;
					
					if(SkillData.SkillDatas[mySkillID, 2] == 0)	// 単体指定のスキル
					{
						for(int cnt = 0; cnt < GlobalParam.BattleData.GetLength(0) - 1; cnt ++)
						{
							if(GlobalParam.BattleData[cnt, 6] == -1 && GlobalParam.BattleData[cnt, 3] == 0)
							{
								healTarget = cnt;
								break;
							}
						}

						if(healTarget != -1)
						{
							retArray[2] = healTarget;

							
							// The revived HP is column 1 percent of maxHP, added to the 0 HP found
							// in the search.
							retArray[1] = (int)((GlobalParam.maxHP[healTarget]  * SkillData.SkillDatas[mySkillID, 1]) / 100.0f);


							setting.reportBattleLog.GetSkillEffect(mySkillID, retArray[2]);	
							
							setting.reportBattleLog.SkillTextBuild(attakerIndex  ,retArray[2], mySkillID , retArray[1]);
							
							GlobalParam.BattleData[healTarget, 3] += retArray[1];

							// Setting column 6 to 0 makes the unit count as active in every loop
							// above, and liveMember, toratTec and toratLevel are raised to match.
							GlobalParam.BattleData[healTarget, 6] = 0;

							GlobalParam.liveMember ++;

							GlobalParam.toratTec += GlobalParam.BattleData[healTarget, 4];

							int targetUnitIndex = GetState.CheckUnitIDIndex(GlobalParam.BattleData[healTarget, 0]);

							GlobalParam.toratLevel += GetState.unitDataList[targetUnitIndex].LV;

							// A column 10 value under 3 also adds to
							// battleControoler.frontUnitCount.
							if(GlobalParam.BattleData[healTarget, 10] < 3)
							{
								setting.battleControoler.frontUnitCount ++;
							}
						}
						else
						{
							// スキルを中断し、かつHPが0でないことの判別にする
							
							retArray[0] = -1;
						}
						
					}

				break;

				case 29: // ファイティングスピリッツ（怪獣だけ）

					// Random.Range with ints excludes the upper bound, so the +1 makes column 1
					// reachable: column 1 at 3 yields 1, 2 or 3.
					int comboRand = Random.Range(1, SkillData.SkillDatas[mySkillID, 1] + 1);
					
					retArray[1] = comboRand;

					retArray[2] = targetIndex;
					
					setting.reportBattleLog.SkillTextBuild(attakerIndex  ,retArray[2], mySkillID , retArray[1]);	
					
					GlobalParam.comboAttackNum = retArray[1];
					
					GlobalParam.actionUnit[attakerIndex] = 0;

					break;


				case 30: // ブレイブハート

				// Runs only for a single-target skill cast by a unit other than index 5; otherwise
				// it returns type 30 with no effect.
				if(SkillData.SkillDatas[mySkillID, 2] == 0 && attakerIndex != 5)
				{
					int tempDamage30 = setting.reportBattleLog.DamageSet(attakerIndex , targetIndex);
					
					retArray[1] = (int)((tempDamage30 * SkillData.SkillDatas[mySkillID, 1]) / 100.0f);
					
					if(retArray[1] < 0)
					{
						retArray[1] = 1;
					}
					
					retArray[2] = targetIndex;
					
					GlobalParam.BattleData[retArray[2], 3] -= retArray[1];

					GlobalParam.damageUnit[retArray[2]] = 1;
					
					setting.reportBattleLog.DeadCheck(retArray[2]);
					
					dansionVewer.ShowDamageEffect(retArray[2] , SkillData.SkillDatas[mySkillID, 5] ,retArray[1]);


					// The caster heals half its maxHP (300 for maxHP 600), capped at maxHP.
					int healTank30 = (int)(GlobalParam.maxHP[attakerIndex] * 50 / 100.0f);
					GlobalParam.BattleData[attakerIndex, 3] += healTank30;
					if(GlobalParam.BattleData[attakerIndex, 3] > GlobalParam.maxHP[attakerIndex])
					{
						GlobalParam.BattleData[attakerIndex, 3] = GlobalParam.maxHP[attakerIndex];
					}


					// Clears the caster's otherState, downState and defDownState counters; the
					// column 0 amounts remain.
					GlobalParam.otherState[attakerIndex, 2] = 0;
					
					GlobalParam.downState[attakerIndex, 2] = 0;
						
					GlobalParam.defDownState[attakerIndex, 2] = 0;




					dansionVewer.ShowHealEffect(attakerIndex, 15, healTank30);
					setting.reportBattleLog.SkillTextBuild(attakerIndex  ,retArray[2], mySkillID , retArray[1]);	
				}			


				break;

			}
			
		}
		
		// When the trigger roll fails, the array is still {-1, -1, -1}.
		return retArray;
		
	}
}
