/*
 * Builds a vertical list of item plates under a grid, either for one unit's item tabs (type 0) or
 * for a shop, which lists shop stock when type is 1 and owned items for selling otherwise.
 * CallItemWindow and CallShopItemWindow store type, showMode and unitID, then dispatch to a
 * ChangeTabN method. That method clears the old plates, sets tabType, sorts the shared static
 * GetState.haveItemDataList in place by sortNum, and rebuilds. SortButton cycles sortNum and
 * rebuilds the current tab. Plates are placed margin apart, downward from startPlate, and the grid
 * position captured on the first build is restored before every rebuild.
 */
using System;
using UnityEngine;

public class ItemWindowControoler : MonoBehaviour
{
    public GameObject generatePlate;
    public GameObject gridObj;
    public GameObject unitDetealWindow;
    public GameObject startPlate;
    public float margin;
    public GameObject backCollider;

    /// <summary>
    /// Grid position recorded on the first build and put back before each rebuild, so a scrolled
    /// list starts again at its first position.
    /// </summary>
    private Vector3 defaltVec;
    /// <summary>
    /// False until the first build. It gates the one-time position capture and the
    /// GetState.GetItemData load.
    /// </summary>
    private bool instanceFlg;
    /// <summary>
    /// Copied to the enabled flag of every tab button by TabViwe and ShopTabViwe.
    /// </summary>
    private bool showMode;
    /// <summary>
    /// 0 selects the unit list. In the shop, 1 builds the stock list, and any other value builds
    /// the owned-item sell list.
    /// </summary>
    private int type;
    /// <summary>
    /// Tab currently built. DoItemSort case 4 and the shop builder read it, so it must be set
    /// before either runs.
    /// </summary>
    public int tabType;
    public GameObject allSellButton;
    public GameObject sortButton;

    public UIButton[] tab;
    public UILabel[] tabText;

    public Color[] color;  //0：有効タブ背景色1：無効タブ背景色2：有効タブ文字3：無効文字

    private int unitID;
    /// <summary>
    /// Index of the sort order, 0 to 4. SortButton wraps it from 4 back to 0.
    /// </summary>
    private int sortNum;
    public UILabel sortText;

    private void generateUnitPlate(int tabNum)
    {
        int PlateNum;
        PlateNum = 0;

        if (instanceFlg == false)
        {
            // First build only: the starting grid position is captured before anything can move
            // it, and the item list is loaded.
            defaltVec = gridObj.transform.position;
            GetState.GetItemData();
            // The list is read again in ID order after the tab sorted it, so sort it anew.
            DoItemSort();
            instanceFlg = true;
        }

        // Put back on every rebuild, so the first plate lands at startPlate's position.
        gridObj.transform.position = defaltVec;

        gridObj.GetComponent<UIGrid>().enabled = true;

        // A stored value of -1 for this tab and unit means no item is equipped. Any other value is
        // shown on startPlate in mode 3 and takes the first slot.
        if (PlayerPrefs.GetInt("UnitItem" + tabNum + "_" + unitID) != -1)
        {
            startPlate.SetActive(true);
            startPlate.GetComponent<ItemPlate>().unitDetealWindow = unitDetealWindow.GetComponent<UnitDetealWindow>();
            startPlate.GetComponent<ItemPlate>().InstancePlate(PlayerPrefs.GetInt("UnitItem" + tabNum + "_" + unitID), false, 3);
            // Counting the equipped plate pushes the owned list down one margin. With startPlate
            // at y 0 and margin 100, owned plates go to y -100, -200, and so on.
            PlateNum++;
        }
        else
        {
            // With nothing equipped, startPlate is hidden and the first owned plate takes its y
            // position.
            startPlate.SetActive(false);
        }

        for (int a = 0; a < GetState.haveItemDataList.Count; a++)
        {
            // Only items of this tab's ItemType with a stored count above zero get a plate.
            if (GetState.haveItemDataList[a].ItemType == tabNum && PlayerPrefs.GetInt("HaveItem" + GetState.haveItemDataList[a].ID) > 0)
            {
                GameObject obj = (GameObject)Instantiate(generatePlate);
                obj.transform.parent = gridObj.transform;
                // Scale is reset to 1 after reparenting under the grid.
                obj.transform.localScale = new Vector3(1, 1, 1);

                // The y position is startPlate's y minus PlateNum times margin. For example,
                // PlateNum 2 with margin 80 gives 160 below startPlate.
                Vector3 Vec = new Vector3(startPlate.transform.position.x, startPlate.transform.position.y - (PlateNum * margin), startPlate.transform.position.z);
                obj.transform.position = Vec;

                PlateNum++;

                obj.GetComponent<ItemPlate>().unitDetealWindow = unitDetealWindow.GetComponent<UnitDetealWindow>();
                obj.GetComponent<ItemPlate>().InstancePlate(GetState.haveItemDataList[a].ID, false, 0);
            }
        }

        // Colors the three unit tabs. Tab numbers above 2 leave every unit tab in the inactive
        // colors.
        TabViwe(tabNum);
    }

    private void generateShopItemPlate()
    {
        allSellButton.SetActive(false);

        int PlateNum;
        PlateNum = 0;
        // The all-sell total starts at zero on each shop rebuild.
        GlobalParam.allSellGold = 0;

        if (instanceFlg == false)
        {
            defaltVec = gridObj.transform.position;
            GetState.GetItemData();
            // The list is read again in ID order after the tab sorted it, so sort it anew.
            DoItemSort();
            instanceFlg = true;
        }

        gridObj.transform.position = defaltVec;

        gridObj.GetComponent<UIGrid>().enabled = true;

        if (type == 1)
        {
            // Walks the shop table from its last row to its first, so plates appear in reverse
            // table order.
            for (int a = ItemData.ShopDatas.GetLength(0) - 1; a >= 0; a--)
            {
                int StageNum = 0;
                int Area = 1;
                int ClearDansion = PlayerPrefs.GetInt("ClearDansion");

                // Area counts how many area stage totals the cleared count has passed, plus one.
                // With area sizes 5 and 5: a ClearDansion of 4 stops at the first area (Area 1),
                // and 5 reaches Area 2. When every area is passed, Area is the area count plus
                // one.
                for (int num = 0; num < MissionData.AreaDatas.GetLength(0); num++)
                {
                    StageNum = StageNum + MissionData.AreaDatas[num, 0];

                    if (ClearDansion + 1 <= StageNum)
                    {
                        break;
                    }

                    Area++;
                }

                //ショップの薬品ラインナップ調整
                if (ItemData.ShopDatas[a,1] <= Area && ItemData.ItemDatas[ItemData.ShopDatas[a, 0], 5] == tabType)
                {
                    // Made only for rows whose column 1 is at most Area and whose item's ItemDatas
                    // column 5 equals the current tab.
                    GameObject obj = (GameObject)Instantiate(generatePlate);
                    obj.transform.parent = gridObj.transform;
                    obj.transform.localScale = new Vector3(1, 1, 1);

                    Vector3 Vec = new Vector3(startPlate.transform.position.x, startPlate.transform.position.y - (PlateNum * margin), startPlate.transform.position.z);
                    obj.transform.position = Vec;

                    PlateNum++;
                    obj.GetComponent<ItemPlate>().InstancePlate(ItemData.ShopDatas[a, 0], false, type);
                    obj.GetComponent<ItemPlate>().unitDetealWindow = unitDetealWindow.GetComponent<UnitDetealWindow>();
                }
            }

            // The stock list keeps the shop table order, so no sort button is offered.
            sortButton.SetActive(false);
        }
        else
        {
            for (int a = 0; a < GetState.haveItemDataList.Count; a++)
            {
                if (GetState.haveItemDataList[a].ItemType == tabType && PlayerPrefs.GetInt("HaveItem" + GetState.haveItemDataList[a].ID) > 0)
                {
                    //保護中のアイテムはスキップ（効果6は除く）
                    if (PlayerPrefs.GetInt("ProtectionItem" + GetState.haveItemDataList[a].ID) != 1 || GetState.haveItemDataList[a].kouka == 6)
                    {
                        // Made for unprotected items, and for protected items only when their
                        // kouka is 6.
                        GameObject obj = (GameObject)Instantiate(generatePlate);
                        obj.transform.parent = gridObj.transform;
                        obj.transform.localScale = new Vector3(1, 1, 1);

                        Vector3 Vec = new Vector3(startPlate.transform.position.x, startPlate.transform.position.y - (PlateNum * margin), startPlate.transform.position.z);
                        obj.transform.position = Vec;

                        PlateNum++;

                        obj.GetComponent<ItemPlate>().InstancePlate(GetState.haveItemDataList[a].ID, false, type);
                        obj.GetComponent<ItemPlate>().unitDetealWindow = unitDetealWindow.GetComponent<UnitDetealWindow>();
                    }
                }

                // Stops after 100 plates. Only plates actually made are counted, so items later in
                // the sorted list are not shown.
                if (PlateNum >= 100) { break; };
            }

            allSellButton.SetActive(true);
            sortButton.SetActive(true);
        }

        // Colors the four shop tabs from tabType rather than from a parameter.
        ShopTabViwe(tabType);
    }

    /// <summary>
    /// Gives tab tabNum the active colors (color 0 for the button, color 2 for the text) and tabs 0
    /// to 2 the inactive ones (colors 1 and 3). It needs at least three tabs, three labels and four
    /// colors.
    /// </summary>
    private void TabViwe(int tabNum)
    {
        for (int i = 0; i < 3; i++)
        {
            if (i == tabNum)
            {
                tab[i].defaultColor = color[0];
                tabText[i].color = color[2];
            }
            else
            {
                tab[i].defaultColor = color[1];
                tabText[i].color = color[3];
            }

            tab[i].enabled = showMode;
        }
    }

    //ショップ１～４
    private void ShopTabViwe(int tabNum)
    {
        // Like TabViwe but over four tabs, so tab and tabText need at least four entries.
        for (int i = 0; i < 4; i++)
        {
            if (i == tabNum)
            {
                tab[i].defaultColor = color[0];
                tabText[i].color = color[2];
            }
            else
            {
                tab[i].defaultColor = color[1];
                tabText[i].color = color[3];
            }

            tab[i].enabled = showMode;
        }
    }

    //ショップウィンドウ呼び出し
    public void CallShopItemWindow(int tabNum, bool mode, int _type)
    {
        // A tabNum of -1 keeps the previous tabType, so the shop reopens on its last tab. A
        // tabType outside 0 to 3 matches no case and builds nothing.
        type = _type;
        showMode = mode;

        if (tabNum != -1)
        {
            tabType = tabNum;
        }

        switch (tabType)
        {
            case 0:
                ChangeTab0();
                break;

            case 1:
                ChangeTab1();
                break;

            case 2:
                ChangeTab2();
                break;

            case 3:
                ChangeTab3();
                break;
        }
    }

    //アイテムタブ呼び出し
    public void CallItemWindow(int tabNum, bool mode, int _unitID)
    {
        showMode = mode;
        unitID = _unitID;
        // Unit mode is always type 0. A tabNum outside 0 to 2 builds nothing.
        type = 0;

        switch (tabNum)
        {
            case 0:
                ChangeTab0();
                break;

            case 1:
                ChangeTab1();
                break;

            case 2:
                ChangeTab2();
                break;
        }
    }


    public void ChangeTab0()
    {
        // Old plates go first. tabType is set before DoItemSort because sort order 4 depends on
        // it. backCollider is sent to the world origin before the rebuild.
        DellListPlate();

        tabType = 0;
        // Sorted for the tab shown (the Type order differs between Goods and the others); the
        // window's openings sort here too.
        DoItemSort();
        backCollider.transform.position = Vector3.zero;

        // Unit mode passes the tab number; the shop builder reads tabType instead.
        if (type == 0)
        {
            generateUnitPlate(0);
        }
        else
        {
            generateShopItemPlate();
        }
    }

    /// <summary>
    /// Same steps as ChangeTab0, for tab 1.
    /// </summary>
    public void ChangeTab1()
    {
        DellListPlate();

        tabType = 1;
        DoItemSort();
        backCollider.transform.position = Vector3.zero;

        if (type == 0)
        {
            generateUnitPlate(1);
        }
        else
        {
            generateShopItemPlate();
        }
    }

    /// <summary>
    /// Same steps as ChangeTab0, for tab 2, the tab that sort order 4 sorts by kouka.
    /// </summary>
    public void ChangeTab2()
    {
        DellListPlate();

        tabType = 2;
        DoItemSort();
        backCollider.transform.position = Vector3.zero;

        if (type == 0)
        {
            generateUnitPlate(2);
        }
        else
        {
            generateShopItemPlate();
        }
    }

    /// <summary>
    /// Same steps as ChangeTab0, for tab 3. In unit mode no unit tab is colored active.
    /// </summary>
    public void ChangeTab3()
    {
        DellListPlate();

        tabType = 3;
        DoItemSort();
        backCollider.transform.position = Vector3.zero;

        if (type == 0)
        {
            generateUnitPlate(3);
        }
        else
        {
            generateShopItemPlate();
        }
    }

    public void SortButton()
    {
        // Cycles 0 → 1 → 2 → 3 → 4 → 0.
        sortNum = sortNum + 1;

        if (sortNum > 4)
        {
            sortNum = 0;
        }

        // The sort runs before the plates are rebuilt in the same mode and tab, so the new order
        // shows at once.
        DoItemSort();

        DellListPlate();

        if (type == 0)
        {
            generateUnitPlate(tabType);
        }
        else
        {
            generateShopItemPlate();
        }
    }

    private void DoItemSort()
    {
        // Each case sets the label (Japanese when langage is 0, English otherwise) and sorts the
        // shared list in place. The order therefore persists into later tabs and window openings
        // until the next sort.
        switch (sortNum)
        {
            case 0:
                if (GlobalParam.langage == 0)
                {
                    sortText.text = "効果値:高い";
                }
                else
                {
                    sortText.text = "Item Effect:High";
                }                    
                GetState.haveItemDataList.Sort(ItemDataList.CompareKoukaNumDesc);
                break;

            case 1:
                if (GlobalParam.langage == 0)
                {
                    sortText.text = "効果値:低い";
                }
                else
                {
                    sortText.text = "Item Effect:Low";
                }
                GetState.haveItemDataList.Sort(ItemDataList.CompareKoukaNumAsc);
                break;

            case 2:
                if (GlobalParam.langage == 0)
                {
                    sortText.text = "レアリティ:\n高い";
                }
                else
                {
                    sortText.text = "Rarity:High";
                }
                GetState.haveItemDataList.Sort(ItemDataList.CompareReartyDesc);
                break;

            case 3:
                if (GlobalParam.langage == 0)
                {
                    sortText.text = "レアリティ:\n低い";
                }
                else
                {
                    sortText.text = "Rarity:Low";
                }
                GetState.haveItemDataList.Sort(ItemDataList.CompareReartyAsc);
                break;

            case 4:
                if (GlobalParam.langage == 0)
                {
                    sortText.text = "種類別";
                }
                else
                {
                    sortText.text = "Type";
                }

                //薬品のみ
                if (tabType == 2)
                {
                    // Tab 2 sorts by item kouka and every other tab by item kind. This is why
                    // ChangeTabN sorts again after changing tabType.
                    GetState.haveItemDataList.Sort(ItemDataList.CompareItemKoukaDesc);
                }
                else
                {
                    GetState.haveItemDataList.Sort(ItemDataList.CompareItemKindDesc);
                }
                break;
        }
    }

    void DellListPlate()
    {
        // Collects every ItemPlate under the grid, startPlate included.
        var plateScript = gridObj.GetComponentsInChildren<ItemPlate>();

        //プレート削除
        for (int a = 0; a < plateScript.Length; a++)
        {
            if (plateScript[a].gameObject.name != "StartItemPlate")
            {
                // Every plate except the one named StartItemPlate is destroyed. Unity destroys
                // objects at the end of the frame, so old plates still exist while new ones are
                // created in the same call.
                Destroy(plateScript[a].gameObject);
            }
        }
    }
}
