/*
 * Plays out a treasure chest encounter over a series of calls. BuidlTorejarData picks the chest's
 * rarity, item and trap, resets the attempt state, and shows the chest. Each following call to
 * TorejarLogGenerate lets the next eligible party member try to disarm it. A success records the
 * item, may add a skill bonus item, and opens the chest through BattleControoler. Each failure
 * counts down chalengeMember; once it reaches zero, later calls announce and then play the trap
 * through setting.reportTrapLog. tryCount, chalengeMember, trapFlg, trapStartFlg, trapID and
 * torejarID are the state shared across those calls.
 */
using UnityEngine;

public class ReportTorejarLog : MonoBehaviour {
	int chalengeMember;

	public BattleControoler		battleControoler;
	public DansionVewer			dansionVewer;

	float[]			reartyKeisuu;
	public SettingManerger	setting;

	int 	torejarID;
	int 	torejarRareID;

	string	discaveredMemberName;

	int		tryCount;
	public bool		TryOpenFlg;

	bool	trapFlg;
	bool	trapStartFlg;
	int		trapID;

	string	damageText;

	int		healTarget;
	float	tmpCount;

	/// <summary>
	/// Rich-text color tags indexed by item rarity (ItemDatas column 4), so that column must stay
	/// within 0 to 4.
	/// </summary>
	string[]	textColorStr = new string[]{"[ffffff]","[00ff55]","[00d5ff]","[ff00f7]","[fff900]"};

	int		targetIndex;

	public void InstanceTorejarData() {
	}


	////パーティ全員で挑戦
	public string BuidlTorejarData() {
		string	tmpTestStr = string.Empty;
		// Resetting tryCount and trapFlg here is what starts a new chest; trapStartFlg is cleared
		// only when a played trap finishes.
		tryCount		= 0;
		trapFlg 		= false;

		chalengeMember	= GlobalParam.liveMember;		//パーティ人数分回ってきたら罠発動

		torejarID	= TorejarChoice(false);
		// Trap IDs 0 to 7; Random.Range with ints excludes the upper bound. Drawn with the chest,
		// so the disarm attempts are rated against the trap that fires when they all fail.
		trapID		= Random.Range ( 0 , 8);
		battleControoler.ShowTrejarBox(torejarRareID,false);
		battleControoler.MustMove(12,0.85f);
		if(GlobalParam.langage == 0) {
			tmpTestStr		= "宝箱を見つけた！";
		} else {
			tmpTestStr		= "You have discovered a Treasure Chest!";
		}
		return 	tmpTestStr;
	}


	////宝箱可レアリティ選出
	int TorejarChoice(bool skillFlg) {
		int tmpTorejarID		= -1;
		int	tmpItemID			= -1;

		// A rate below 9000 out of 10000 gives rarity 2 (90%), otherwise rarity 3. With skillFlg
		// true nothing changes torejarRareID, so bonus items use the rarity of the current chest.
		int torejarRate			= Random.Range(0 ,10000);

		if(!skillFlg) {
			if(9000 > torejarRate) {
				torejarRareID	= 2;
			} else {
				torejarRareID	= 3;
			}
		} else {
		}


		// Returns an item ID, not a rarity; BuidlTorejarData stores it in torejarID.
		tmpItemID = GetDoropItem.GetDropItemID(torejarRareID);

		return tmpItemID;
	}


	////リザルトログ挿入
	public string TorejarLogGenerate() {
		string	resultLogText	= DetealLogTextGenerate();

		return resultLogText;
	}

	///冒険者のアクション開始
	string DetealLogTextGenerate() {
		string 	reportLogText	= string.Empty;
		
		// The trap path runs over several calls: the first announces the chest's trap, later
		// calls play it until trapPlayNum reaches zero.
		if(trapFlg) {
			if(trapStartFlg) {
				////罠発動開始演出
				reportLogText		= setting.reportTrapLog.TrapStart(trapID);
				
				// After TrapStart plays a step, a trapPlayNum of 0 ends the trap: the trap is
				// broken and both flags reset.
				if(setting.reportTrapLog.trapPlayNum == 0) {
					////すべての罠を解除したら罠発動終了
					battleControoler.TrapBreak(0);
					TryOpenFlg 		= false;
					trapStartFlg	= false;
				}
			} else {
				// On the first trap call, loads how many plays this trap makes from TrapDatas
				// column 6 and announces it. Setting trapStartFlg routes the next calls to
				// TrapStart.
				setting.reportTrapLog.trapPlayNum		= TrapData.TrapDatas[trapID,6];
				
				string	tmpString	= string.Empty;
				if(GlobalParam.langage == 0) {
					tmpString		= TrapData.TrapNameJP[trapID];
					reportLogText	+= tmpString + "の罠が発動してしまった！\n";
				} else {
					tmpString		= TrapData.TrapNameEn[trapID];
					reportLogText	+= "The " + tmpString + " trap has been activated!\n";
				}
				
				trapStartFlg		= true;
			}
		} else {
			//逐次動く獲物の数を回数
			for(int memberDoingLoop = tryCount ; memberDoingLoop < GlobalParam.BattleData.GetLength(0) ; memberDoingLoop ++) {
				if(GlobalParam.BattleData[memberDoingLoop,6] == 0 && memberDoingLoop != 5) {
					reportLogText	+= DoAdciton (memberDoingLoop);
					
					tryCount		= memberDoingLoop + 1;
					
					break;
				}
			}
		}
		
		return 	reportLogText;
	}


	////アイテム情報取得
	string GetItem(int _torejarID) {
		string returnText	= ItemGetText(_torejarID);
		
		// Writes at getItemCount and then advances it. The text is built before this, so its
		// overflow line reflects the flag as it stood before this item.
		GlobalParam.getItemID[GlobalParam.getItemCount] = _torejarID;
		
		// Tallies the item by its rarity column; values outside 0 to 4 are not counted.
		if(ItemData.ItemDatas[_torejarID,4] == 0) {
			GlobalParam.getcommonItemNum += 1;
		}
		if(ItemData.ItemDatas[_torejarID,4] == 1) {
			GlobalParam.getUncommonItemNum += 1;
		}
		if(ItemData.ItemDatas[_torejarID,4] == 2) {
			GlobalParam.getRareItemNum += 1;
		}
		if(ItemData.ItemDatas[_torejarID,4] == 3) {
			GlobalParam.getSRareItemNum += 1;
		}
		if(ItemData.ItemDatas[_torejarID,4] == 4) {
			GlobalParam.getRegendItemNum += 1;
		}
		
		GlobalParam.getItemCount ++ ;
		
		// When the list is full, the count is held on the last slot and itemOverFlg is set, so
		// later items overwrite that slot.
		if(GlobalParam.getItemCount >= GlobalParam.getItemID.GetLength(0)) {
			GlobalParam.getItemCount = GlobalParam.getItemID.GetLength(0) -1;			//本来はバグ防止用
			GlobalParam.itemOverFlg	 = true;
		}
		
		return returnText;
	}


	////リザルトログアイテム文言
	public string ItemGetText (int _itemID) {
		string returnText;
		
		if(GlobalParam.langage == 0) {
			returnText	= textColorStr[ItemData.ItemDatas[_itemID,4]]+ ItemData.ItemNameJp[_itemID] + "[-]を見つけた！\n";
			if(GlobalParam.itemOverFlg) {
				returnText	+= "[ff0000]しかしこれ以上アイテムを持てなかった！[-]\n";
			}
		} else {
			returnText	= "You have discovered the " + textColorStr[ItemData.ItemDatas[_itemID,4]] + ItemData.ItemNameEn[_itemID] + "[-]!";
			if(GlobalParam.itemOverFlg) {
				returnText	+= "\n[ff0000]It was not able to have any more items.！[-]\n";
			}
		}
		
		return returnText;		
	}
	/// <summary>
	/// Uses the same format as ItemGetText but is worded as stolen in battle; it only builds text
	/// and records nothing.
	/// </summary>
	public string GetItemInBattleText (int dropItemID) {
		string returnText	= string.Empty;
		if(GlobalParam.langage == 0) {
			returnText	= textColorStr[ItemData.ItemDatas[dropItemID,4]]+ ItemData.ItemNameJp[dropItemID] + "[-]を奪った！\n";
			if(GlobalParam.itemOverFlg) {
				returnText	+= "[ff0000]しかしこれ以上アイテムを持てなかった！[-]\n";
			}
		} else {
			returnText	= "You stole a " + textColorStr[ItemData.ItemDatas[dropItemID,4]] + ItemData.ItemNameEn[dropItemID] + "[-]!\n";
			if(GlobalParam.itemOverFlg) {
				returnText	+= "\n[ff0000]It was not able to have any more items.！[-]\n";
			}
		}
		return returnText;
	}

	////アクション参加者を決める。
	string DoAdciton(int index) {
		int 	useUnit	= index;
		string	memberName;
		string	reportLogText 	= string.Empty;

		// Flags this member in actionUnit before the attempt.
		GlobalParam.actionUnit[useUnit] = 1;

		if(GlobalParam.langage == 0) {
			memberName	= UnitData.UnitNameJp[GlobalParam.BattleData[useUnit,0]];
		} else {
			memberName	= UnitData.UnitNameEn[GlobalParam.BattleData[useUnit,0]];
		}
		int skillID	= -1;
		int endSkillID	= -1;

		// Skills of type 4 (SkillDatas column 3) roll before the attempt. An effect ID of 9 turns
		// the attempt into a success whatever CheckTrapSccsec returned.
		if(SkillData.SkillDatas[GlobalParam.BattleData[useUnit,5],3] == 4) {
			skillID = CheckSkills(useUnit);
		}
		bool	tryKaijoSccsec	= CheckTrapSccsec(useUnit);
		if(skillID == 9) {
			tryKaijoSccsec = true;
		}

		if(!tryKaijoSccsec) {	////解除失敗の場合
			// Each failure counts one member off; when the count hits zero below, trapFlg is set
			// and the next call starts the trap.
			chalengeMember --;
			if(GlobalParam.langage == 0) {
				reportLogText	+= memberName + "は宝箱の解除に失敗！\n";
			} else {
				reportLogText	+= memberName + " has failed to deactivate the Treasure Chest!\n";
			}
			battleControoler.SoundPlay(29);
		}

		if(tryKaijoSccsec) {	////解除成功の場合
			// Skills of types 5 and 6 roll only after a success. Effect 10 adds a bonus item;
			// effect 28 adds a bonus item plus full HP for this member.
			if(SkillData.SkillDatas[GlobalParam.BattleData[useUnit,5],3] == 5 || SkillData.SkillDatas[GlobalParam.BattleData[useUnit,5],3] == 6) {
				endSkillID = CheckSkills(useUnit);
			}
			if(GlobalParam.langage == 0) {
				reportLogText	+= memberName +"は宝箱の解除に成功！\n";
			} else {
				reportLogText	+= memberName +" has succeeded in deactivating the Treasure Chest!\n";
			}		
			reportLogText		+= GetItem(torejarID);

			switch(endSkillID) {
			case 10:	////看破の刃
				// This local torejarID hides the field only inside the switch; GetItem above and
				// EndEvent below use the field. The bonus item repeats GetItem's bookkeeping
				// inline.
				int torejarID	= TorejarChoice(true);
				GlobalParam.getItemID[GlobalParam.getItemCount] = torejarID;
				if(ItemData.ItemDatas[torejarID,4] == 0) {
					GlobalParam.getcommonItemNum += 1;
				}
				if(ItemData.ItemDatas[torejarID,4] == 1) {
					GlobalParam.getUncommonItemNum += 1;
				}
				if(ItemData.ItemDatas[torejarID,4] == 2) {
					GlobalParam.getRareItemNum += 1;
				}
				if(ItemData.ItemDatas[torejarID,4] == 3) {
					GlobalParam.getSRareItemNum += 1;
				}
				if(ItemData.ItemDatas[torejarID,4] == 4) {
					GlobalParam.getRegendItemNum += 1;
				}
				GlobalParam.getItemCount ++ ;
				if(GlobalParam.getItemCount >=GlobalParam.getItemID.GetLength(0)) {
					GlobalParam.getItemCount = GlobalParam.getItemID.GetLength(0) -1;			//本来はバグ防止用
					GlobalParam.itemOverFlg	 = true;
				}

				if(GlobalParam.langage == 0) {
					reportLogText		+= memberName + "の[ffa500]" + SkillData.SkillNameJp[GlobalParam.BattleData[useUnit,5]] + "[-]の力で\n";
					reportLogText		+= "さらに" + textColorStr[ItemData.ItemDatas[torejarID,4]] + ItemData.ItemNameJp[torejarID] + "[-]を見つけた！";
					if(GlobalParam.itemOverFlg) {
						reportLogText	+= "\n[ff0000]しかしこれ以上アイテムを持てなかった！[-]";
					}
				} else {
					reportLogText		+= "Thanks to the power of [ffa500]the " + SkillData.SkillNameEn[GlobalParam.BattleData[useUnit,5]] + "[-] you have now discovered the ";
					reportLogText		+= textColorStr[ItemData.ItemDatas[torejarID,4]] + ItemData.ItemNameEn[torejarID] + "[-]!";
					if(GlobalParam.itemOverFlg) {
						reportLogText	+= "\n[ff0000]It was not able to have any more items.！[-]";
					}
				}
				break;
			case 28:	////私の分け前
				int torejarID2	= TorejarChoice(true);
				GlobalParam.getItemID[GlobalParam.getItemCount] = torejarID2;
				if(ItemData.ItemDatas[torejarID2,4] == 0) {
					GlobalParam.getcommonItemNum += 1;
				}
				if(ItemData.ItemDatas[torejarID2,4] == 1) {
					GlobalParam.getUncommonItemNum += 1;
				}
				if(ItemData.ItemDatas[torejarID2,4] == 2) {
					GlobalParam.getRareItemNum += 1;
				}
				if(ItemData.ItemDatas[torejarID2,4] == 3) {
					GlobalParam.getSRareItemNum += 1;
				}
				if(ItemData.ItemDatas[torejarID2,4] == 4) {
					GlobalParam.getRegendItemNum += 1;
				}
				GlobalParam.getItemCount ++ ;
				if(GlobalParam.getItemCount >=GlobalParam.getItemID.GetLength(0)) {
					GlobalParam.getItemCount = GlobalParam.getItemID.GetLength(0) -1;			//本来はバグ防止用
					GlobalParam.itemOverFlg	 = true;
				}

				if(GlobalParam.langage == 0) {
					reportLogText		+= memberName + "の[ffa500]" + SkillData.SkillNameJp[GlobalParam.BattleData[useUnit,5]] + "[-]の力で\n";
					reportLogText		+= "さらに" + textColorStr[ItemData.ItemDatas[torejarID2,4]] + ItemData.ItemNameJp[torejarID2] + "[-]を見つけ、HPが全回復した！！";
					if(GlobalParam.itemOverFlg) {
						reportLogText	+= "\n[ff0000]しかしこれ以上アイテムを持てなかった！[-]";
					}
				} else {
					reportLogText		+= "Thanks to the power of [ffa500]the " + SkillData.SkillNameEn[GlobalParam.BattleData[useUnit,5]] + "[-] you have now discovered the ";
					reportLogText		+= textColorStr[ItemData.ItemDatas[torejarID2,4]] + ItemData.ItemNameEn[torejarID2] + "[-] and your HP was completely restored!";
					if(GlobalParam.itemOverFlg) {
						reportLogText	+= "\n[ff0000]It was not able to have any more items.！[-]";
					}
				}
				GlobalParam.BattleData[useUnit,3] = GlobalParam.maxHP[useUnit];
				dansionVewer.ShowHealEffect(useUnit,13,GlobalParam.maxHP[useUnit]);
				break;
			case -1:
			default:
				break;
			}

			////宝箱を開けたリザルトが出たら行動値が0の冒険者がいても出ないように、
			EndEvent(torejarID);
		}
		
		if(chalengeMember == 0) {
			trapFlg = true;
		}

		return reportLogText;
	}

	////罠の解除成功判定
	bool CheckTrapSccsec(int tryMemberIndex) {
		bool	tryKaijoSccsec	= false;
		// The member value from BattleData column 4 is squared: 8 gives 64, so the roll runs from
		// 0 to 63.
		int		relLvMag	= GlobalParam.BattleData[tryMemberIndex,4] *  GlobalParam.BattleData[tryMemberIndex,4];
		
		int 	ranNum		= Random.Range(0,relLvMag);
		int		rankSecud	= 0;
		
		if(GlobalParam.DansionSpecialFlg) {						////何番目の特別ダンジョンか
			// Special dungeons read their rank from SPDansionReport.baseParam row block*4+1,
			// clamped to the last row: a SpecialDansionID of 7 gives block 2 and row 9.
			int dansionBlock = GlobalParam.SpecialDansionID / 3;
			
			int	tmpIndex	= dansionBlock * 4 + 1;
			if(tmpIndex > SPDansionReport.baseParam.GetLength(0)-1) {
				tmpIndex	= SPDansionReport.baseParam.GetLength(0)-1;
			}
			float	dansionRank	= SPDansionReport.baseParam[tmpIndex , 3];				
			// Difficulty is the rank squared times the trap's TrapDatas column 3 as a percent:
			// rank 10 with a value of 50 gives 50.
			rankSecud = (int)(dansionRank * dansionRank * TrapData.TrapDatas[trapID,3] / 100f);
			
		} else {
			rankSecud = (int)(MissionData.MissionDatas[GlobalParam.MissionID,3] * MissionData.MissionDatas[GlobalParam.MissionID,3] * TrapData.TrapDatas[trapID,3] / 100f);
		}
		
		// Randomized to between half and just under the full difficulty (25 to 49 for 50), then
		// halved again for rarity-2 chests. Success needs the member roll to exceed the result.
		int 	rankSecudRnd		= Random.Range((int)(rankSecud/2f), rankSecud);
		if(torejarRareID == 2) {
			rankSecudRnd			= (int)(rankSecudRnd * 0.5f);
		}
		if(ranNum > rankSecudRnd)	{
			tryKaijoSccsec	= true;
		}
		
		return tryKaijoSccsec;
	}

	int CheckSkills (int useUnit) {
		// The chance is SkillDatas column 4 out of 10000, so 2500 means 25%. On success the
		// skill's effect ID from column 0 is returned, otherwise -1.
		int ranNum	= Random.Range(0,10000);
		int skillID = -1;
		int endSkillID	= - 1;
		
		skillID = GlobalParam.BattleData[useUnit,5];

		if(SkillData.SkillDatas[skillID,4] > ranNum) {
			endSkillID	= SkillData.SkillDatas[skillID,0];
		}

		return endSkillID;
	}

	////宝箱を開けたリザルトが出たら行動値が0の冒険者がいても出ないように、

	void EndEvent(int _torejarID) {
		// dropID is assigned before TorejarOpen is called, so it is already set when TorejarOpen
		// runs.
		TryOpenFlg = false;
		battleControoler.dropID = _torejarID;

		battleControoler.TorejarOpen();
	}
}
