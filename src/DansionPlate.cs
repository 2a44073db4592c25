/*
 * Labels one dungeon-select plate with its floor or depth in Japanese or English and dims it when
 * disabled. When clicked with no window open, it stores its dungeon index in GlobalParam and then
 * calls ShowArratWindow on DansionSelectController.
 */
using UnityEngine;

public class DansionPlate : MonoBehaviour {

	public UILabel textLabel;

	public DansionSelectController dansionSelectControoler;
	public Color enableColor;
	public Color enableTextColor;

	public Color SPColor;
	public Color enableSPColor;

	private int dansionNum  =0;
	private int spDansionMaxFloor = 11;

	public void InstancePlate(int _dansionNum){
		dansionNum = _dansionNum;
		if(GlobalParam.DansionSpecialFlg){
			// Special mode shows depth in metres, so plate 3 reads 300m; plate 11
			// (spDansionMaxFloor) and higher get fixed names, and plate 0 shows the entrance.
			int floor = _dansionNum * 100;
			if(_dansionNum == spDansionMaxFloor){
				if(GlobalParam.langage == 0){
					textLabel.text = "深淵";
				}else{
					textLabel.text = "The Abyss";
				}
			}else if(_dansionNum > spDansionMaxFloor){
				if(GlobalParam.langage == 0){
					textLabel.text = "血の扉";
				}else{
					textLabel.text = "Blood Portal";
				}
			}else{
				if(GlobalParam.langage == 0){
					if(_dansionNum != 0){
						textLabel.text = floor.ToString() + "m地点";
					}else{
						textLabel.text = "回廊の入り口";
					}
				}else{
					if(_dansionNum != 0){
						textLabel.text = floor.ToString() + "m deep";
					}else{
						textLabel.text = "Entrance";
					}
				}
			}
		}else{
			// Normal mode skips one index after the entrance: plate 0 stays 0 (floor 1) and plate
			// 2 becomes 3 (floor 4); ShowArrart stores this adjusted value.
			if(_dansionNum != 0){
				dansionNum = _dansionNum + 1;
			}
			int floor = dansionNum + 1;
			if(floor == MissionData.MissionDatas.GetLength(0)){
				if(GlobalParam.langage == 0){
					textLabel.text = "最上階";
				}else{
					textLabel.text = "The top floor";
				}
			}else if(GlobalParam.langage == 0){
				textLabel.text = floor.ToString() + "階";
			}else{
				if(_dansionNum != 0){
					textLabel.text = floor.ToString() + "th floor";
				}else{
					textLabel.text = "Entrance";
				}
			}
		}
		if(GlobalParam.DansionSpecialFlg){
			// The special tint is applied only while the button is still enabled, so an already
			// disabled color is kept.
			if(GetComponent<UIButton>().enabled == true){
				GetComponent<UISprite>().color = SPColor;
			}
		}
	}
	void NonactiveButton()
	{
		GetComponent<UIButton>().enabled = false;
		if(GlobalParam.DansionSpecialFlg){
			GetComponent<UISprite>().color = enableSPColor;
			textLabel.color = enableTextColor;
		}else{
			GetComponent<UISprite>().color = enableColor;
			textLabel.color = enableTextColor;
		}
	}
	public void ShowArrart(){
		if(GlobalParam.WindowOpenCount == 0){
			if(GlobalParam.DansionSpecialFlg){
				// Special IDs step by three per plate; for example, plate 4 gives 12.
				GlobalParam.SpecialDansionID = dansionNum * 3;
			}else{
				GlobalParam.MissionID = dansionNum;
			}
			dansionSelectControoler.ShowArratWindow();
		}
	}
}
