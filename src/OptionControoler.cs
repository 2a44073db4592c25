/*
 * Drives an options screen whose settings live in PlayerPrefs. Start reads each stored setting and
 * sets the matching labels and play-speed button colours. Each public handler changes one stored
 * value, updates only its own widget, and calls PlayerPrefs.Save so the change persists at once.
 * The on/off settings toggle between 1 and 0, the auto-sell setting cycles through 0 to 4, and
 * play speed is either 0 or 1.
 */
using UnityEngine;

public class OptionControoler : MonoBehaviour {
	
	public UILabel lightEffButton;
	public UILabel autoFloorButton;
	public UILabel newItemOnlyButton;
	public UILabel autoItemSellButton;
	public UILabel[] playSpeedButtonText;
	public UIButton[] playSpeedButton;
	
	public Color[] buttonColor;
	public Color[] buttonTextColor;

	// Use this for initialization
	void Start () {
		// GetInt returns 0 for a missing key, so on first run every toggle shows OFF and auto-sell
		// shows its first option.
		if(PlayerPrefs.GetInt("lowEffectFlg")==1)
		{
			lightEffButton.text = "ON";
		}else{
			lightEffButton.text = "OFF";			
		}
		
		if(PlayerPrefs.GetInt("AutoFloorFlg")==1)
		{
			autoFloorButton.text = "ON";
		}else{
			autoFloorButton.text = "OFF";			
		}
		
		if(PlayerPrefs.GetInt("NewItemOnlyFlg")==1)
		{
			newItemOnlyButton.text = "ON";
		}else{
			newItemOnlyButton.text = "OFF";			
		}
		
		int tmp = PlayerPrefs.GetInt("AutoSellFlg");
		
		// A stored auto-sell value outside 0 to 4 matches no case, so the label keeps whatever
		// text it already had.
		if(GlobalParam.langage==0)
		{
			switch(tmp)
			{
				case 0:autoItemSellButton.text = "自動売却しない";
					break;
				case 1:autoItemSellButton.text = "COMMONのみ";
					break;
				case 2:autoItemSellButton.text = "UNCOMMONまで";
					break;
				case 3:autoItemSellButton.text = "RAREまで";
					break;
				case 4:autoItemSellButton.text = "S.RAREまで";
					break;
			}
		}else
		{
			switch(tmp)
			{
				case 0:autoItemSellButton.text = "Not automatic sale.";
					break;
				case 1:autoItemSellButton.text = "To COMMON";
					break;
				case 2:autoItemSellButton.text = "To UNCOMMON";
					break;
				case 3:autoItemSellButton.text = "To RARE";
					break;
				case 4:autoItemSellButton.text = "To S.RARE";
					break;
			}
		}
		
		// Index 0 of buttonColor and buttonTextColor marks the selected speed button and index 1
		// the other one; any stored value except 1 selects the first button.
		if(PlayerPrefs.GetInt("PlaySpeedType")==1)
		{
			playSpeedButton[0].defaultColor = buttonColor[1];
			playSpeedButtonText[0].color = buttonTextColor[1];
			
			playSpeedButton[1].defaultColor = buttonColor[0];
			playSpeedButtonText[1].color = buttonTextColor[0];
		}else
		{
			playSpeedButton[0].defaultColor = buttonColor[0];
			playSpeedButtonText[0].color = buttonTextColor[0];
			
			playSpeedButton[1].defaultColor = buttonColor[1];
			playSpeedButtonText[1].color = buttonTextColor[1];
		}
	}
	
	
	/// <summary>
	/// The toggle is decided by the stored flag, not the label text, so the label is brought back
	/// in line with storage even if the two had drifted apart.
	/// </summary>
	public void LightEffButton()
	{
		if(PlayerPrefs.GetInt("lowEffectFlg")==1)
		{
			PlayerPrefs.SetInt("lowEffectFlg",0);
			lightEffButton.text = "OFF";
		}else{
			PlayerPrefs.SetInt("lowEffectFlg",1);
			lightEffButton.text = "ON";			
		}
		PlayerPrefs.Save();
	}

	
	public void AutoFloorButton()
	{
		if(PlayerPrefs.GetInt("AutoFloorFlg")==1)
		{
			PlayerPrefs.SetInt("AutoFloorFlg",0);
			autoFloorButton.text = "OFF";
		}else{
			PlayerPrefs.SetInt("AutoFloorFlg",1);
			autoFloorButton.text = "ON";			
		}
		PlayerPrefs.Save();
	}
	
	public void NewItemOnlyButton()
	{
		if(PlayerPrefs.GetInt("NewItemOnlyFlg")==1)
		{
			PlayerPrefs.SetInt("NewItemOnlyFlg",0);
			newItemOnlyButton.text = "OFF";
		}else{
			PlayerPrefs.SetInt("NewItemOnlyFlg",1);
			newItemOnlyButton.text = "ON";			
		}
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Cycles the stored level with wraparound: 3 becomes 4, and 4 goes back to 0. The new value is
	/// stored before the label switch runs, so storage and label show the same level.
	/// </summary>
	public void AutoSellButton()
	{
		int tmp = PlayerPrefs.GetInt("AutoSellFlg");
		if(tmp == 4)
		{
			tmp = 0;
			PlayerPrefs.SetInt("AutoSellFlg",tmp);
		}else
		{
			tmp+=1;
			PlayerPrefs.SetInt("AutoSellFlg",tmp);
		}
		
		if(GlobalParam.langage==0)
		{
			switch(tmp)
			{
				case 0:autoItemSellButton.text = "自動売却しない";
					break;
				case 1:autoItemSellButton.text = "COMMONのみ";
					break;
				case 2:autoItemSellButton.text = "UNCOMMONまで";
					break;
				case 3:autoItemSellButton.text = "RAREまで";
					break;
				case 4:autoItemSellButton.text = "S.RAREまで";
					break;
			}
		}else
		{
			switch(tmp)
			{
				case 0:autoItemSellButton.text = "Not automatic sale.";
					break;
				case 1:autoItemSellButton.text = "To COMMON";
					break;
				case 2:autoItemSellButton.text = "To UNCOMMON";
					break;
				case 3:autoItemSellButton.text = "To RARE";
					break;
				case 4:autoItemSellButton.text = "To S.RARE";
					break;
			}
		}
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Stores speed 0 and gives the first button the selected colours; PlaySpeedButton2 mirrors
	/// this with the indices swapped and stores 1.
	/// </summary>
	public void PlaySpeedButton1()
	{
		PlayerPrefs.SetInt("PlaySpeedType",0);
		
		playSpeedButton[0].defaultColor = buttonColor[0];
		playSpeedButtonText[0].color = buttonTextColor[0];
		
		playSpeedButton[1].defaultColor = buttonColor[1];
		playSpeedButtonText[1].color = buttonTextColor[1];
		PlayerPrefs.Save();
	}
	
	public void PlaySpeedButton2()
	{
		PlayerPrefs.SetInt("PlaySpeedType",1);
		
		playSpeedButton[0].defaultColor = buttonColor[1];
		playSpeedButtonText[0].color = buttonTextColor[1];
		
		playSpeedButton[1].defaultColor = buttonColor[0];
		playSpeedButtonText[1].color = buttonTextColor[0];
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Application.OpenURL hands the fixed address to the platform, which opens it in the browser
	/// or registered handler.
	/// </summary>
	public void PrivacyPolicyJump()
	{
		string url = "https://gamesite.example/home/privacy-policy";
		Application.OpenURL(url);		
	}
}
