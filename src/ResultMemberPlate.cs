/*
 * Animates one unit's experience gain on the result screen. InstancePlate loads the unit's level
 * and experience from PlayerPrefs and sets the amount to add. Update then moves that experience
 * into the bar a little each frame, levels the unit up when the bar fills, and saves the
 * experience once all of it has been added.
 */
using UnityEngine;

public class ResultMemberPlate : MonoBehaviour 
{
    public UILabel name;
    public UILabel level;
    public UILabel needExp;
    public UISlider expBar;

    private bool ExpAddEndFlg;
    private bool endInstance;

    //加算するexp
    private int addExp;
    private int tmpAddExp;

    private int nowExp;
    private int nextExp;

    private int unitID;
	void Start () 
    {
	}

    void Update()
    {
        if (endInstance && !ExpAddEndFlg)
        {
            AddExp();
        }
    }

    //カウント
    private void AddExp()
    {
        if (tmpAddExp > 0)
        {
            int count;
            // Steps shrink as the rest shrinks: 10 at 100 or more, 5 from 50, then 1; so the
            // amount always ends at exactly 0.
            if (tmpAddExp < 50)
            {
                count = 1;
            }else if (tmpAddExp < 100)
            {
                count = 5;
            }
            else
            {
                count = 10;
            }

            tmpAddExp -= count;
            nowExp += count;

        }
        else 
        {
            //セーブ
            PlayerPrefs.SetInt("UnitExp" + unitID, nowExp);
            //カウントストップ
            ExpAddEndFlg = true;
        }

        expBar.value = (float)nowExp / (float)nextExp;

        // Checked only once per frame, so a single frame can level up just once. LevelUp sets the
        // needed experience for the new level.
        if (nowExp >= nextExp)
        {
            nowExp -= nextExp;
            LevelUp();
        }
        needExp.text = nowExp.ToString() + " / " + nextExp.ToString();
    }

    //レベルアップ
    private void LevelUp()
    {
        int tmpVal = PlayerPrefs.GetInt("Unit" + unitID);
        tmpVal++;
        PlayerPrefs.SetInt("Unit" + unitID, tmpVal);
        level.text = tmpVal.ToString();
        // The needed experience is ten times the level; going from level 3 to 4 raises it from 30
        // to 40.
        nextExp = tmpVal * 10;
    }

    public void InstancePlate(int _unitID,int _addExp)
    {
        unitID = _unitID;
        ExpAddEndFlg = false;

        endInstance = false;

        if (GlobalParam.langage == 0)
        {
            name.text = UnitData.UnitNameJp[unitID];
        }
        else
        {
            name.text = UnitData.UnitNameEn[unitID];
        }

        level.text = PlayerPrefs.GetInt("Unit" + unitID).ToString();

        nowExp = PlayerPrefs.GetInt("UnitExp" + unitID);
        nextExp = PlayerPrefs.GetInt("Unit" + unitID) * 10;
        expBar.value = (float)nowExp / (float)nextExp;

        needExp.text = nowExp.ToString() + " / " + nextExp.ToString();

        addExp = _addExp;
        tmpAddExp = addExp;

        // Update does nothing until this flag is set, so no counting runs on half-loaded values.
        endInstance = true;
    }
}
