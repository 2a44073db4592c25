/*
 * Fills a confirmation window that compares a unit's four stats before and after equipping an
 * item, and colors each new value by whether it rose, fell or stayed the same. WindowOpen stores
 * the item ID that YesButton later reads, so WindowOpen must run first. YesButton acts only when
 * the saved count for that item is above zero. It then passes the ID to the unit detail window,
 * hides this window, decrements the shared open-window count and plays a sound. NoButton only
 * hides the window and decrements the count.
 */
using UnityEngine;

public class QuiteCheckWindowControoler : MonoBehaviour 
{
    //参照ステータス
    public UILabel[] text;
    /// <summary>
    /// 装備先のユニット詳細ウィンドウ
    /// </summary>
    public UnitDetealWindow unitDetealWindow;
    //0·上昇 1·下降 2·変化なし
    public Color[] color;
    public SoundController soundContorooler;

    //はじめに設定された色
    private Color defaltColor;
    //装備するアイテムのID
    private int itemID; 

    public void WindowOpen(int unitID,int afterItemID)
    {
        itemID = afterItemID;

        // The level comes from the saved "Unit" key, which GetInt reads as 0 when the key is
        // unset.
        int unitLv = PlayerPrefs.GetInt("Unit" + unitID);
        int[] beforeParam = GetState.GetUnitParam(unitID, unitLv);
        int[] afterParam = GetState.GetUnitParamAfter(unitID, unitLv, afterItemID);

        //参照ステータスの変更
        text[0].text = beforeParam[0].ToString();
        // Labels come in pairs, with the before value at the even index and the after value at the
        // odd index, so stats 0 to 3 use text[0] through text[7].
        text[1].text = afterParam[0].ToString();
        // Exactly one of the three checks matches, so the "after" label always gets the color for
        // up, down or unchanged.
        if (beforeParam[0] < afterParam[0]) text[1].color = color[0];
        if (beforeParam[0] > afterParam[0]) text[1].color = color[1];
        if (beforeParam[0] == afterParam[0]) text[1].color = color[2];

        text[2].text = beforeParam[1].ToString();
        text[3].text = afterParam[1].ToString();
        if (beforeParam[1] < afterParam[1]) text[3].color = color[0];
        if (beforeParam[1] > afterParam[1]) text[3].color = color[1];
        if (beforeParam[1] == afterParam[1]) text[3].color = color[2];

        text[4].text = beforeParam[2].ToString();
        text[5].text = afterParam[2].ToString();
        if (beforeParam[2] < afterParam[2]) text[5].color = color[0];
        if (beforeParam[2] > afterParam[2]) text[5].color = color[1];
        if (beforeParam[2] == afterParam[2]) text[5].color = color[2]; 

        text[6].text = beforeParam[3].ToString();
        text[7].text = afterParam[3].ToString();
        if (beforeParam[3] < afterParam[3]) text[7].color = color[0];
        if (beforeParam[3] > afterParam[3]) text[7].color = color[1];
        if (beforeParam[3] == afterParam[3]) text[7].color = color[2];
    }

    /// <summary>
    /// With a saved item count of zero or less, nothing happens and the window stays open.
    /// </summary>
    public void YesButton()
    {
        //アイテムを所持しているかどうかを判定
        if (PlayerPrefs.GetInt("HaveItem" + itemID) > 0)
        {
            unitDetealWindow.SetQuiteItem(itemID);
            this.gameObject.SetActive(false);
            //開いているウィンドウカウントを-1
            GlobalParam.WindowOpenCount--;
            soundContorooler.SoundPlay(25);
        }
    }

    public void NoButton()
    {
        this.gameObject.SetActive(false);
        //開いているウィンドウカウントを-1
        GlobalParam.WindowOpenCount--;
    }
}
