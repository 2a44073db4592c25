/*
 * Shows a message popup: ShowText picks one fixed message by code and by GlobalParam.langage (0
 * gives Japanese, any other value English) and remembers the code. CloseWindow hides the window,
 * decrements the shared GlobalParam.WindowOpenCount, and shows homePanel again only when the last
 * code shown was 4.
 */
using UnityEngine;

public class ArratWindow : MonoBehaviour {
	
	public UILabel text;
	private int tmpType;
	public GameObject homePanel;
	public ADController aDController;
	
	public void ShowText(int num)
	{
		tmpType = num;
		switch(num)
		{
			// Code 0, and any code above 5, leaves the label's previous text in place.
			case 0:
				break;
			case 1:
				if(GlobalParam.langage==0)
				{
					text.text = "パーティーメンバーが選ばれていません";
				}else
				{
					text.text = "You have not chosen your party members.";
				}
				break;
			case 2:
				if(GlobalParam.langage==0)
				{
					text.text = "この場所に血の扉を設置しました";
				}else
				{
					text.text = "You have placed a Blood Portal at this location.";
				}
				break;
			case 3:
				if(GlobalParam.langage==0)
				{
					text.text = "血の癒しが足りません";
				}else
				{
					text.text = "You don't have enough the healing of blood.";
				}
				break;
			case 4:
				if(GlobalParam.langage==0)
				{
					text.text = "動画の取得に失敗しました";
				}else
				{
					text.text = "Video could not be loaded correctly.";
				}
				break;
			case 5:
				if(GlobalParam.langage==0)
				{
					text.text = "[ffcc00]今から10分間\nモンスターがドロップするゴールドが3倍です！[-]";
				}else
				{
					text.text = "[ffcc00]For the next ten minutes, gold gained increase by three![-]";
				}
				break;
		}
	}
	
	public void CloseWindow()
	{
		GlobalParam.WindowOpenCount--;
		this.gameObject.SetActive(false);
		if(tmpType==4)
		{
			homePanel.SetActive(true);
		}
	}
	
}
