/*
 * Fills one unit's plate in a list from GetState.unitDataList and handles its button presses
 * according to the mode passed to InstancePlate. InstancePlate must run first, because it records
 * the list index, the team slot and the mode that DesideButton, OpenDetealWindow and
 * PosChangeButton read later. Presses are ignored while GlobalParam.WindowOpenFlg is set, and
 * several branches set that flag themselves. Front or back placement is stored in PlayerPrefs per
 * team slot and per unit, while GlobalParam counts how many units are on each side.
 */
using UnityEngine;

public class UnitPlate : MonoBehaviour
{
    public UILabel nameText;
    public UILabel atText;
    public UILabel IntText;
    public UILabel SrachText;
    public UILabel HPText;
    public UILabel LevelText;
    public UISprite charaSprite;
    public UILabel jobLabel;

    public UnitDetealWindow detealWindow;

    /// <summary>
    /// Taken from the list entry's ID and used as the key for the face sprite name, the name
    /// tables, the current HP array and the PlayerPrefs keys.
    /// </summary>
    private int unitID = 0;
    private int listIndex = 0;
    /// <summary>
    /// Team slot that forms the "TeamPositon" key; -1 skips SetPlatePos during InstancePlate.
    /// </summary>
    private int listPositon = 0;
    public bool choiceFlg = false;

    public UILabel buttonText;
    public GameObject button;
    public GameObject[] PositionButton;
    /// <summary>
    /// World position captured in InstancePlate; SetPlatePos mirrors its x for the back side, so x
    /// = 2 becomes -2.
    /// </summary>
    private Vector3 defaltPos;

    private int unitDetealType = 0;
    //0:パーティ
    //1:パーティ部屋
    //2:訓練部屋
    //3:兵科変更

    public GameObject infoButton;
    public GameObject menberMark;

    /// <summary>
    /// Index 0 tints the face sprite and index 1 tints the HP label, so at least two entries are
    /// needed.
    /// </summary>
    public Color[] deadColor;//HPが０になっている

    public void InstancePlate(int _listIndex, int _listPositon,int type)
    {
        unitDetealType = type;

        listIndex = _listIndex;
        listPositon = _listPositon;
        // listIndex must be a valid index into unitDataList, and every later stat read uses the
        // same entry.
        unitID = GetState.unitDataList[listIndex].ID;
        charaSprite.spriteName = "Face_" + unitID;
        defaltPos = gameObject.transform.position;

        if (listPositon != -1 )
        {
            SetPlatePos();
        }

        // A value of 0 selects the Japanese tables; any other value selects the English ones.
        if (GlobalParam.langage == 0)
        {
            nameText.text = UnitData.UnitNameJp[unitID];
            jobLabel.text = UnitData.JobNameJp[GetState.unitDataList[listIndex].TYPE];
        }
        else
        {
            nameText.text = UnitData.UnitNameEn[unitID];
            jobLabel.text = UnitData.JobNameEn[GetState.unitDataList[listIndex].TYPE];
        }

        atText.text = GetState.unitDataList[listIndex].ATK.ToString();
        IntText.text = GetState.unitDataList[listIndex].INT.ToString();
        SrachText.text = GetState.unitDataList[listIndex].SRC.ToString();
        LevelText.text = GetState.unitDataList[listIndex].LV.ToString();

        // In this mode HP comes from the current HP array keyed by unit ID rather than from the
        // list entry, and a value of zero or less tints the plate.
        if (GlobalParam.DansionSpecialFlg)
        {
            HPText.text = GlobalParam.nowMemberHP[unitID].ToString();
            if (GlobalParam.nowMemberHP[unitID] <= 0)
            {
                charaSprite.color = deadColor[0];
                HPText.color = deadColor[1];
            }
        }
        else
        {
            HPText.text = GetState.unitDataList[listIndex].HP.ToString();
        }


        // choiceFlg has to be set before InstancePlate runs, because the button label is chosen
        // only here.
        if (choiceFlg)
        {
            if (GlobalParam.langage == 0)
            {
                buttonText.text = "外す";
            }
            else
            {
                buttonText.text = "Remove";
            }
        }
        else
        {
            if (GlobalParam.langage == 0)
            {
                buttonText.text = "決定";
            }
            else
            {
                buttonText.text = "Select";
            }
        }

        //出撃パーティのみ
        if (unitDetealType == 1 )
        {
            // The member mark is shown when the unit's ID appears anywhere in the mission member
            // array.
            infoButton.SetActive(false);

            int[] menberID = GetState.GetMissionMember();

            for (int i = 0; i < menberID.Length;i++ ) {
                if (menberID[i] == unitID)
                {
                    menberMark.SetActive(true);
                }
            }
        }
    }

    public void OpenDetealWindow()
    {
        if (!GlobalParam.WindowOpenFlg)
        {
            GlobalParam.WindowOpenFlg = true;
            detealWindow.gameObject.SetActive(true);
            detealWindow.GetComponent<TweenScale>().ResetToBeginning();
            detealWindow.GetComponent<TweenScale>().Play();
            detealWindow.InstanceDetealPlate(unitID,false);

            //パーティ表示
            detealWindow.teamWindowBackButton.SetActive(false);

            //エディットから表示
            detealWindow.backButton.SetActive(false);
        }
    }

    public void DesideButton()
    {
        if (!GlobalParam.WindowOpenFlg)
        {
            // Values outside 0 to 3 match no case, so the press does nothing.
            switch (unitDetealType)
            {
                //パーティ
                case 0:
                    if (choiceFlg)
                    {
                        //キャンセル
                        UnitCancel();
                    }
                    else
                    {
                        // The member ID is handed over before the team window is shown.
                        detealWindow.setting.teamWindow.SetMemberID(unitID);
                        detealWindow.setting.teamWindow.gameObject.SetActive(true);
                    }
                    break;


                //出撃パーティ
                case 1:
                    // Unlike OpenDetealWindow, this passes true to the detail plate and also hides
                    // the back collider.
                    GlobalParam.WindowOpenFlg = true;
                    detealWindow.gameObject.SetActive(true);
                    detealWindow.GetComponent<TweenScale>().ResetToBeginning();
                    detealWindow.GetComponent<TweenScale>().Play();
                    detealWindow.InstanceDetealPlate(unitID,true);

                    detealWindow.backButton.SetActive(false);
                    detealWindow.backCollider.SetActive(false);
                    break;

                //レベルアップ
                case 2:
                    // Units with a "NewClass" key, and unit 12, are capped by the row count of
                    // unit12Param; all others use unit0Param. If unit0Param has 50 rows, a
                    // level-50 unit gets the max-level text and the window flag stays clear.
                    if (PlayerPrefs.HasKey("NewClass" + unitID) || unitID == 12)
                    {
                        if (GetState.unitDataList[listIndex].LV >= UnitData.unit12Param.GetLength(0))
                        {
                            detealWindow.setting.traningControoler.MaxLevelText(unitID);
                        }
                        else
                        {
                            detealWindow.setting.traningControoler.OpenLvelUpWindow(unitID);
                            GlobalParam.WindowOpenFlg = true;
                        }
                    }
                    else
                    {
                        //0の配列にデータはいる
                        if (GetState.unitDataList[listIndex].LV >= UnitData.unit0Param.GetLength(0))
                        {
                            detealWindow.setting.traningControoler.MaxLevelText(unitID);
                        }
                        else
                        {
                            detealWindow.setting.traningControoler.OpenLvelUpWindow(unitID);
                            GlobalParam.WindowOpenFlg = true;
                        }
                    }
                    break;

                //クラスチェンジ
                case 3:
                    // Unit 12 gets fixed job change text and does not set the window flag.
                    if (unitID == 12) {
                        detealWindow.setting.traningControoler.ShowJobChangeText(5,0,0);
                    }
                    else
                    {
                        detealWindow.setting.traningControoler.ShowChangeClassJugeButton(unitID);

                        GlobalParam.WindowOpenFlg = true;
                    }
                    break;
            }
        }
    }

    private void UnitCancel()
    {
        detealWindow.setting.teamWindow.UnitCancel(unitID);
    }

    public void PosChangeButton()
    {
        // Both the open-window count and the flag must be clear.
        if (GlobalParam.WindowOpenCount == 0 && !GlobalParam.WindowOpenFlg)
        {
            // A slot stored as 1 moves to 0 when fewer than three units are in front, and a slot
            // stored as 0 moves to 1 when fewer than three are in back. Both keys are written, so
            // the slot and the unit stay in step, and the two counters move in opposite
            // directions.
            if (GlobalParam.FrontMemberNum < 3 && PlayerPrefs.GetInt("TeamPositon" + listPositon) == 1)
            {
                PlayerPrefs.SetInt("TeamPositon" + listPositon, 0);
                PlayerPrefs.SetInt("UnitPos" + unitID, 0);

                GlobalParam.FrontMemberNum++;
                GlobalParam.BackMemberNum--;

                SetPlatePos();
            }
            else if (GlobalParam.BackMemberNum < 3 && PlayerPrefs.GetInt("TeamPositon" + listPositon) == 0)
            {
                PlayerPrefs.SetInt("TeamPositon" + listPositon, 1);
                PlayerPrefs.SetInt("UnitPos" + unitID, 1);

                GlobalParam.FrontMemberNum--;
                GlobalParam.BackMemberNum++;

                SetPlatePos();
            }
            else if (GlobalParam.FrontMemberNum == 3)
            {
                detealWindow.setting.teamWindow.ShowArrartWindow(0);
            }
            else
            {
                detealWindow.setting.teamWindow.ShowArrartWindow(1);
            }


            // In the SPDansion scene the player plate is refreshed after every accepted press,
            // including the alert cases.
            if (Application.loadedLevelName == "SPDansion")
            {
                SPDansionReport.ShowPlayerPlate();
            }
        }
    }

    //リストが表示されている場合のポジション設定
    private void SetPlatePos()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a slot that was never saved is
        // treated as 0.
        int PlaterPos = PlayerPrefs.GetInt("TeamPositon" + listPositon);
        Vector3 defPos = defaltPos;

        if (PlaterPos == 0) { 
            PositionButton[1].SetActive(true);
            PositionButton[0].SetActive(false);

            // y and z come from the current position, so only x changes. Because x is always
            // derived from defaltPos, repeated calls give the same result.
            defPos = new Vector3(defaltPos.x, gameObject.transform.position.y, gameObject.transform.position.z);
        }
        else if (PlaterPos == 1)
        {
            PositionButton[0].SetActive(true);
            PositionButton[1].SetActive(false);

            defPos = new Vector3(defaltPos.x * -1, gameObject.transform.position.y, gameObject.transform.position.z);
        }

        // Any stored value other than 0 or 1 leaves defPos equal to defaltPos, which resets all
        // three coordinates.
        gameObject.transform.position = defPos;
    }
}
