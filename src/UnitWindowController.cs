/*
 * Shows the units as plates in a grid, sorted by one of five stats picked with tabs, and colours
 * the tabs to mark the active one. ShowUnitWindow and each TabButton set activeTabNum. UnitSoart
 * then clears the plates, sorts the shared GetState.unitDataList and has windowPlateShow build new
 * plates. ActiveTabChenge recolours the tabs afterwards. CloseWindow lowers
 * GlobalParam.WindowOpenCount and brings the home buttons back only when the window was opened
 * from the unit button.
 */
using UnityEngine;

/// <summary>
/// tabSprite and tabLabel are parallel and indexed by tab number, so tabLabel must be at least as
/// long as tabSprite. tabColor needs at least four entries.
/// </summary>
public class UnitWindowController : MonoBehaviour
{
	//タブのボタンのスプライト
    public UIButton[] tabSprite;
	//タブのボタンのラベル
    public UILabel[] tabLabel;
	//0アクティブ背景色 1非アクティブ背景色 2アクティブ文字色 3非アクティブ文字色
    public Color[] tabColor;
	//グリッド
	public GameObject Grid;
	//UnitPlate生成クラス
	public WindowPlateShow windowPlateShow;
	//設定クラス
	public SettingManerger setting;
	//どのタブをアクティブにしているか
	private int activeTabNum = 0;
	//最初のインスタンスかどうか
	private bool instanceFlg = false;
	//タブのカラーを変えるかどうか
	private bool tabActiveFlg = false;
	
	//チーム、ユニットのうちどちらから開いたかどうか
	public int changeUnitType = 0;
	
	//共通
	public GameObject HomeButtons;
	
	//共通
	public HomeController homeControoler;
	
	//メニューが押せないようにするためのコリダー
	public GameObject jugeButton;
	
	//ウィンドウの外を押したとき閉じるコリダー
	public GameObject backCollider;
	
	//ウィンドウの戻るボタン
	public GameObject backButton;

	//チームウィンドウ
	public GameObject teamWindow;
	
	void Update () {

		// Runs once per component. On the first frame windowPlateShow is active, it sets both
		// flags. On the next frame it recolours the tabs and clears tabActiveFlg. instanceFlg is
		// never reset.
		if(!instanceFlg && windowPlateShow.gameObject.activeSelf)
		{
			instanceFlg = true;
			tabActiveFlg = true;
		}
		else if(tabActiveFlg)
		{
			ActiveTabChenge();
			tabActiveFlg = false;
		}
	}
	
	/// <summary>
	/// ソートボタン変更
	/// </summary>
	void ActiveTabChenge()
	{
		for(int i = 0; i < tabSprite.Length; i++)
		{
			// With activeTabNum 4 and five tabs, tab 4 gets colours 0 and 2, and tabs 0 to 3 get
			// colours 1 and 3.
			if(activeTabNum == i)
			{
				tabSprite[i].defaultColor = tabColor[0];
				tabLabel[i].color = tabColor[2];
			}
			else
			{
				tabSprite[i].defaultColor = tabColor[1];
				tabLabel[i].color = tabColor[3];
			}
		}
	}
	
	/// <summary>
	/// チームやユニットを押してウィンドウが開いてきたとき
	/// </summary>
	public void ShowUnitWindow(int showType)
	{
		// Passing -1 keeps the previously recorded opener.
		if(showType != -1)
			changeUnitType = showType;

		// Outside dungeon mode the last chosen tab is kept, because activeTabNum persists between
		// openings.
		if(GlobalParam.DansionSpecialFlg)
		{
			activeTabNum = 4;
		}
		
		UnitSoart();
		
		ActiveTabChenge();

		// backCollider is moved to y 0 with its x and z kept, as each tab press also does.
		backCollider.transform.position = new Vector3(backCollider.transform.position.x, 0, backCollider.transform.position.z);
	}
	
	/// <summary>
	/// HPソートを押したとき
	/// </summary>
	public void TabButton0()
	{
		// Tab presses are ignored while GlobalParam.WindowOpenFlg is set.
		if(!GlobalParam.WindowOpenFlg)
		{
			backCollider.transform.position = new Vector3(backCollider.transform.position.x, 0, backCollider.transform.position.z);
			
			activeTabNum = 0;
			
			UnitSoart();
			
			ActiveTabChenge();
		}
	}
	
	/// <summary>
	/// ATKソートを押したとき
	/// </summary>
	public void TabButton1()
	{
		if(!GlobalParam.WindowOpenFlg)
		{
			activeTabNum = 1;

			backCollider.transform.position = new Vector3(backCollider.transform.position.x, 0, backCollider.transform.position.z);

			UnitSoart();
			
			ActiveTabChenge();
		}
	}

	/// <summary>
	/// INTソートを押したとき
	/// </summary>
	public void TabButton2()
	{
		if(!GlobalParam.WindowOpenFlg)
		{
			activeTabNum = 2;

			backCollider.transform.position = new Vector3(backCollider.transform.position.x, 0, backCollider.transform.position.z);

			UnitSoart();
			
			ActiveTabChenge();
		}
	}

	/// <summary>
	/// SRCソートを押したとき
	/// </summary>
	public void TabButton3()
	{
		if(!GlobalParam.WindowOpenFlg)
		{
			activeTabNum = 3;

			backCollider.transform.position = new Vector3(backCollider.transform.position.x, 0, backCollider.transform.position.z);

			UnitSoart();
			
			ActiveTabChenge();
		}
	}

	/// <summary>
	/// 現HPソートを押したとき
	/// </summary>
	public void TabButton4()
	{
		if(!GlobalParam.WindowOpenFlg)
		{
			activeTabNum = 4;

			backCollider.transform.position = new Vector3(backCollider.transform.position.x, 0, backCollider.transform.position.z);

			UnitSoart();
			
			ActiveTabChenge();
		}
	}
	
	/// <summary>
	/// ユニット情報をソートする
	/// </summary>
	void UnitSoart()
	{
		// Destroy takes effect at the end of the frame, so the old plates still exist while the
		// new ones are generated.
		DellListPlate();

		// Unit data is reloaded only in the scene named "Main". Elsewhere the existing list is
		// re-sorted.
		if(Application.loadedLevelName == "Main")
		{
			GetState.GetUnitData();
		}
		
		// An activeTabNum outside 0 to 4 leaves the list order unchanged, but the plates are still
		// rebuilt.
		switch(activeTabNum)
		{
		case 0:
			GetState.unitDataList.Sort(UnitDataList.CompareHPDesc);
			break;
		case 1:
			GetState.unitDataList.Sort(UnitDataList.CompareATKDesc);
			break;
		case 2:
			GetState.unitDataList.Sort(UnitDataList.CompareINTDesc);
			break;
		case 3:
			GetState.unitDataList.Sort(UnitDataList.CompareSRCDesc);
			break;
		case 4:
			GetState.unitDataList.Sort(UnitDataList.CompareNowHPDesc);
			break;
		}
		
		windowPlateShow.generateUnitPlate();
	}
	
	/// <summary>
	/// ユニットリストのみを削除する
	/// </summary>
	void DellListPlate()
	{
		
		// Only children carrying UnitPlate are removed; other children of Grid stay.
		UnitPlate[] UnitPlates = Grid.GetComponentsInChildren<UnitPlate>();
		
		foreach(UnitPlate UnitPlate in UnitPlates)
		{
			Destroy(UnitPlate.gameObject);
		}
	}
	
	/// <summary>
	/// ウィンドウの外、バックボタンを押して戻るとき
	/// </summary>
	public void CloseWindow()
	{
		// Closing is refused while jugeButton is active or the level-up effect flag is set.
		if(!jugeButton.activeSelf && !GlobalParam.lvevelUpEffFlg)
		{
			// When the window was opened by the team button (0), the home buttons stay hidden
			// behind the team window.
			if(changeUnitType == 1)
			{
				HomeButtons.SetActive(true);
				
				if(!GlobalParam.DansionSpecialFlg)
				{
					homeControoler.ShowText();
				}
			}
			backCollider.SetActive(true);
			
			GlobalParam.WindowOpenCount--;
			
			windowPlateShow.gameObject.SetActive(false);
			
			// If the back button was hidden, it is shown again together with the team window.
			if(!backButton.activeSelf)
			{
				backButton.SetActive(true);
				teamWindow.SetActive(true);
			}
		}
	}
}
