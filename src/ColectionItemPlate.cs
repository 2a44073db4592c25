/*
 * Labels a collection plate with the item's name in the chosen language, or with a placeholder and
 * a disabled button for -1, and opens its detail window through the controller.
 */
using UnityEngine;

public class ColectionItemPlate : MonoBehaviour {
	public ItemColectionWindowControoler itemCorection;
	private int itemID;
	
	public void InstancePlate( int ID ){
		itemID = ID;
		if( ID != -1 ){
			// プレートの名前
			if( GlobalParam.langage == 0 ){
				GetComponent<UILabel>().text = ItemData.ItemNameJp[ID];
			}
			else{
				GetComponent<UILabel>().text = ItemData.ItemNameEn[ID];
			}
		}
		else{
			GetComponent<UILabel>().text = "??????";
			GetComponent<UIButton>().enabled = false;
		}

	}

	// 詳細ウィンドウ
	public void ItemDetealWindow(){
		if( !GlobalParam.WindowOpenFlg ){
			// The flag is set before opening so that the controller ignores further clicks until
			// ItemDetealWindowClose clears it.
			GlobalParam.WindowOpenFlg = true;
			itemCorection.ItemDetealWindowOpen(itemID);
		}
		
	}
}
