/*
 * Opens the team and unit windows from the home bar, and swaps the status bar or the dungeon
 * button depending on GlobalParam.DansionSpecialFlg. Both windows use
 * UnitWindowController.ShowUnitWindow; the argument records which button opened it (0 team, 1
 * unit). GlobalParam.WindowOpenCount is shared with that controller: OpenUnitWindow raises it, and
 * UnitWindowController.CloseWindow lowers it.
 */
using UnityEngine;

public class BarController : MonoBehaviour {

	//チームボタン
	public GameObject teamWindow;

	//ユニットボタン
	public GameObject unitWindow;
	public UnitWindowController unitWndowControoler;

	//共通
	public GameObject HomeButtons;

	//共通
	public HomeController homeControoler;

	//ダンジョンのステータスのウィンドウ
	public GameObject statsuBar;

	//ダンジョンの中のUIButton
	public GameObject dansionUIButton;

	public UILabel text;
	
	/// <summary>
	/// チームボタンを押したとき
	/// </summary>
	public void TeamWindowOpen()
	{
		// The team window opens only while no unit window is counted as open; otherwise the press
		// does nothing.
		if(GlobalParam.WindowOpenCount == 0)
		{
			HomeButtons.SetActive(false);
			teamWindow.SetActive(true);
			unitWndowControoler.ShowUnitWindow(0);
			
			if(GlobalParam.DansionSpecialFlg)
			{
				dansionUIButton.SetActive(false);
			}
			else
			{
				ShowText1();
				statsuBar.SetActive(false);
			}
		}
	}

	/// <summary>
	/// チームのバックボタンを押したとき
	/// </summary>
	public void CloseTeamWindow()
	{
		// Closing is also refused while GlobalParam.WindowOpenFlg is set.
		if(GlobalParam.WindowOpenCount == 0 && !GlobalParam.WindowOpenFlg)
		{
			teamWindow.SetActive(false);
			HomeButtons.SetActive(true);
			
			if(GlobalParam.DansionSpecialFlg)
			{
				dansionUIButton.SetActive(true);
			}
			else
			{
				homeControoler.ShowText();
				statsuBar.SetActive(true);
			}
		}
	}

	/// <summary>
	/// ユニットボタンを押したとき
	/// </summary>
	public void OpenUnitWindow()
	{
		// This call has no guard, so each call adds one, and each CloseWindow takes one away.
		// While the count is above zero, the team buttons are ignored.
		GlobalParam.WindowOpenCount++;
		
		unitWindow.SetActive(true);
		HomeButtons.SetActive(false);

		unitWndowControoler.ShowUnitWindow(1);

		if(!GlobalParam.DansionSpecialFlg)
		{
			ShowText2();
		}
	}

	/// <summary>
	/// 探索に行くユニットを選ぶテキスト
	/// </summary>
	private void ShowText1()
	{
		// Finish, then set the text, then ResetToBeginning, so the typewriter replays the new
		// message from its first character. Language 0 picks Japanese; any other value picks
		// English.
		text.gameObject.GetComponent<TypewriterEffect>().Finish();
		
		if(GlobalParam.langage == 0)
		{
			text.text = "探索に行くメンバーを選んでください";
		}
		else
		{
			text.text = "Please choose members to go on the quest.";
		}

		text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();
	}

	/// <summary>
	/// 装備を変更したいユニットを選ぶテキスト
	/// </summary>
	private void ShowText2()
	{
		text.gameObject.GetComponent<TypewriterEffect>().Finish();
		
		if(GlobalParam.langage == 0)
		{
			text.text = "装備を変更したいユニットを選んでください";
		}
		else
		{
			text.text = "Please choose the units of equipment you wish to change.";
		}
		
		text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();
	}
}
