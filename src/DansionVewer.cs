/*
 * Drives the dungeon scene's visuals and sounds. Start records the seven target sprite positions,
 * fills the distance and floor labels, builds either three random floor segments or the fixed last
 * floor, and tints the light from mission or special-dungeon data. Update mirrors
 * GlobalParam.Distance into the labels and plays a footstep sound as the camera moves forward. The
 * effect methods take a BattleData row, whose column 10 picks the scene slot that receives hit
 * effects, floating text and state icons. The remaining public methods show the judge and camp
 * buttons or spawn a stair ahead of a given position.
 */
using System;
using UnityEngine;

public class DansionVewer : MonoBehaviour
{

	public GameObject[] HitEff;
	public GameObject[] TargetObj;

	//敵キャラ　オブジェクト　透明なやつｗ
	public UISprite[] ObjSprite;

	public GameObject DamageText;
	public GameObject HealText;
	/// <summary>
	/// Filled once in Start from ObjSprite[0..6], so ObjSprite needs at least seven entries;
	/// InstanceTextObj places floating text at these positions, so a slot index must be 0 to 6.
	/// </summary>
	private Vector3[] targetDefoltPos = new Vector3[7];

	public GameObject gameUIPanel;
	public GameObject getItemPlate;
	public SoundController soundControoler;
	public GameObject JugeButton;

	private int tmpBossCount;
	public int nowEnemyCount;

	public UILabel distanceLabel;
	public UILabel floorText;
	public GameObject[] floorObj;
	public GameObject[] steirObj;
	public GameObject lastFloorObj;
	public GameObject mainCamera;
	public GameObject dayLight;
	public Color[] dayLightColor;

	/// <summary>
	/// Camera z where the last footstep sound played.
	/// </summary>
	float stepNum;
	public float floorPos;
	/// <summary>
	/// Last distance written to the label; it starts at 0, so a Distance of 0 never overwrites the
	/// value Start put there.
	/// </summary>
	int tmpDistance;

	public Color textColor;

	public GameObject campMenueButton;

	/// <summary>
	/// Set to true by InstanceStear; nothing in this class sets it back to false.
	/// </summary>
	public bool instanceStairFlg;

	void Start()
	{

		for (int i = 0; i < targetDefoltPos.Length; i++)
		{
			targetDefoltPos[i] = ObjSprite[i].gameObject.transform.position;
		}
		// Column 0 of the mission row is the starting distance; Update replaces it once
		// GlobalParam.Distance changes.
		distanceLabel.text = MissionData.MissionDatas[GlobalParam.MissionID, 0].ToString();

		if (GlobalParam.DansionSpecialFlg)
		{
			floorText.text = GlobalParam.totalDistance + "m";
		}
		else
		{
			int floorNum = GlobalParam.MissionID + 1;
			floorText.text = "F" + floorNum;
		}

		// Only the last row of MissionDatas gets the fixed final floor; every other mission gets
		// random segments.
		if (GlobalParam.MissionID == MissionData.MissionDatas.GetLength(0) - 1)
		{
			GenerateLastFloorObj();
		}
		else
		{
			//生成
			GenerateFloorObj();
		}

		if (PlayerPrefs.GetInt("lowEffectFlg") == 1)
		{
			dayLight.SetActive(true);
			if (GlobalParam.DansionSpecialFlg)
			{
				// Special dungeons cycle through the colours by ID modulo 3; for example, ID 7
				// uses dayLightColor[1]. Normal missions take the index from column 1 of their
				// row.
				int num = GlobalParam.SpecialDansionID % 3;
				dayLight.GetComponent<Light>().color = dayLightColor[num];
			}
			else
			{
				dayLight.GetComponent<Light>().color = dayLightColor[MissionData.MissionDatas[GlobalParam.MissionID, 1]];
			}
		}
		else
		{
			dayLight.SetActive(false);
		}

		// Baseline for the footstep check in Update.
		stepNum = mainCamera.transform.position.z;
	}

	void GenerateFloorObj()
	{


		for (int i = 0; i < 3; i++)
		{
			// Segments sit at z = 0, floorPos and 2 * floorPos. The integer Range excludes its
			// upper bound, so any floorObj entry can be picked.
			float posZ = i * floorPos;
			Vector3 pos = new Vector3(0, 0, posZ);
			int rnd = UnityEngine.Random.Range(0, floorObj.Length);
			Instantiate(floorObj[rnd], pos, floorObj[rnd].transform.rotation);
		}
	}

	void GenerateLastFloorObj()
	{
		// This local hides the floorPos field; the last floor always uses this fixed world
		// position.
		Vector3 floorPos = new Vector3(-1.11f, -5.97f, 0.93f);
		Instantiate(lastFloorObj, floorPos, lastFloorObj.transform.rotation);
	}

	void Update()
	{
		// Negative distances are ignored, so the label keeps its last value.
		if (tmpDistance != GlobalParam.Distance && GlobalParam.Distance >= 0)
		{
			//GlobalParamで管理する
			tmpDistance = GlobalParam.Distance;
			distanceLabel.text = tmpDistance.ToString();

			if (GlobalParam.DansionSpecialFlg)
			{
				floorText.text = GlobalParam.totalDistance + "m";
			}
		}

		//足音

		if (mainCamera.transform.position.z > stepNum + 5.55f)
		{
			// The baseline jumps to the current z. Starting from z 0, a move to 5.6 plays sound 26
			// and the next one needs z above 11.15.
			stepNum = mainCamera.transform.position.z;
			soundControoler.SoundPlay(26);
		}
	}

	public void ShowDamageEffect(int targetDataIndex, int effectNum, int damage)
	{

		// Column 10 maps the battle row to the slot index used by TargetObj, ObjSprite and
		// targetDefoltPos.
		int targetNum = GlobalParam.BattleData[targetDataIndex, 10];

		// A damage of -1 marks a miss. A miss, or an effectNum of -1, spawns no hit effect, but
		// the text below is still created.
		if (damage != -1 && effectNum != -1)
		{
			Instantiate(HitEff[effectNum], TargetObj[targetNum].transform.position, HitEff[effectNum].transform.rotation);
		}

		InstanceTextObj(targetNum, damage, false);

		// A miss always plays sound 33, whatever effectNum is. A hit with effectNum -1 plays no
		// sound.
		if (damage != -1)
		{
			//HitEff
			if (effectNum != -1)
			{
				soundControoler.SoundPlay(effectNum);
			}
		}
		else
		{
			//miss
			soundControoler.SoundPlay(33);
		}
	}

	public void ShowHealEffect(int targetDataIndex, int effectNum, int healPoint)
	{
		int targetNum = GlobalParam.BattleData[targetDataIndex, 10];
		// Heals always spawn HitEff[15]; effectNum only chooses the sound.
		Instantiate(HitEff[15], TargetObj[targetNum].transform.position, HitEff[15].transform.rotation);
		InstanceTextObj(targetNum, healPoint, true);

		soundControoler.SoundPlay(effectNum);
	}

	public void InstanceTextObj(int targetNum, long damage, bool healFlg)
	{

		// Slot -1 creates no text at all.
		if (targetNum != -1)
		{
			GameObject damageObj = null;

			if (healFlg == true)
			{
				// Both text prefabs take DamageText's rotation; only heal text is recoloured with
				// textColor.
				damageObj = (GameObject)Instantiate(HealText, Vector3.zero, DamageText.transform.rotation);
				damageObj.GetComponent<UILabel>().color = textColor;
			}
			else
			{
				damageObj = (GameObject)Instantiate(DamageText, Vector3.zero, DamageText.transform.rotation);
			}

			// The world position is set before parenting. Assigning transform.parent keeps the
			// world position, and localScale is then reset to 1 under the panel.
			damageObj.transform.position = targetDefoltPos[targetNum];
			damageObj.transform.parent = gameUIPanel.gameObject.transform;
			damageObj.transform.localScale = new Vector3(1, 1, 1);

			if (damage != -1)
			{
				damageObj.GetComponent<UILabel>().text = (damage).ToString();
			}
			else
			{
				damageObj.GetComponent<UILabel>().text = "MISS";
			}
		}
	}

	public void ShowEffect(int targetDataIndex, int effectNum, int skillType, int skillID)
	{

		int targetNum = GlobalParam.BattleData[targetDataIndex, 10];

		// Every listed type except 2 spawns HitEff[effectNum] on the target slot. For state icons,
		// row 5 uses ObjectSprite and other rows use PlayerPlate. Icon indices: 4→0, 5→1, 12→2,
		// 13→3, 14→4, 18→5, 19→6, 20→7.
		switch (skillType)
		{
			case 1:
				//ダメージ
				Instantiate(HitEff[effectNum], TargetObj[targetNum].transform.position, HitEff[effectNum].transform.rotation);
				break;
			case 2:

				//回復 
				int healPoint = 0;
				// Heal amount is max HP times column 1 of the skill row, divided by 100 and
				// truncated. A max HP of 250 and a value of 30 give 75. Row 5 takes its max HP
				// from SPDansionReport.monstarMaxHP or from MonsterData for the monster ID in
				// BattleData[5,0].
				if (targetDataIndex == 5)
				{

					if (GlobalParam.DansionSpecialFlg)
					{
						healPoint = (int)(SPDansionReport.monstarMaxHP * SkillData.SkillDatas[skillID, 1] / 100f);
					}
					else
					{
						healPoint = (int)(MonsterData.MonsterDatas[GlobalParam.BattleData[targetDataIndex, 0], 2] * SkillData.SkillDatas[skillID, 1] / 100f);
					}
				}
				else
				{
					healPoint = (int)(GlobalParam.maxHP[targetDataIndex] * SkillData.SkillDatas[skillID, 1] / 100f);
				}
				ShowHealEffect(targetDataIndex, effectNum, healPoint);
				// Returning skips the shared sound at the end, so the heal sound plays only once.
				return;
			case 3:
				//ダメージ
				Instantiate(HitEff[effectNum], TargetObj[targetNum].transform.position, HitEff[effectNum].transform.rotation);

				break;
			case 4:
				//ダメージ
				Instantiate(HitEff[effectNum], TargetObj[targetNum].transform.position, HitEff[effectNum].transform.rotation);
				//DefalgUp
				if (targetDataIndex == 5)
				{
					ObjSprite[targetNum].gameObject.GetComponent<ObjectSprite>().ShowStateIcon(0);
				}
				else
				{
					ObjSprite[targetNum].gameObject.GetComponent<PlayerPlate>().ShowStateIcon(0);
				}
				break;
			case 5:
				//ダメージ
				Instantiate(HitEff[effectNum], TargetObj[targetNum].transform.position, HitEff[effectNum].transform.rotation);
				//テンション
				if (targetDataIndex == 5)
				{
					ObjSprite[targetNum].gameObject.GetComponent<ObjectSprite>().ShowStateIcon(1);
				}
				else
				{
					ObjSprite[targetNum].gameObject.GetComponent<PlayerPlate>().ShowStateIcon(1);
				}
				break;
			case 12:
				//ダメージ
				Instantiate(HitEff[effectNum], TargetObj[targetNum].transform.position, HitEff[effectNum].transform.rotation);
				if (targetDataIndex == 5)
				{
					ObjSprite[targetNum].gameObject.GetComponent<ObjectSprite>().ShowStateIcon(2);
				}
				else
				{
					ObjSprite[targetNum].gameObject.GetComponent<PlayerPlate>().ShowStateIcon(2);
				}
				break;
			case 13:
				//ダメージ
				Instantiate(HitEff[effectNum], TargetObj[targetNum].transform.position, HitEff[effectNum].transform.rotation);
				if (targetDataIndex == 5)
				{
					ObjSprite[targetNum].gameObject.GetComponent<ObjectSprite>().ShowStateIcon(3);
				}
				else
				{
					ObjSprite[targetNum].gameObject.GetComponent<PlayerPlate>().ShowStateIcon(3);
				}
				break;
			case 14:
				//ダメージ
				Instantiate(HitEff[effectNum], TargetObj[targetNum].transform.position, HitEff[effectNum].transform.rotation);
				if (targetDataIndex == 5)
				{
					ObjSprite[targetNum].gameObject.GetComponent<ObjectSprite>().ShowStateIcon(4);
				}
				else
				{
					ObjSprite[targetNum].gameObject.GetComponent<PlayerPlate>().ShowStateIcon(4);
				}
				break;
			// Shows icons 1 and 4 together.
			case 17:
				//カイトちゃん専用
				Instantiate(HitEff[effectNum], TargetObj[targetNum].transform.position, HitEff[effectNum].transform.rotation);
				if (targetDataIndex == 5)
				{
					ObjSprite[targetNum].gameObject.GetComponent<ObjectSprite>().ShowStateIcon(1);
					ObjSprite[targetNum].gameObject.GetComponent<ObjectSprite>().ShowStateIcon(4);
				}
				else
				{
					ObjSprite[targetNum].gameObject.GetComponent<PlayerPlate>().ShowStateIcon(1);
					ObjSprite[targetNum].gameObject.GetComponent<PlayerPlate>().ShowStateIcon(4);
				}
				break;
			case 18:
				//飲まれた
				Instantiate(HitEff[effectNum], TargetObj[targetNum].transform.position, HitEff[effectNum].transform.rotation);
				if (targetDataIndex == 5)
				{
					ObjSprite[targetNum].gameObject.GetComponent<ObjectSprite>().ShowStateIcon(5);
				}
				else
				{
					ObjSprite[targetNum].gameObject.GetComponent<PlayerPlate>().ShowStateIcon(5);
				}
				break;
			case 19:
				//挑発
				Instantiate(HitEff[effectNum], TargetObj[targetNum].transform.position, HitEff[effectNum].transform.rotation);
				if (targetDataIndex == 5)
				{
					ObjSprite[targetNum].gameObject.GetComponent<ObjectSprite>().ShowStateIcon(6);
				}
				else
				{
					ObjSprite[targetNum].gameObject.GetComponent<PlayerPlate>().ShowStateIcon(6);
				}
				break;
			case 20:
				//防御低下
				Instantiate(HitEff[effectNum], TargetObj[targetNum].transform.position, HitEff[effectNum].transform.rotation);
				if (targetDataIndex == 5)
				{
					ObjSprite[targetNum].gameObject.GetComponent<ObjectSprite>().ShowStateIcon(7);
				}
				else
				{
					ObjSprite[targetNum].gameObject.GetComponent<PlayerPlate>().ShowStateIcon(7);
				}

				break;
			case 22:
				//カウンター
				Instantiate(HitEff[effectNum], TargetObj[targetNum].transform.position, HitEff[effectNum].transform.rotation);
				break;
			// Shows icons 4 and 7 together.
			case 25:
				//敵専用
				Instantiate(HitEff[effectNum], TargetObj[targetNum].transform.position, HitEff[effectNum].transform.rotation);
				if (targetDataIndex == 5)
				{
					ObjSprite[targetNum].gameObject.GetComponent<ObjectSprite>().ShowStateIcon(4);
				}
				else
				{
					ObjSprite[targetNum].gameObject.GetComponent<PlayerPlate>().ShowStateIcon(4);
				}
				if (targetDataIndex == 5)
				{
					ObjSprite[targetNum].gameObject.GetComponent<ObjectSprite>().ShowStateIcon(7);
				}
				else
				{
					ObjSprite[targetNum].gameObject.GetComponent<PlayerPlate>().ShowStateIcon(7);
				}
				break;
			case 26:
				//自身をターゲットにした全体攻撃(アテなし)
				//敵のみ
				if (targetDataIndex == 5)
				{
					// From row 5, HitEff[19] is spawned on the slot of every other row whose
					// column 6 is 0.
					for (int i = 0; i < GlobalParam.BattleData.GetLength(0); i++)
					{
						if (GlobalParam.BattleData[i, 6] == 0 && i != 5)
						{
							int targetData = GlobalParam.BattleData[i, 10];
							Instantiate(HitEff[19], TargetObj[targetData].transform.position, HitEff[effectNum].transform.rotation);
						}
					}
				}
				else
				{
					// From any other row, a single HitEff[19] is spawned on slot 6.
					Instantiate(HitEff[19], TargetObj[6].transform.position, HitEff[effectNum].transform.rotation);
				}
				Instantiate(HitEff[effectNum], TargetObj[targetNum].transform.position, HitEff[effectNum].transform.rotation);
				// The closing sound becomes 4 instead of the effect's own number.
				effectNum = 4;
				break;
			case 27:
				//リレイズ
				Instantiate(HitEff[effectNum], TargetObj[targetNum].transform.position, HitEff[effectNum].transform.rotation);
				// Always uses PlayerPlate, whatever the row.
				ObjSprite[targetNum].gameObject.GetComponent<PlayerPlate>().ReliveSprite();
				effectNum = 4;
				break;
		}

		// Every case but the heal, whose ShowHealEffect plays it, falls through to this sound,
		// including skill types not listed in the switch, which spawn nothing.
		soundControoler.SoundPlay(effectNum);
	}

	public void ShowJugeButton(int eventID)
	{
		// The button is activated, then its InstanceJugeButton method receives eventID through
		// SendMessage.
		JugeButton.SetActive(true);
		JugeButton.SendMessage("InstanceJugeButton", eventID);
	}

	public void ShowCampMenueButton()
	{
		// Unit data is refreshed before the auto-floor check.
		GetState.GetUnitDataSPDansionOnly();

		if (GlobalParam.autoFlg)
		{

			if (PlayerPrefs.GetInt("AutoFloorFlg") == 1)
			{
				// This mapping equals (ID + 1) % 3: ID 4 gives 6 % 3 = 0, which becomes 2. It is
				// the same index InstanceStear computes.
				int checkFlrID = (GlobalParam.SpecialDansionID + 2) % 3;
				if (checkFlrID == 0)
				{
					checkFlrID = 2;
				}
				else
				{
					checkFlrID--;
				}

				// && binds tighter than ||, so an ID equal to BloodPortalID alone is enough to
				// show the camp button.
				if (SPDansionReport.DansionSpecialMissonData[checkFlrID, 8] != -1 &&
					PlayerPrefs.GetInt("ClearSPDansion") < GlobalParam.SpecialDansionID + 1 &&
					GlobalParam.SpecialDansionID > PlayerPrefs.GetInt("BloodPortalID") ||
					GlobalParam.SpecialDansionID == PlayerPrefs.GetInt("BloodPortalID"))
				{
					campMenueButton.SetActive(true);
				}
				else
				{
					// In auto mode, when the condition fails, the run moves forward without
					// showing the camp menu.
					campMenueButton.GetComponent<CampMenuControoler>().GoFowrdButton();
				}
			}
			else
			{
				campMenueButton.SetActive(true);
			}
		}
		else
		{
			campMenueButton.SetActive(true);
		}
	}

	public void InstanceStear(Vector3 vec)
	{
		if (GlobalParam.DansionSpecialFlg)
		{
			//階段のインスタンス(自動探索の時は常に進む)
			int checkFlrID = (GlobalParam.SpecialDansionID + 1) % 3;
			// Stairs are placed 49 units ahead in special dungeons and 48 in normal ones.
			vec += new Vector3(0, 0, 49);
			// Every third ID (2, 5, 8, and so on) gets a special stair. ID 32 gets steirObj[2],
			// higher IDs get steirObj[3], and lower ones get steirObj[1].
			if (checkFlrID == 0)
			{
				if (GlobalParam.SpecialDansionID == 32)
				{
					Instantiate(steirObj[2], vec, steirObj[2].transform.rotation);
				}
				else if (GlobalParam.SpecialDansionID > 32)
				{
					Instantiate(steirObj[3], vec, steirObj[3].transform.rotation);
				}
				else
				{
					Instantiate(steirObj[1], vec, steirObj[1].transform.rotation);
				}
			}
			else
			{
				Instantiate(steirObj[0], vec, steirObj[0].transform.rotation);
			}

		}
		else
		{
			vec += new Vector3(0, 0, 48);
			// Needs a BattleControoler on this same GameObject. Boss fights, or an uncleared
			// mission with a pending NextEventID, get steirObj[1].
			if (gameObject.GetComponent<BattleControoler>().bossFlg == true ||
				(PlayerPrefs.GetInt("ClearDansion") <= GlobalParam.MissionID && PlayerPrefs.GetInt("NextEventID") != 0))
			{
				Instantiate(steirObj[1], vec, steirObj[1].transform.rotation);
			}
			else
			{
				Instantiate(steirObj[0], vec, steirObj[0].transform.rotation);
			}
		}
		// Set in both branches once a stair has been spawned.
		instanceStairFlg = true;
	}
}
