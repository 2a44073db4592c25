/*
 * Shows the result screen after a run. Update counts the earned gold up on a label, Start sets the
 * item list title, and InstanceData adds the gold to the saved total and then builds the item
 * list. GetItemGenerate works out new items, blood, auto-sell coins and plate layout, and saves
 * its counters to PlayerPrefs. Closing the window fades in a black overlay and loads the Main
 * scene.
 */
using UnityEngine;

public class ResultController : MonoBehaviour 
{
    public GameObject[] unitPlate;
    public GameObject itemPlate;

    public GameObject ItemGrid;
    public GameObject startPlate;
    public float margin;

    public UILabel distanceLabel;
    public UILabel getGoldLabel;
    private bool AddGoldEnd;
    private int tmpGetExp;
    private int tmpGetGold;

    public UILabel GetItemTitleLabel;

    public GameObject BlackEff;

	//開始直後
    void Start()
    {
        getGoldLabel.text = "0";

        if (GlobalParam.DansionSpecialFlg)
        {
            distanceLabel.text = GlobalParam.totalDistance.ToString() + "m";
        }

        //Newアイテムのみ取得モードなのかを表示
        if (PlayerPrefs.GetInt("NewItemOnlyFlg") == 1)
        {
            if (GlobalParam.langage == 0)
            {
                GetItemTitleLabel.text = "獲得アイテム\n(Newアイテムのみ表示中)";
            }
            else {
                GetItemTitleLabel.text = "Your acquired Items\n(New Items Only)";
            }
        }else 
        {
            if (GlobalParam.langage == 0)
            {
                GetItemTitleLabel.text = "獲得アイテム";
            }
            else
            {
                GetItemTitleLabel.text = "Your acquired Items";
            }
        }
    }

    //更新
    void Update()
    {
        if (!AddGoldEnd)
        {
            // Runs once per frame until the shown amount reaches GlobalParam.getGold, which stops
            // further counting.
            if (tmpGetGold != GlobalParam.getGold)
            {
                GetGoldCounter();
            }
            else
            {
                AddGoldEnd = true;
            }
        }
    }

    //セーブデータ反映
    private void InstanceData()
    {
        //所持金の反映
        long tmpGold = GlobalParam.haveGold + GlobalParam.getGold;
        // Gold is capped at 999999999, both here and after the auto-sell coins are added.
        if (tmpGold < 999999999)
        {
            GlobalParam.haveGold += GlobalParam.getGold;
        }
        else
        {
            GlobalParam.haveGold = 999999999;
        }
        
        GetItemGenerate();
    }

    //獲得アイテムの反映
    void GetItemGenerate()
    {
        int getItemLength = GlobalParam.getItemCount;

        //ブラッドカウント
        int bloodCount = 0;
        //新規獲得アイテム数カウント
        int NewItemCount = 0;

        //Newアイテムのみ取得モードかどうかを判定
        int newItemOnlyFlg = PlayerPrefs.GetInt("NewItemOnlyFlg");
        //コイン加算カウント
        int coinAddVal = 0;
        //生成数カウント
        int generateCount = 0;
        //オート売却するレアリティの上限
        int autoFlg = PlayerPrefs.GetInt("AutoSellFlg");

        for (int i = 0; i < getItemLength; i++)
        {
            bool newFlg = false;
            //このミッションで初めて獲得したアイテムか判定
            if (!PlayerPrefs.HasKey("MissionItem" + GlobalParam.MissionID + "_" + GlobalParam.getItemID[i]))
            {
                // The key is set before the next item is checked, so if one ID appears twice in
                // getItemID, only its first entry can count as new.
                PlayerPrefs.SetString("MissionItem" + GlobalParam.MissionID + "_" + GlobalParam.getItemID[i], "true");

                //キーが無いアイテムなら新規獲得アイテム
                if (!PlayerPrefs.HasKey("HaveItem" + GlobalParam.getItemID[i]))
                {
                    newFlg = true;
                    // Blood is the item's column 4 value plus one; a value of 2 gives 3 blood.
                    bloodCount += ItemData.ItemDatas[GlobalParam.getItemID[i], 4] + 1;
                    NewItemCount++;
                }
            }

            //获得したアイテムが全表示、もしくは新アイテムの場合生成する
            if (newItemOnlyFlg != 1 || newFlg)
            {
                //アイテムリストを生成
                GameObject obj = Instantiate(itemPlate) as GameObject;
                obj.transform.parent = ItemGrid.transform;
                obj.transform.localScale = new Vector3(1, 1, 1);
                obj.transform.position = new Vector3(obj.transform.position.x, obj.transform.position.y, 0);
                //位置を調整
                Vector3 vec = new Vector3(startPlate.transform.position.x, startPlate.transform.position.y - generateCount * margin, startPlate.transform.position.z);
                obj.transform.position = vec;

                obj.GetComponent<ItemPlate>().InstancePlate(GlobalParam.getItemID[i],newFlg,-1);

                generateCount++;
            }
            

            //レアリティが設定未満でアイテムタイプが赤ポーションでなければ
            //アイテムを自動売却して、その金額の10%をコインに換算して加算
            if ((ItemData.ItemDatas[GlobalParam.getItemID[i], 4] < autoFlg && 
                ItemData.ItemDatas[GlobalParam.getItemID[i], 0] != 6) &&
                !newFlg)
            {
                // The price is column 2 divided by ten and truncated; 155 gives 15 coins. New
                // items are never auto-sold.
                int price = (int)(ItemData.ItemDatas[GlobalParam.getItemID[i], 2] / 10.0f);
                coinAddVal += price;
            }
            else 
            {
                //普通にアイテム獲得
                GetState.SetItemData(GlobalParam.getItemID[i]);
            }
        }


        if (coinAddVal > 0)
        {
            long coinAdd = GlobalParam.haveGold + coinAddVal;
            if (coinAdd < 999999999)
            {
                GlobalParam.haveGold += coinAddVal;
            }
            else
            {
                GlobalParam.haveGold = 999999999;
            }
        }

        //獲得アイテム数
        int tmpNum = PlayerPrefs.GetInt("GetItemNum") + NewItemCount;
        //獲得アイテム数セーブ
        PlayerPrefs.SetInt("GetItemNum", tmpNum);
        //現在ブラッド数に反映
        bloodCount += PlayerPrefs.GetInt("StanbyBloodNum");
        //現在ブラッド数に今回増やしたブラッド数を加算してセーブ
        PlayerPrefs.SetInt("StanbyBloodNum", bloodCount);

        // GetItemNum and StanbyBloodNum are read and added to here, so each call adds to what
        // earlier runs saved.
        PlayerPrefs.SetInt("HaveGold", GlobalParam.haveGold);
    }

    /// <summary>
    /// ウィンドウを閉じる（メインカメラに移動）
    /// </summary>
    public void CloseResultWindow()
    {
        this.gameObject.SetActive(false);
        GlobalParam.WindowOpenCount = 0;
        
        BlackEff.SetActive(true);
        Invoke("ChangeSean", 0.8f);
    }

    //ゲーム終了
    private void ChangeSean()
    {
        Application.LoadLevel("Main");
    }

    //ゴールド獲得数のカウント
    void GetGoldCounter()
    {
        // sa is the gap still to count. Each step is at most half the gap, or 1 below 10, so the
        // count reaches getGold exactly: 1234 goes 500, 1000, 1050, 1100, and so on.
        int sa = GlobalParam.getGold - tmpGetGold;
        if (tmpGetGold < GlobalParam.getGold)
        {
            if (sa < 10)
            {
                tmpGetGold += 1;
            }
            else if (sa < 100)
            {
                tmpGetGold += 5;
            }else if (sa < 1000)
            {
                tmpGetGold += 50;
            }else if (sa < 10000)
            {
                tmpGetGold += 500;
            }else 
            {
                tmpGetGold += 5000;
            }
        }
        getGoldLabel.text = tmpGetGold.ToString() + "G";
    }
}
