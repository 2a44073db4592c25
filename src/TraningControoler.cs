/*
 * Runs a trainer dialogue: a typewriter label shows each prompt, and a shared judge button offers
 * the yes/no choice for each step. Training goes OpenUnitWindow, OpenLvelUpWindow (price and judge
 * mode 7), ShowFinishText, then FinishTextEnd. Class change goes ClassChangeButton, ShowNewJob
 * (judge mode 12), StartJobChange, HideClassChangeEffect, then FinishTextEnd. Reverting uses judge
 * mode 11 and RestartJob. Progress is kept in PlayerPrefs: Unit{id} holds the level, NewClass{id}
 * the unit's class, NewUnit{class} the unlocked class's level, BloodPoint the medals, and
 * ClassChangeNum the paid changes. GlobalParam.WindowOpenCount goes up on opens and down in
 * FinishTextEnd.
 */
using UnityEngine;

public class TraningControoler : MonoBehaviour
{
    public GameObject unitWindow;
    public UnitWindowController unitWindowController;

    public GameObject LevelUpWindow;

    public UILabel text;

    public GameObject jugeButton;

    public GameObject backCollider;

    /// <summary>
    /// 25 plus 5 for each paid change so far, capped at 80. For example, 2 changes cost 35, and 12
    /// changes (85) cost 80.
    /// </summary>
    private int needClassChangeMedal; //転職に必要な勲章数

    public NewClassDetealWindow newClassDetealWindow;

    /// <summary>
    /// Set by ShowNewJob and read by StartJobChange, so ShowNewJob must run first.
    /// </summary>
    private int classChangeUnitID;
    private int newClassID;

    public GameObject classChangeEff;

    public ShowGold showGoldScript;

    public GameObject traningMenuButton;

    /// <summary>
    /// Unit and class from the last confirm prompt (case 4), replayed as the case 2 announcement
    /// after the effect.
    /// </summary>
    private int tmpParam;
    private int tmpParam2;

    public void OpenUnitWindow()
    {      
        // Counted up here and counted down in FinishTextEnd.
        GlobalParam.WindowOpenCount++;

        unitWindow.SetActive(true);
        unitWindowController.ShowUnitWindow(2);
    }

    public void OpenLvelUpWindow(int unitID)
    {
        LevelUpWindow.SetActive(true);

        // Sends the unit id to the level-up window's GetData.
        LevelUpWindow.SendMessage("GetData", unitID);

        // Typing is finished before the text is replaced, so the old message stops writing over
        // the new one.
        text.gameObject.GetComponent<TypewriterEffect>().Finish();

        // The price is UnitDatas column 8 times the level squared, plus 50. Column 8 = 10 at level
        // 5 gives 300, and a changed class raises it to 450. A result of 169.5 truncates to 169.
        int needMoney = UnitData.UnitDatas[unitID, 8] * PlayerPrefs.GetInt("Unit" + unitID) * PlayerPrefs.GetInt("Unit" + unitID) + 50;

        if (PlayerPrefs.HasKey("NewClass" + unitID))
        {
            needMoney = (int)(needMoney * 1.5f);
        }

        if (GlobalParam.langage == 0)
        {
            text.text = "ゾルダン：\n" + "[fff700]" + needMoney + "G[-]で" + UnitData.UnitNameJp[unitID] + "を鍛えるか？";
        }
        else
        {
            text.text = "Zordan:\n" + "Do you want to train " + UnitData.UnitNameEn[unitID] + " with [fff700]" + needMoney + "G[-]?";
        }

        // Restarts typing so the new text is written out from the start.
        text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();

        //ジャッジボタン呼び出し
        if (!jugeButton.activeSelf)
        {
            // Only shown if not already visible, so an open judge button is not set up twice.
            jugeButton.SetActive(true);
            jugeButton.SendMessage("InstanceJugeButton", 7);
        }

        // The back collider is turned off while the prompt is up; HideEffect and
        // CloseLevelUpWindow turn it back on.
        backCollider.SetActive(false);
    }

    public void MaxLevelText(int unitID)
    {
        text.gameObject.GetComponent<TypewriterEffect>().Finish();

        if (GlobalParam.langage == 0)
        {
            text.text = "ゾルダン：\n" + UnitData.UnitNameJp[unitID] + "はこれ以上鍛えられんわい！";
        }
        else
        {
            text.text = "Zordan:\n" + "I can't train " + UnitData.UnitNameEn[unitID] + " any further!";
        }

        text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();

        // Returns to the default prompt after 2 seconds.
        Invoke("ShowText", 2);
    }

    /// <summary>
    /// Default prompt. Every text change here follows the same order: Finish, set text,
    /// ResetToBeginning. It also brings back the menu button.
    /// </summary>
    public void ShowText()
    {
        text.gameObject.GetComponent<TypewriterEffect>().Finish();

        if (GlobalParam.langage == 0)
        {
            text.text = "ゾルダン：\nさて、今日は誰が鍛えられたいんじゃ？";
        }
        else
        {
            text.text = "Zordan:\nSo now, who wants to be trained today?";
        }

        text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();

        traningMenuButton.SetActive(true);
    }

    public void ShowFinishText()
    {
        text.gameObject.GetComponent<TypewriterEffect>().Finish();

        if (GlobalParam.langage == 0)
        {
            text.text = "ゾルダン：\nガッツリ鍛えてやったわい！";
        }
        else
        {
            text.text = "Zordan:\nI'm gonna train 'em good and hard!";
        }

        text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();

        // Waits 1.5 seconds, then FinishTextEnd closes the flow.
        Invoke("FinishTextEnd", 1.5f);
    }

    /// <summary>
    /// Shared ending for training, class change and revert. It clears the window and level-up
    /// flags, lowers WindowOpenCount by one, and shows the default prompt.
    /// </summary>
    private void FinishTextEnd()
    {
        traningMenuButton.SetActive(true);

        GlobalParam.WindowOpenFlg = false;
        GlobalParam.WindowOpenCount--;

        GlobalParam.lvevelUpEffFlg = false;
        ShowText();
    }

    public void CloseLevelUpWindow()
    {
        // Acts only when exactly one window is counted as open; any other count does nothing.
        if (GlobalParam.WindowOpenCount == 1)
        {
            LevelUpWindow.SetActive(false);
            backCollider.SetActive(true);

            GlobalParam.WindowOpenFlg = false;

            unitWindowController.ShowUnitWindow(2);

            ShowText();
        }
    }

    //クラスチェンジメニュー
    public void ShowNewJob(int unitID, int newClass, int classType)
    {
        // Stores the pair for StartJobChange, opens the class detail window, and asks for
        // confirmation through case 4.
        classChangeUnitID = unitID;
        newClassID = newClass;

        newClassDetealWindow.gameObject.SetActive(true);
        newClassDetealWindow.InstanceDetealPlate(unitID, newClass,classType);

        ShowJobChangeText(4, unitID, newClass);
    }

    //クラスチェンジボタン
    public void ClassChangeButton()
    {
        //通常ゲームをクリアしているか
        if (PlayerPrefs.HasKey("NormalGameEndFlg"))
        {
            // Allowed only when the NormalGameEndFlg key exists, whatever its value. The unit
            // window opens in mode 3, which is used for class change.
            GlobalParam.WindowOpenCount++;

            unitWindow.SetActive(true);
            unitWindowController.ShowUnitWindow(3);

            text.gameObject.GetComponent<TypewriterEffect>().Finish();

            if (GlobalParam.langage == 0)
            {
                text.text = "ゾルダン：\n誰のクラスを変えたいんじゃ？";
            }
            else
            {
                text.text = "Zordan:\nWhose class do you want to change?";
            }

            text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();
        }
        else
        {
            // Refusal only: no window opens and the count is unchanged.
            text.gameObject.GetComponent<TypewriterEffect>().Finish();
            if (GlobalParam.langage == 0)
            {
                text.text = "ゾルダン：\nお前たちにクラスチェンジはまだ早いわ！まずは世界灯台を取り戻してくるんじゃ！";
            }
            else
            {
                text.text = "Zordan:\nYou all are not strong enough to change classes yet! Take back the lighthouses in the world first and then come back to see me!";
            }
            text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();
        }
    }

    /// <summary>
    /// Needs the stored level to be at least 30, or case 9 is shown. The class must be affordable
    /// or free, or case 8 is shown. With 40 medals and 2 earlier changes, the price is 35, leaving
    /// 5 and a count of 3.
    /// </summary>
    public void StartJobChange()
    {
        if (PlayerPrefs.GetInt("Unit" + classChangeUnitID) >= 30)
        {
            int nowMedalNum = PlayerPrefs.GetInt("BloodPoint");

            // Recomputed here rather than taken from the prompt, so both use the same formula.
            needClassChangeMedal = 25 + PlayerPrefs.GetInt("ClassChangeNum") * 5;

            if (needClassChangeMedal >= 80)
            {
                needClassChangeMedal = 80;
            }

            // Enough medals, or a class that is free as ShowJobChangeText case 4 tells: unlocked
            // before, and after a medal reset only once it has been paid for again.
            if (nowMedalNum >= needClassChangeMedal || (PlayerPrefs.HasKey("NewUnit" + newClassID) && (!PlayerPrefs.HasKey("MedalResetFlg") || PlayerPrefs.HasKey("MedalResetClass" + newClassID))))
            {
                //転職者が一度も転職してないときのみ
                if (!PlayerPrefs.HasKey("NewUnit" + newClassID))
                {
                    // Paid path for a class never unlocked: medals are taken and saved, the gold
                    // display is updated, and the higher count raises the next price.
                    nowMedalNum -= needClassChangeMedal;
                    PlayerPrefs.SetInt("BloodPoint", nowMedalNum);
                    showGoldScript.nowBloodNum = nowMedalNum;

                    int tmpInt = PlayerPrefs.GetInt("ClassChangeNum");
                    tmpInt++;

                    PlayerPrefs.SetInt("ClassChangeNum", tmpInt);

                    //パラリセットモードなら転職者のパラリセットをしていない時に限り転職者を呼んだら転職者のフラグを立てる
                    if (PlayerPrefs.HasKey("MedalResetFlg"))
                    {
                        // In medal-reset mode, marks this class as paid so later changes to it are
                        // free.
                        PlayerPrefs.SetInt("MedalResetClass" + newClassID, 1);
                    }
                }
                else if(PlayerPrefs.HasKey("MedalResetFlg") && !PlayerPrefs.HasKey("MedalResetClass" + newClassID))
                {
                    // A class unlocked before a medal reset but not yet marked is charged again
                    // and then marked.
                    nowMedalNum -= needClassChangeMedal;
                    PlayerPrefs.SetInt("BloodPoint", nowMedalNum);
                    showGoldScript.nowBloodNum = nowMedalNum;

                    int tmpInt = PlayerPrefs.GetInt("ClassChangeNum");
                    tmpInt++;

                    PlayerPrefs.SetInt("ClassChangeNum", tmpInt);

                    PlayerPrefs.SetInt("MedalResetClass" + newClassID, 1);
                }

                PlayerPrefs.SetInt("NewClass" + classChangeUnitID, newClassID);

                // A class unlocked before brings back the level stored under NewUnit{class}. A new
                // class starts the unit at level 1 and creates that key with 1.
                if (PlayerPrefs.HasKey("NewUnit" + newClassID))
                {
                    PlayerPrefs.SetInt("Unit" + classChangeUnitID, PlayerPrefs.GetInt("NewUnit" + newClassID));
                }
                else
                {
                    PlayerPrefs.SetInt("Unit" + classChangeUnitID, 1);
                    PlayerPrefs.SetInt("NewUnit" + newClassID, 1);
                }
                classChangeEff.SetActive(true);
                jugeButton.SetActive(false);

                // The tween is rewound and replayed so the effect animates every time.
                classChangeEff.GetComponentInChildren<TweenPosition>().ResetToBeginning();
                classChangeEff.GetComponentInChildren<TweenPosition>().Play();

                // Asks the effect object to run ClassChangeShowEffect, which leads to
                // HideClassChangeEffect.
                classChangeEff.SendMessage("ClassChangeShowEffect");

                // Writes all the keys above to disk in one save.
                PlayerPrefs.Save();
            }
            else
            {
                ShowJobChangeText(8,0,0);
            }
        }
        else
        {
            ShowJobChangeText(9,0,0);
        }
    }

    public void HideClassChangeEffect()
    {
        classChangeEff.SetActive(false);
        newClassDetealWindow.gameObject.SetActive(false);

        // Announces the change with the unit and class saved by case 4, then closes the flow 2
        // seconds later.
        ShowJobChangeText(2, tmpParam, tmpParam2);
        Invoke("FinishTextEnd", 2f);
    }

    //クラスを戻すジャッジボタン
    public void ShowChangeClassJugeButton(int unitID)
    {
        // Only when the judge button is hidden: the unit id is handed to JugeButtonController,
        // mode 11 is shown, and the unit window and menu are hidden.
        if (!jugeButton.activeSelf)
        {
            jugeButton.SetActive(true);
            jugeButton.GetComponent<JugeButtonController>().unitID = unitID;
            jugeButton.SendMessage("InstanceJugeButton", 11);

            unitWindow.SetActive(false);
            traningMenuButton.SetActive(false);
        }
    }

    public void RestartJob(int unitID)
    {
        // Drops the class and sets the level to 30. NewUnit and MedalResetClass are kept, so case
        // 4 later offers this class without medals.
        PlayerPrefs.DeleteKey("NewClass" + unitID);
        PlayerPrefs.SetInt("Unit" + unitID, 30);

        // Announces the base job taken from UnitDatas column 9, without the +6 offset used for new
        // classes.
        ShowJobChangeText(0, unitID, UnitData.UnitDatas[unitID, 9]);

        jugeButton.SetActive(false);

        PlayerPrefs.Save();

        Invoke("FinishTextEnd", 2f);
    }

    public void ClassChangeNoButton()
    {
        ShowText();
        newClassDetealWindow.gameObject.SetActive(false);
        jugeButton.SetActive(false);

        GlobalParam.WindowOpenFlg = false;
        // Cancel sets the count to zero outright instead of lowering it by one.
        GlobalParam.WindowOpenCount = 0;
    }

    //通知メッセージ
    public void ShowJobChangeText(int textNum, int param, int param2)
    {
        // param is a unit id and param2 a new-class index; new-class names are read at param2 + 6.
        // Every case falls through to the ResetToBeginning at the end.
        text.gameObject.GetComponent<TypewriterEffect>().Finish();

        switch (textNum)
        {
            //クラスを戻した
            case 0:
                if (GlobalParam.langage == 0)
                {
                    text.text = "ゾルダン：\n" + UnitData.UnitNameJp[param] + "のクラスを" + "[fff700]" + UnitData.JobNameJp[param2] + "[-]に戻したぞ";
                }
                else
                {
                    text.text = "Zordan:\n" + "All right. I've changed " + UnitData.UnitNameEn[param] + "'s class back to " + "[fff700]" + UnitData.JobNameEn[param2] + "[-]" + " again.";
                }
                break;

            //転職者クラスを戻すか
            case 1:
                if (GlobalParam.langage == 0)
                {
                    text.text = "ゾルダン：\n" + "今のクラスをやめて" + "[fff700]" + UnitData.JobNameJp[UnitData.UnitDatas[param, 9]] + "[-]に戻るか？（Lvはクラスチェンジ前に戻ります。今のクラスには勲章を使わずに戻ることができます）";
                }
                else
                {
                    text.text = "Zordan:\n" + "Do you want to drop your current class and change back to " + "[fff700]" + UnitData.JobNameEn[UnitData.UnitDatas[param, 9]] + "[-]" + "? (Your level will revert to the level you were before changing classes. You can change back to your current class without spending any medals.)";
                }
                break;

            //転職
            case 2:
                if (GlobalParam.langage == 0)
                {
                    text.text = "ゾルダン：\nよし！\nこれで" + UnitData.UnitNameJp[param] + "は" + "[fff700]" + UnitData.JobNameJp[param2 + 6] + "[-]になったぞ";
                }
                else
                {
                    text.text = "Zordan:\n" + "Very well! " + UnitData.UnitNameEn[param] + " is now a " + "[fff700]" + UnitData.JobNameEn[param2 + 6] + "[-]!";
                }
                break;

            case 3:
                if (GlobalParam.langage == 0)
                {
                    text.text = "ゾルダン：\n" + UnitData.UnitNameJp[param] + "をどのクラスに変えたいんじゃ？";
                }
                else
                {
                    text.text = "Zordan:\n" + "What class do you want " + UnitData.UnitNameEn[param] + " to change into?";
                }
                break;

            case 4:
                // Shows the free message when the class is unlocked outside reset mode, or marked
                // paid in reset mode. The reset key uses newClassID, which ShowNewJob sets equal
                // to param2 just before calling.
                if ((PlayerPrefs.HasKey("NewUnit" + param2) && !PlayerPrefs.HasKey("MedalResetFlg")) || (PlayerPrefs.HasKey("MedalResetClass" + newClassID) && PlayerPrefs.HasKey("MedalResetFlg") ))
                {
                    if (GlobalParam.langage == 0)
                    {
                        text.text = "ゾルダン：\n" + UnitData.UnitNameJp[param] + "のクラスを" + "[fff700]" + UnitData.JobNameJp[param2 + 6] + "[-]に変えるんじゃな？（勲章は必要ありません）";
                    }
                    else
                    {
                        text.text = "Zordan:\n" + "Are you sure you want to change " + UnitData.UnitNameEn[param] + "'s class to " + "[fff700]" + UnitData.JobNameEn[param2 + 6] + "[-]" + "? (No medals required.)";
                    }
                }
                else
                {
                    // The price is shown with the same formula as StartJobChange; nothing is
                    // charged here.
                    int classChangeNum = PlayerPrefs.GetInt("ClassChangeNum");

                    needClassChangeMedal = 25 + classChangeNum * 5;

                    if (needClassChangeMedal >= 80)
                    {
                        needClassChangeMedal = 80;
                    }

                    if (GlobalParam.langage == 0)
                    {
                        text.text = "ゾルダン：\n" + "勲章を" + "[fff700]" + needClassChangeMedal + "個[-]を使って" + UnitData.UnitNameJp[param] + "のクラスを" + "[fff700]" + UnitData.JobNameJp[param2 + 6] + "[-]に変えるんじゃな？";
                    }
                    else
                    {
                        text.text = "Zordan:\nAre you sure you want to spend " + "[fff700]" + needClassChangeMedal + " medals[-] to change " + UnitData.UnitNameEn[param] + "'s class to " + UnitData.JobNameEn[param2 + 6] + "?";
                    }
                }
                // Both branches offer judge mode 12 and remember the pair for
                // HideClassChangeEffect.
                jugeButton.SetActive(true);
                jugeButton.SendMessage("InstanceJugeButton", 12);

                tmpParam = param;
                tmpParam2 = param2;

                break;

            //ベアのクラス変更
            case 5:
                if (GlobalParam.langage == 0)
                {
                    text.text = "ゾルダン：\nベアトリクスはクラスチェンジできんようだぞ";
                }
                else
                {
                    text.text = "Zordan:\nIt appears that Beatrix cannot change class.";
                }                 
                break;

            case 6:
                // Closes the class-change flow without lowering WindowOpenCount.
                traningMenuButton.SetActive(true);
                newClassDetealWindow.gameObject.SetActive(false);
                GlobalParam.WindowOpenFlg = false;

                ShowText();
                break;

            //本当にクラスを戻していいんじゃな
            case 7:
                if (GlobalParam.langage == 0)
                {
                    text.text = "ゾルダン：\n" + "[ff0000]本当にクラスを戻していいんじゃな？[-]";
                }
                else
                {
                    text.text = "Zordan:\n" + "[ff0000]Are you really sure you want to change the class back?[-]";
                }
                // Final confirmation before a revert, with judge mode 14.
                jugeButton.SetActive(true);
                jugeButton.SendMessage("InstanceJugeButton", 14);             

                break;

            //勲章が足りない
            case 8:
                if (GlobalParam.langage == 0)
                {
                    text.text = "ゾルダン：\n勲章が足りんではないか！";
                }
                else
                {
                    text.text = "Zordan:\nYou don't have enough medals!";
                }
                jugeButton.SetActive(false);
                // The judge button hides, and after 3 seconds the cancel path resets the window
                // state.
                Invoke("ClassChangeNoButton", 3);

                break;

            case 9:
                if (GlobalParam.langage == 0)
                {
                    text.text = "ゾルダン：\nクラスチェンジはLvが" + "[fff700]" + "30" + "[-]になっておらんとできんぞい！";

                }
                else
                {
                    text.text = "Zordan:\nYou can't change classes until level " + "[fff700]" + "30" + "[-]!";
                }

                jugeButton.SetActive(false); 
                Invoke("ClassChangeNoButton", 3);
                break;
        }

        text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();
    }

    public void CloseWindow()
    {
        // Deactivates only this object.
        gameObject.SetActive(false);
    }
}
