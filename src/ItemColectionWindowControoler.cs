/*
 * Shows the item collection as pages of up to 21 plates, three per row, for one of four tabs
 * chosen by column 5 of ItemData.ItemDatas. Changing tab resets paging and builds the first page
 * forward from index 0. NextPage and BackPage move the start index, clear the old plates and
 * rebuild the page forward or backward. lastShowCount, fowardCount and farstShowNum carry the page
 * boundaries between calls, and GlobalParam.WindowOpenFlg blocks tab and page changes while a
 * detail window is open.
 */
using UnityEngine;

public class ItemColectionWindowControoler : MonoBehaviour {
	
	public GameObject generatePlate;
	public GameObject gridObj;
	public GameObject unitDetealWindow;
	public GameObject startPlate;
	public float margin;
	public float horaizonMargin;
	public GameObject backButton;
	public GameObject nextButton;
	
	private int pageNum = 1;
	/// <summary>
	/// Stays -1 until the first page of a tab records the index of its first matching item, which
	/// BackPage compares against.
	/// </summary>
	private int farstShowNum = -1;
	private Vector3 defaltVec;
	private bool instanceFlg;

	// アイテムのプレート作成
	private void generateShopItemPlate(){
		int i = 0;
		int count = 0;
		int count_2 = 0;
		lastPageFlg = true;
		// Runs on the first build only: it keeps the grid's starting position so that every later
		// build can move the grid back there.
		if(!instanceFlg){
			defaltVec = gridObj.transform.position;
			GetState.GetItemData();
			instanceFlg = true;
		}
		gridObj.transform.position = defaltVec;
		gridObj.GetComponent<UIGrid>().enabled = true;
		if( farstShowNum == -1 ){
			backButton.SetActive(false);
		}
		// Scans from the page's start index, and lastShowCount ends on the last index visited, so
		// NextPage starts the next page one after it.
		for( int n = contenewCount; n < ItemData.ItemDatas.GetLength(0); n++ ){
			if( ItemData.ItemDatas[ n, 5 ] == tabType ){
				if( contenewCount == 0 && farstShowNum == -1 ){
					farstShowNum = n;
				}
				GameObject obj = Instantiate(generatePlate) as GameObject;
				obj.transform.parent = gridObj.transform;
				obj.transform.localScale = new Vector3(1, 1, 1);
				// Plates go left to right, three per row, with rows moving downward. The fifth
				// plate (count_2 1, count 1) lands one horaizonMargin right of startPlate and one
				// margin below it.
				Vector3 vec = new Vector3( startPlate.transform.position.x + count_2 * horaizonMargin, startPlate.transform.position.y - count * margin, startPlate.transform.position.z );
				obj.transform.position = vec;
				count_2++;
				if( count_2 == 3 ){
					count_2 = 0;
					count++;
				}
				i++;
				// Items without a saved HaveItem key get -1, so their plate shows a placeholder
				// and cannot be clicked.
				if( PlayerPrefs.HasKey("HaveItem" + n) ){
					obj.SendMessage("InstancePlate", n);
					obj.GetComponent<ColectionItemPlate>().itemCorection = this;
				}
				else{
					obj.SendMessage("InstancePlate", -1);
					obj.GetComponent<ColectionItemPlate>().itemCorection = this;
				}
			}
			lastShowCount = n;
			// 21 plates fill seven rows. Stopping here means more items may follow, so the next
			// button is shown.
			if( i >= 21 ){
				lastPageFlg = false;
				break;
			}
		}
		if( lastPageFlg ){
			nextButton.SetActive(false);
		}
		else{
			nextButton.SetActive(true);
		}
		ShopTabViwe(tabType);
	}

	
	
	//　プレートの作成(前のページを表示)
	private void generateShopItemPlateBack(){
		int i = 0;
		// Walks indices downward and fills cells from the bottom-right (column 2, row 6) leftward
		// and upward, so with 21 matches the earliest item lands top-left.
		int count = 6;
		int count_2 = 2;
		lastPageFlg = false;
		nextButton.SetActive(true);
		gridObj.transform.position = defaltVec;
		gridObj.GetComponent<UIGrid>().enabled = true;
		lastShowCount = contenewCount;
		for( int n = contenewCount; n >= 0; n-- ){
			if( ItemData.ItemDatas[ n, 5 ] == tabType ){
				GameObject obj = Instantiate(generatePlate) as GameObject;
				obj.transform.parent = gridObj.transform;
				obj.transform.localScale = new Vector3(1, 1, 1);
				Vector3 vec = new Vector3( startPlate.transform.position.x + count_2 * horaizonMargin, startPlate.transform.position.y - count * margin, startPlate.transform.position.z );
				obj.transform.position = vec;
				// After column 0 the column wraps to 2 and the row moves up, giving cells (2,6),
				// (1,6), (0,6), then (2,5).
				if( count_2 == 0 ){
					count_2 = 3;
					count--;
				}
				count_2--;
				i++;
				if( PlayerPrefs.HasKey("HaveItem" + n) ){
					obj.SendMessage("InstancePlate", n);
					obj.GetComponent<ColectionItemPlate>().itemCorection = this;
				}
				else{
					obj.SendMessage("InstancePlate", -1);
					obj.GetComponent<ColectionItemPlate>().itemCorection = this;
				}
			}
			fowardCount = n;
			if( i >= 21 ){
				break;
			}
		}
		// Points one before the earliest index visited, where the next BackPage starts.
		fowardCount--;
		// 戻るボタンの表示
		if( pageNum <= 1 ){
			backButton.SetActive(false);
		}
		ShopTabViwe(tabType);
	}
	
	private int type;
	private int tabType;
	private int contenewCount;
	private int lastShowCount;
	private bool lastPageFlg;
	private int fowardCount;
	//　表示
	private void TabViwe(int tabNum){
		// Highlights the selected tab with color[0] and color[2] and the others with color[1] and
		// color[3], so tab and tabText need four entries and color needs four.
		for( int i = 0; i < 4; i++ ){
			// セレクトの表示
			if( i == tabNum ){
				tab[i].defaultColor = color[0];
				tabText[i].color = color[2];
			}
			// デフォルトの表示
			else{
				tab[i].defaultColor = color[1];
				tabText[i].color = color[3];
			}
		}
	}

	// タブの表示
	public UIButton[] tab;
	public UILabel[] tabText;
	public Color[] color;
	public UILabel haveItemNumLavel;
	// タブの表示
	private void ShopTabViwe( int tabNum ){
		for( int i = 0; i < 4; i++ ){
			// セレクトの表示
			if( i == tabNum ){
				tab[i].defaultColor = color[0];
				tabText[i].color = color[2];
			}
			// デフォルトの表示
			else{
				tab[i].defaultColor = color[1];
				tabText[i].color = color[3];
			}
		}
	}
	public UILabel pageText;

	// アイテム一覧ウィンドウ表示
	public void CallShopItemWindow( int tabNum ){
		int getItemNum = PlayerPrefs.GetInt("GetItemNum");
		haveItemNumLavel.text = getItemNum.ToString() + " / " + ItemData.ItemDatas.GetLength(0).ToString();
		// -1 keeps the last selected tab, so reopening the window returns to it.
		if( tabNum != -1 ){
			tabType = tabNum;
		}
		switch( tabType ){
		case 0 :
			ChangeTab0();
			break;
		case 1 :
			ChangeTab1();
			break;
		case 2 :
			ChangeTab2();
			break;
		case 3 :
			ChangeTab3();
			break;
		}
		
	}

	public void ChangeTab0(){
		// Ignored while the detail window is open. Otherwise it clears the plates, resets paging
		// to page 1 of tab 0 and rebuilds the page.
		if( !GlobalParam.WindowOpenFlg ){
			DellListPlate();
			tabType = 0;
			contenewCount = 0;
			pageNum = 1;
			farstShowNum = -1;
			pageText.text = pageNum.ToString() + " page";
			generateShopItemPlate();
		}
	}
	public void ChangeTab1(){
		if( !GlobalParam.WindowOpenFlg ){
			DellListPlate();
			tabType = 1;
			contenewCount = 0;
			pageNum = 1;
			farstShowNum = -1;
			pageText.text = pageNum.ToString() + " page";
			generateShopItemPlate();
		}
	}

	public void ChangeTab2(){
		if( !GlobalParam.WindowOpenFlg ){
			DellListPlate();
			tabType = 2;
			contenewCount = 0;
			pageNum = 1;
			farstShowNum = -1;
			pageText.text = pageNum.ToString() + " page";
			generateShopItemPlate();
		}
	}

	public void ChangeTab3(){
		if( !GlobalParam.WindowOpenFlg ){
			DellListPlate();
			tabType = 3;
			contenewCount = 0;
			pageNum = 1;
			farstShowNum = -1;
			pageText.text = pageNum.ToString() + " page";
			generateShopItemPlate();
		}
	}

	//　次のページを表示
	public void NextPage(){
		if( !GlobalParam.WindowOpenFlg ){
			//　次のページへ移行
			if( !lastPageFlg ){
				// On the last page the start index is kept, so the same page is rebuilt.
				contenewCount = lastShowCount + 1;
				fowardCount = lastShowCount;
				pageNum++;
				pageText.text = pageNum.ToString() + " page";
				if( contenewCount > farstShowNum ){
					backButton.SetActive(true);
				}
			}
			DellListPlate();
			generateShopItemPlate();
		}
	}


	public void BackPage(){
		if( !GlobalParam.WindowOpenFlg ){
			// Steps back only while the current start is past the tab's first matching item.
			// Otherwise the plates are rebuilt backward from the unchanged start.
			if( contenewCount > farstShowNum ){
				contenewCount = fowardCount;
				pageNum--;
				pageText.text = pageNum.ToString() + " page";
				if( contenewCount <= farstShowNum ){
					backButton.SetActive(false);
				}
			}
			DellListPlate();
			generateShopItemPlateBack();
		}
		
	}

	// プレートをすべてを削除
	private void DellListPlate(){
		UILabel[] plateTexts = gridObj.GetComponentsInChildren<UILabel>();
		foreach( UILabel plateText in plateTexts ){
			// Every labelled child except the StartItemPlate anchor is a generated plate.
			if( plateText.gameObject.name != "StartItemPlate" ){
				Destroy( plateText.gameObject );
			}
		}
	}
	
	public GameObject itemDetealWindow;

	public void ItemDetealWindowOpen(int itemID){
		itemDetealWindow.SetActive(true);
		itemDetealWindow.GetComponent<ItemPlate>().InstancePlate(itemID, false, 4 );
	}
	public void ItemDetealWindowClose(){
		itemDetealWindow.SetActive(false);
		// Clearing the flag re-enables the tab, page and plate clicks that were blocked while the
		// window was open.
		GlobalParam.WindowOpenFlg = false;
	}
	
}
