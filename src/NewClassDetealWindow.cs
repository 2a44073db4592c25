/*
 * Fills a detail panel for one unit's new class. It derives a save-flag index and a stat-table ID
 * from the unit ID and class type, then reads the stored level from PlayerPrefs. It loads base
 * stats for that level and resizes the character sprite. Finally it writes name, skill, job and
 * stat text into the labels: Japanese when langage is 0, English otherwise.
 */
using UnityEngine;

public class NewClassDetealWindow : MonoBehaviour {

	public UILabel nameText;
	public UILabel atText;
	public UILabel IntText;
	public UILabel SrachText;
	public UILabel HPText;
	public UILabel SkillText;
	public UILabel SkillDetealText;
	public UILabel LevelText;
	public UISprite charaSprite;
	public UILabel jobLabel;
	public int unitID;
	int skillID;
	int listIndex;
	public TweenScale tween;
	public UIAtlas charaAtlas;

	public void InstanceDetealPlate(int _unitID, int newClassID, int classType){
		
		unitID = _unitID;
		// Each unit has two class slots, so unitID 3 with classType 1 gives flag 7 and, offset by
		// 12, stat ID 19.
		int NewClassFlagNum = unitID*2 + classType;
		int NewClassID = unitID*2 + classType + 12;
	
		int charaGlowNum = PlayerPrefs.GetInt("NewUnit"+NewClassFlagNum);
		// A missing key reads as 0, so the level falls back to 1 before stats are looked up.
		if(charaGlowNum == 0){
			charaGlowNum = 1;
		}
		int[] charaState = GetState.GetUnitBaseParam(NewClassID, charaGlowNum);
		
		skillID = UnitData.NewClassUnitDatas[newClassID, 10];
		//45를 빼야 씀.
		int skillIDNum = skillID - 45;
		
		//スプライトを指定しなおす処理,
		const int SPRITE_LOADING_RATE = 100;
		// Column 3 is a percentage: a value of 80 scales a 200-pixel sprite to 160.
		float rate = (float)EventData.SpriteParam[unitID,3]/SPRITE_LOADING_RATE;
		
		string sprite="character_" + unitID.ToString();
		int charaHeight = (int)(charaAtlas.GetSprite(sprite).height * rate);
		int charaWidth = (int)(charaAtlas.GetSprite(sprite).width * rate);
		charaSprite.spriteName = sprite;
		charaSprite.height = charaHeight;
		charaSprite.width = charaWidth;
	
		if(GlobalParam.langage == 0){
			//日本語
		
			
			nameText.text = UnitData.UnitNameJp[unitID];
			SkillText.text = SkillData.SkillNameJp[skillID];
			
			
			SkillDetealText.text = SkillData.SkillTextJp[skillIDNum];
			
			// Job names for new classes sit 6 entries after newClassID in both language tables.
			jobLabel.text = UnitData.JobNameJp[newClassID+6];
			
		}else{
			
			//英語
			nameText.text = UnitData.UnitNameEn[unitID];
			SkillText.text = SkillData.SkillNameEn[skillID];
			
			SkillDetealText.text = SkillData.SkillTextEn[skillIDNum];
		
			jobLabel.text = UnitData.JobNameEn[newClassID+6];

		}
		
		// Stats are read by position: 0 attack, 1 IntText, 2 HP, 3 SrachText.
		atText.text = charaState[0].ToString();
		IntText.text = charaState[1].ToString();
			
		HPText.text = charaState[2].ToString();
		SrachText.text = charaState[3].ToString();
		LevelText.text = charaGlowNum.ToString();
		
		
	
	}

}
