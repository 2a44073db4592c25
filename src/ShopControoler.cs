/*
 * Runs a shop screen that buys and sells items against a gold balance and item counts stored in
 * PlayerPrefs, writing each result as a line of dialogue restarted through the TypewriterEffect on
 * the main label. The buy and sell windows open through a shared open counter in GlobalParam and
 * close through CloseItemWindow, which lowers that counter and restores the greeting. Selling
 * everything takes two steps: AllSellButton shows the quote held in GlobalParam.allSellGold and
 * swaps in the confirm buttons, then AllSellButtonYes or AllSellButtonNo settles it. ShowText
 * clears that quote each time the window closes.
 */
using UnityEngine;

public class ShopControoler : MonoBehaviour
{
    public GameObject itemWindow;   //アイテムウィンドウ
    public ItemWindowControoler itemWindowControoler;   //アイテムウィンドウコントローラ
    public UILabel text;        //メインテキスト
    public SoundController soundControoler; //効果音コントローラー

    public GameObject jugeButton;
    public GameObject shopMemuButton;

    /// <summary>
    /// Checks the stored count against a cap of 100, then checks the price in column 2 of the
    /// item's ItemDatas row, and only then charges gold and saves. A missing count key reads as 0,
    /// so it passes the cap check.
    /// </summary>
    public void ItemBuy(int itemID)
    {
        text.gameObject.GetComponent<TypewriterEffect>().Finish();  //表示中テキストセリフを強制終了
        //所持数が上限に達していないか調べる
        if (PlayerPrefs.GetInt("HaveItem" + itemID) < 100)
        {
            if (GlobalParam.haveGold >= ItemData.ItemDatas[itemID, 2])    //所持金がアイテムの値段以上か調べる
            {
                GlobalParam.haveGold -= ItemData.ItemDatas[itemID, 2];   //所持金からアイテムの値段を引く
                PlayerPrefs.SetInt("HaveGold", GlobalParam.haveGold);   //プレイヤープレフスに記録しました
                //初めての取得なら、取得数とストックブラッドを加算
                if (!PlayerPrefs.HasKey("HaveItem" + itemID))
                {
                    int dukeItemGetNum = PlayerPrefs.GetInt("GetItemNum") + 1;
                    PlayerPrefs.SetInt("GetItemNum", dukeItemGetNum);
                    //stockblood
                    int dukeItemStockBlood = ItemData.ItemDatas[itemID, 4] + 1;
                    dukeItemStockBlood += PlayerPrefs.GetInt("StanbyBloodNum"); //足し算の基はPlayerPrefsのデータよ
                    PlayerPrefs.SetInt("StanbyBloodNum", dukeItemStockBlood);
                }
                GetState.SetItemData(itemID);
                // Saves gold, count and totals together, so a buy that is cut short does not leave
                // half the writes on disk.
                PlayerPrefs.Save(); //忘れちゃいけない

                if (GlobalParam.langage == 0)
                {
                    //アイテムを取得したらテキスト言う
                    text.text = "ニーナ:\nまいどありー";
                }
                else
                {
                    text.text = "Nina:\nThank you very much!";
                }
                soundControoler.SoundPlay(22);
            }
            else
            {
                //お金足りなかったの
                if (GlobalParam.langage == 0)
                {
                    text.text = "ニーナ:\nお金が足りないですよ";
                }
                else
                {
                    text.text = "Nina:\nYou don't have enough money.";
                }
            }
        }
        else
        {
            //アイテム持ちすぎて持てなかったの
            if (GlobalParam.langage == 0)
            {
                text.text = "ニーナ:\nこれ以上は持てないみたいですね";
            }
            else
            {
                text.text = "Nina:\nIt appears you cannot hold any more Items.";
            }
        }
        // Called after the text changes in every branch, so the typewriter replays the new line
        // from its first character.
        text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();    //テキストセリフリセット任意
    }

    /// <summary>
    /// Credits a tenth of the buy price, scaled for items whose column 0 is 6, then removes one
    /// stored copy. reloadFlg redraws the window in sell mode 2.
    /// </summary>
    public void ItemSell(int itemID, bool reloadFlg)
    {
        text.gameObject.GetComponent<TypewriterEffect>().Finish();  //表示中テキストセリフを強制終了
        if (PlayerPrefs.GetInt("HaveItem" + itemID) > 0)
        {
            //料金計算
            int itemPrice = (int)(ItemData.ItemDatas[itemID, 2] / 10f);
            //武器の場合
            if (ItemData.ItemDatas[itemID, 0] == 6)
            {
                int clearArea = 0;
                int gameStep = 1;
                //クリアーしたエリアから、ゲームステップに変換
                int c = PlayerPrefs.GetInt("ClearDansion");
                // Adds up column 0 of each area until the running total reaches ClearDansion + 1.
                // gameStep counts the areas passed before that point, plus one. With areas {5,5,5}
                // and ClearDansion 7: 5 < 8 gives step 2, then 10 >= 8 breaks, so the step is 2.
                // If the total never reaches it, the step is the area count + 1.
                for (int i = 0; i < MissionData.AreaDatas.GetLength(0); i++)
                {
                    clearArea += MissionData.AreaDatas[i, 0];
                    if (c + 1 <= clearArea)
                    {
                        break;
                    }
                    gameStep++;
                }
                //stepごとに1.25倍ずつ上昇！
                itemPrice = (int)(itemPrice * gameStep * 1.25f);
            }
            //オーバーフロー対策
            long nowgold = GlobalParam.haveGold + itemPrice;
            if (nowgold < 999999999)
            {
                GlobalParam.haveGold += itemPrice;
            }
            else
            {
                GlobalParam.haveGold = 999999999;
            }
            PlayerPrefs.SetInt("HaveGold", GlobalParam.haveGold);
            // Takes the unclamped price off the sell-all quote, so the quote falls by what this
            // single sale paid.
            GlobalParam.allSellGold -= itemPrice;

            //アイテム売るので、アイテム所持数減らして
            int putItemCount = PlayerPrefs.GetInt("HaveItem" + itemID);
            putItemCount--;
            PlayerPrefs.SetInt("HaveItem" + itemID, putItemCount);
            PlayerPrefs.Save(); //忘れちゃいけない
            if (GlobalParam.langage == 0)
            {
                text.text = "ニーナ:\n買い取りました！";
            }
            else
            {
                text.text = "Nina:\nPurchase complete!";
            }
            if (reloadFlg)
            {
                itemWindowControoler.CallShopItemWindow(-1, true, 2);
            }
            soundControoler.SoundPlay(23);
        }
        else
        {
            if (GlobalParam.langage == 0)
            {
                text.text = "ニーナ:\nそのアイテムは一つも持っていないようですが…";
            }
            else
            {
                text.text = "Nina:\nIt appears that you have none of that particular Item...";
            }
        }
        text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();    //テキストセリフリセット任意
    }

    /// <summary>
    /// Also clears the sell-all quote, so AllSellButton sees 0 until the quote is filled again.
    /// </summary>
    void ShowText()
    {
        GlobalParam.allSellGold = 0; //売れる金額表示用をリセットする
        text.gameObject.GetComponent<TypewriterEffect>().Finish();  //表示中テキストセリフを強制終了
        if (GlobalParam.langage == 0)
        {
            text.text = "ニーナ:\n今日はどうしますか？";   //テキストセリフ変更
        }
        else
        {
            text.text = "Nina:\nWhat can I do for you today?";
        }
        text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();    //テキストセリフリセット任意
    }

    public void AllSellButton()
    {
        text.gameObject.GetComponent<TypewriterEffect>().Finish();  //表示中テキストセリフを強制終了
        // With a zero or negative quote, only the "nothing to sell" line is shown and the window
        // is left as it is.
        if (GlobalParam.allSellGold > 0)
        {
            //全部売るか確認する
            if (GlobalParam.langage == 0)
            {
                text.text = "ニーナ:\n全部売ると[fff700]" + GlobalParam.allSellGold.ToString() + "[-]Gになりますけど、売りますか？";   //テキストセリフ変更
            }
            else
            {
                text.text = "Nina:\nDo you want to sell all the items that are not protected by [fff700]" + GlobalParam.allSellGold.ToString() + "[-]G?";
            }
            // The swap runs only while the confirm button is hidden, so a second press does not
            // re-send InstanceJugeButton.
            if (!jugeButton.activeSelf)
            {
                itemWindow.SetActive(false);
                shopMemuButton.SetActive(false);
                jugeButton.SetActive(true);
                jugeButton.SendMessage("InstanceJugeButton", 10);
            }
        }
        else
        {
            if (GlobalParam.langage == 0)
            {
                text.text = "ニーナ:\n売れるアイテムは一つも持っていないようですが…";   //テキストセリフ変更
            }
            else
            {
                text.text = "Nina:\nIt appears that you have none of Items...";
            }
        }
        text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();    //テキストセリフリセット任意
    }

    public void AllSellButtonYes()
    {
        // Credits the quote computed earlier rather than re-pricing the items cleared below, using
        // the same long sum and clamp as ItemSell.
        long nowgold = GlobalParam.haveGold + GlobalParam.allSellGold;
        if (nowgold < 999999999)
        {
            GlobalParam.haveGold += GlobalParam.allSellGold;
        }
        else
        {
            GlobalParam.haveGold = 999999999;
        }
        PlayerPrefs.SetInt("HaveGold", GlobalParam.haveGold);
        GlobalParam.allSellGold = 0;
        //一括売却処理
        for (int i = 0; i < GetState.haveItemDataList.Count; i++)
        {
            if (GetState.haveItemDataList[i].ItemType == itemWindowControoler.tabType)
            {
                //保護されていないか武器なら売却、ただし2073と2090は除く
                if ((PlayerPrefs.GetInt("ProtectionItem" + GetState.haveItemDataList[i].ID) != 1 && GetState.haveItemDataList[i].ID != 2073 && GetState.haveItemDataList[i].ID != 2090) || (ItemData.ItemDatas[GetState.haveItemDataList[i].ID, 0] == 6 && GetState.haveItemDataList[i].ID != 2073 && GetState.haveItemDataList[i].ID != 2090))
                {
                    if (PlayerPrefs.GetInt("HaveItem" + GetState.haveItemDataList[i].ID) > 0)
                    {
                        // Sets the count to zero, not down by one. Entries already at zero are
                        // skipped.
                        PlayerPrefs.SetInt("HaveItem" + GetState.haveItemDataList[i].ID, 0);
                    }
                }
            }
        }
        PlayerPrefs.Save();
        text.gameObject.GetComponent<TypewriterEffect>().Finish();  //表示中テキストセリフを強制終了
        if (GlobalParam.langage == 0)
        {
            text.text = "ニーナ:\n買い取りました！"; //テキストセリフ変更
        }
        else
        {
            text.text = "Nina:\nPurchase complete!";
        }
        text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();    //テキストセリフリセット
        soundControoler.SoundPlay(23);
        // The delay lets the reply and sound play first. CloseItemWindow then lowers the open
        // counter and clears the quote.
        Invoke("CloseItemWindow", 1.5f);
    }

    public void AllSellButtonNo()
    {
        text.gameObject.GetComponent<TypewriterEffect>().Finish();  //表示中テキストセリフを強制終了
        if (GlobalParam.langage == 0)
        {
            text.text = "ニーナ:\nあらら、やめちゃんですね"; //テキストセリフ変更
        }
        else
        {
            text.text = "Nina:\nWhat can I do for you today?";
        }
        text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();    //テキストセリフリセット
        // Shows the item window again. The menu and confirm buttons are left as they are.
        itemWindow.SetActive(true);
    }

    //アイテム購入ウィンドウ開く
    public void OpenBuyItemWindow()
    {
        // Opens only while no shop window is counted as open. Mode 1 is buy and mode 2 is sell.
        if (GlobalParam.WindowOpenCount == 0)
        {
            GlobalParam.WindowOpenCount++;  //ウィンドウの多重オープン防止
            itemWindow.SetActive(true);
            itemWindowControoler.CallShopItemWindow(0, true, 1);
        }
    }

    //アイテム売却ウィンドウ開く
    public void OpenSellItemWindow()
    {
        if (GlobalParam.WindowOpenCount == 0)
        {
            GlobalParam.WindowOpenCount++;  //ウィンドウの多重オープン防止
            itemWindow.SetActive(true);
            itemWindowControoler.CallShopItemWindow(0, true, 2);
        }
    }

    //ウィンドウ閉じる
    public void CloseItemWindow()
    {
        // Balances the increment made in OpenBuyItemWindow or OpenSellItemWindow. Calling it
        // without a matching open drives the counter below zero, and then neither window will
        // open.
        GlobalParam.WindowOpenCount--;
        itemWindow.SetActive(false);    //非表示にして
        shopMemuButton.SetActive(true); //ショップメニューのボタンオンにして
        ShowText(); //会話表示させる
    }
}
