/*
 * Shows one unit's detail panel: its portrait, name, class, skill, stats, level and three equipped
 * items. InstanceDetealPlate fills it and runs again after each equip or unequip. Each choice
 * method opens the item window for one slot and sets itemWindowOpenFlg, which blocks further
 * choices and closing until SetQuiteItem, OutQuiteItem or CloseItemWindow clears it.
 */
using UnityEngine;

public class UnitDetealWindow : MonoBehaviour {

	public UILabel nameText;
	public UILabel atText;
	public UILabel IntText;
	public UILabel SrachText;
	public UILabel HPText;
	public UILabel SkillText;
	public UILabel SkillDetealText;
	public UILabel LevelText;
	public UISprite charaSprite;

	public GameObject[] quiteButton;

	public UILabel jobLabel;

	public UILabel[] ItemLabel;	

	public GameObject itemWindow;
	public UnitWindowController unitWndowControoler;

	public int unitID = 0;
	private int skillID = 0;

	private bool quiteItemShowFlg = false;
	public TweenScale tween;
	public GameObject backButton;
	public GameObject teamWindowBackButton;

	public bool itemWindowOpenFlg = false;
	public UIAtlas charaAtlas;

	public GameObject backCollider;
	public SettingManerger setting;

	public int tabType = 0;
	public GameObject ItemChoiceWindow;

	public void InstanceDetealPlate (int _unitID,bool _quiteItemShowFlg) {
		setting = unitWndowControoler.setting;
		quiteItemShowFlg = _quiteItemShowFlg;
		int[] statusData = GetState.GetUnitStatsu(_unitID);
		unitID = _unitID;

		int skillDetealID = 0;
		int jobID = 0;

		// A saved NewClass entry overrides the base data: the skill comes from NewClassUnitDatas
		// column 10, its description index is 45 lower, and the job index is jobNum + 6.
		if(PlayerPrefs.HasKey("NewClass" + _unitID)){
			int jobNum = PlayerPrefs.GetInt("NewClass" + _unitID);
			skillID = UnitData.NewClassUnitDatas[jobNum,10];
			skillDetealID = skillID - 45;
			jobID = jobNum + 6;
		}else{
			skillID = statusData[6];
			skillDetealID = skillID;
			jobID = UnitData.UnitDatas[unitID,9];
			// Unit 12 uses description 36 instead of its skill index.
			if(unitID == 12){
				skillDetealID = 36;
			}
		}

		int spriteID = unitID;
		// Unit 12 borrows sprite 16. SpriteParam column 3 is a percentage, so 150 draws the atlas
		// sprite at 1.5 times its size, truncated to whole pixels.
		if(unitID == 12) spriteID = 16;
		float scale = EventData.SpriteParam[spriteID, 3] / 100f;
		string charName = "character_" + spriteID.ToString();
		int spriteHeight = (int)(charaAtlas.GetSprite(charName).height * scale);
		int spriteWidght = (int)(charaAtlas.GetSprite(charName).width * scale);
		charaSprite.spriteName = charName;
		charaSprite.height = spriteHeight;
		charaSprite.width = spriteWidght;
		if(GlobalParam.langage == 0){
			nameText.text = UnitData.UnitNameJp[unitID];
			SkillText.text = SkillData.SkillNameJp[skillID];
			SkillDetealText.text = SkillData.SkillTextJp[skillDetealID];
			jobLabel.text = UnitData.JobNameJp[jobID];
		}else{
			nameText.text = UnitData.UnitNameEn[unitID];
			SkillText.text = SkillData.SkillNameEn[skillID];
			SkillDetealText.text = SkillData.SkillTextEn[skillDetealID];
			jobLabel.text = UnitData.JobNameEn[jobID];
		}

		QuiteItemShow();

		// The three equip buttons show only when the caller passes true; SetQuiteItem and
		// OutQuiteItem always do.
		if(quiteItemShowFlg){
			quiteButton[0].SetActive(true);
			quiteButton[1].SetActive(true);
			quiteButton[2].SetActive(true);
		}else{
			quiteButton[0].SetActive(false);
			quiteButton[1].SetActive(false);
			quiteButton[2].SetActive(false);
		}
		// Status index 3 feeds SrachText and index 2 feeds HPText; the level reads 0 when no Unit
		// key was saved.
		atText.text = statusData[0].ToString();
		IntText.text = statusData[1].ToString();
		SrachText.text = statusData[3].ToString();
		HPText.text = statusData[2].ToString();
		LevelText.text = PlayerPrefs.GetInt("Unit" + _unitID).ToString();
	}
	public void CloseWindow (){
		// Ignored while the item window is open. In the Main and SPDansion scenes, the unit list
		// reopens with the controller's changeUnitType and back controls are restored; the team
		// back button returns only if the team window is showing.
		if(!itemWindowOpenFlg){
			if(Application.loadedLevelName == "Main" || Application.loadedLevelName == "SPDansion"){
				unitWndowControoler.ShowUnitWindow(unitWndowControoler.changeUnitType);
				backButton.SetActive(true);
				if(unitWndowControoler.teamWindow.activeSelf)
				{
					teamWindowBackButton.SetActive(true);
				}
				backCollider.SetActive(true);
			}
			gameObject.SetActive (false);
			GlobalParam.WindowOpenFlg = false;
		}
	}

	/// <summary>
	/// Each choice method passes its slot number (0, 1 or 2) to the item window and keeps it in
	/// tabType.
	/// </summary>
	public void CoiceQuiteItem0(){
		if(!itemWindowOpenFlg){
		itemWindow.SetActive(true);
		itemWindow.GetComponent<ItemWindowControoler>().CallItemWindow(0,false, unitID);
			tabType = 0;
			itemWindowOpenFlg = true;
		}
	}
	public void CoiceQuiteItem1(){
		if(!itemWindowOpenFlg){
			itemWindow.SetActive(true);
			itemWindow.GetComponent<ItemWindowControoler>().CallItemWindow(1,false, unitID);
			tabType = 1;
			itemWindowOpenFlg = true;
		}
	}
	public void CoiceQuiteItem2(){
		if(!itemWindowOpenFlg){
		itemWindow.SetActive(true);
		itemWindow.GetComponent<ItemWindowControoler>().CallItemWindow(2,false, unitID);
		tabType = 2;
		itemWindowOpenFlg = true;
		}
	}
	public void SetQuiteItem(int itemID)
	{
		itemWindow.SetActive(false);
		itemWindowOpenFlg = false;
		int[] quiteItem = GetState.GetUnitQuietItem(unitID);
		// ItemDatas column 5 is the item's slot; an item already there goes back through
		// SetItemData before the new ID is written.
		if(quiteItem[ItemData.ItemDatas[itemID, 5]] != -1){
			GetState.SetItemData(quiteItem[ItemData.ItemDatas[itemID, 5]]);
		}
		GetState.SetUnitQuietItem(unitID,itemID,ItemData.ItemDatas[itemID, 5]);
		InstanceDetealPlate(unitID, true);
	}
	public void OutQuiteItem(int itemType)
	{
		itemWindow.SetActive(false);
		itemWindowOpenFlg = false;
		int[] quiteItem = GetState.GetUnitQuietItem(unitID);
		// Writing -1 marks the slot empty, which QuiteItemShow then shows as none.
		if(quiteItem[itemType] != -1){
			GetState.SetItemData(quiteItem[itemType]);
		}
		GetState.SetUnitQuietItem(unitID,-1,itemType);
		InstanceDetealPlate(unitID, true);
	}
	void QuiteItemShow()
	{
		int[] quiteItem = GetState.GetUnitQuietItem(unitID);
		if(GlobalParam.langage == 0){
			if(quiteItem[0] != -1){
				ItemLabel[0].text = ItemData.ItemNameJp[quiteItem[0]];
			}else{
				ItemLabel[0].text = "なし";
			}
			if(quiteItem[1] != -1){
				ItemLabel[1].text = ItemData.ItemNameJp[quiteItem[1]];
			}else{
				ItemLabel[1].text = "なし";
			}
			if(quiteItem[2] != -1){
				ItemLabel[2].text = ItemData.ItemNameJp[quiteItem[2]];
			}else{
				ItemLabel[2].text = "なし";
			}
		}else{
			if(quiteItem[0] != -1){
				ItemLabel[0].text = ItemData.ItemNameEn[quiteItem[0]];
			}else{
				ItemLabel[0].text = "None";
			}
			if(quiteItem[1] != -1){
				ItemLabel[1].text = ItemData.ItemNameEn[quiteItem[1]];
			}else{
				ItemLabel[1].text = "None";
			}
			if(quiteItem[2] != -1){
				ItemLabel[2].text = ItemData.ItemNameEn[quiteItem[2]];
			}else{
				ItemLabel[2].text = "None";
			}
		}
	}
	public void CloseItemWindow()
	{
		// Closes only when exactly one window is counted as open.
		if(GlobalParam.WindowOpenCount == 1){
			itemWindow.SetActive(false);
			itemWindowOpenFlg = false;
		}
	}
	public void OpenChangeItemWindow(int itemID)
	{
		ItemChoiceWindow.SetActive(true);
		// Passes the unit and item IDs to QuiteCheckWindowControoler.WindowOpen.
		ItemChoiceWindow.GetComponent<QuiteCheckWindowControoler>().WindowOpen(unitID, itemID);
	}
}
