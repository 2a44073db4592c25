/*
 * Builds a scrolling floor-select list for two dungeon modes, asks the player to confirm a floor,
 * and then loads the matching scene. generateUnitPlate and GenerateSPDansionPlate each clear the
 * grid, put it back at its first recorded position and lay plates out from startPlate. Reachable
 * floors stack downward and locked floors stack upward with their buttons disabled.
 * ShowArratWindow swaps the list controls for a yes/no prompt built from GlobalParam. YesButton
 * checks the party, and the blood stock for deep special starts, before fading out and calling
 * ChangeSean; NoButton returns to the list. DansionChange flips GlobalParam.DansionSpecialFlg,
 * stores the mode in PlayerPrefs and rebuilds the list.
 */
using UnityEngine;

public class DansionSelectController : MonoBehaviour
{
    public GameObject generatePlate;
    public GameObject gridObj;
    public GameObject startPlate;
    public float margin;
    public GameObject blackEff;

    /// <summary>
    /// Grid position captured on the first build only; each later build moves the grid back here,
    /// so a scrolled grid starts again from where it was first seen.
    /// </summary>
    private Vector3 defaltVec = new Vector3();
    /// <summary>
    /// Set once defaltVec has been captured, so later builds do not overwrite it with a scrolled
    /// position.
    /// </summary>
    private bool instanceFlg = false;
    public GameObject dansionArrartWindow;
    public UILabel text;
    public GameObject JugeButton;
    public GameObject backButton;
    public GameObject[] dansionTitle;
    public GameObject[] ChangeButtons;
    /// <summary>
    /// Highest special floor number; it caps the reached floor and numbers the locked floors above
    /// it.
    /// </summary>
    int SPdansionMaxFloor = 11;

    /// <summary>
    /// Normal mode walks the mission table down from the ClearDansion row to row 0, then up from
    /// that row to the last row. Only rows whose column 10 equals 1 get a plate.
    /// </summary>
    public void generateUnitPlate()
    {
        DellListPlate();
        // Starts at 1 so the first reachable plate sits one margin below startPlate rather than on
        // it.
        int count = 1;
        if (!instanceFlg)
        {
            defaltVec = gridObj.transform.position;
            instanceFlg = true;
        }
        gridObj.transform.position = defaltVec;
        // UIGrid is re-enabled after the new children are added to the grid.
        gridObj.GetComponent<UIGrid>().enabled = true;
        int MissionID = PlayerPrefs.GetInt("ClearDansion");
        int nowClearFloor = MissionID;
        do
        {

            if (MissionData.MissionDatas[MissionID, 10] == 1)
            {
                // The cleared floor itself is listed only while NextEventID is 0; flagged rows
                // below it are listed unconditionally.
                if (nowClearFloor == MissionID)
                {
                    if (PlayerPrefs.GetInt("NextEventID") == 0)
                    {
                        GameObject prefab = (GameObject)Instantiate(generatePlate);
                        prefab.transform.parent = gridObj.transform;
                        prefab.transform.localScale = new Vector3(1f, 1f, 1f);
                        // Example: with startPlate at y 0 and margin 100, successive reachable
                        // plates land at y -100, -200, -300.
                        Vector3 temp = new Vector3(startPlate.transform.position.x, startPlate.transform.position.y - (count * margin), startPlate.transform.position.z);
                        prefab.transform.position = temp;
                        count++;
                        prefab.GetComponent<DansionPlate>().InstancePlate(MissionID);
                        prefab.GetComponent<DansionPlate>().dansionSelectControoler = this;
                    }

                }
                else
                {
                    GameObject prefab = (GameObject)Instantiate(generatePlate);
                    prefab.transform.parent = gridObj.transform;
                    prefab.transform.localScale = new Vector3(1f, 1f, 1f);
                    Vector3 temp = new Vector3(startPlate.transform.position.x, startPlate.transform.position.y - (count * margin), startPlate.transform.position.z);
                    prefab.transform.position = temp;
                    count++;
                    prefab.GetComponent<DansionPlate>().InstancePlate(MissionID);
                    prefab.GetComponent<DansionPlate>().dansionSelectControoler = this;
                }
            }
            MissionID--;
        } while (MissionID >= 0);
        MissionID = PlayerPrefs.GetInt("ClearDansion");
        nowClearFloor = MissionID;
        // Reset to 0 for the upward pass. The ClearDansion row is skipped, so with ClearDansion 2
        // and row 3 flagged, row 3 sits at startPlate's own height and the next flagged row sits
        // at +margin.
        count = 0;
        // The upward pass runs only when the cleared ID is a valid row of the table.
        if (MissionID < MissionData.MissionDatas.GetLength(0))
        {
            do
            {
                if (MissionData.MissionDatas[MissionID, 10] == 1)
                {
                    if (nowClearFloor != MissionID)
                    {
                        GameObject prefab = (GameObject)Instantiate(generatePlate);
                        prefab.transform.parent = gridObj.transform;
                        prefab.transform.localScale = new Vector3(1f, 1f, 1f);
                        // Plates above the cleared floor are sent NonactiveButton, so they appear
                        // as locked entries.
                        prefab.SendMessage("NonactiveButton");
                        Vector3 temp = new Vector3(startPlate.transform.position.x, startPlate.transform.position.y + (count * margin), startPlate.transform.position.z);
                        prefab.transform.position = temp;
                        count++;
                        prefab.GetComponent<DansionPlate>().InstancePlate(MissionID);
                        prefab.GetComponent<DansionPlate>().dansionSelectControoler = this;
                    }

                }
                MissionID++;
            } while (MissionID < MissionData.MissionDatas.GetLength(0));

        }
        ShowText();

        // The switch-to-special button appears only once CheckSPEventID is positive.
        if (PlayerPrefs.GetInt("CheckSPEventID") > 0)
        {
            ChangeButtons[0].SetActive(true);
            ChangeButtons[1].SetActive(false);
        }

    }

    /// <summary>
    /// Special mode numbers plates by floor rather than by mission row, and it adds an optional
    /// blood-portal plate.
    /// </summary>
    public void GenerateSPDansionPlate()
    {
        DellListPlate();
        int count = 1;
        if (!instanceFlg)
        {
            defaltVec = gridObj.transform.position;
            instanceFlg = true;
        }
        gridObj.transform.position = defaltVec;
        gridObj.GetComponent<UIGrid>().enabled = true;

        int SPEventID = PlayerPrefs.GetInt("CheckSPEventID");
        // Progress is grouped by three: a ClearSPDansion of 23 gives (23+1)/3 = 8, and 40 gives
        // 13, which the cap lowers to 11.
        int nowClearFloor = (PlayerPrefs.GetInt("ClearSPDansion") + 1) / 3;
        if(nowClearFloor > SPdansionMaxFloor){
            nowClearFloor = SPdansionMaxFloor;
        }
        int limitFloor = SPdansionMaxFloor - nowClearFloor;
        // Adds nowClearFloor+1 plates numbered from nowClearFloor down to 0. With 8, nine plates
        // land at -1 to -9 margins below startPlate.
        for (int i = 0; i < nowClearFloor+1; i++)
        {
            
            GameObject prefab = (GameObject)Instantiate(generatePlate);
            prefab.transform.parent = gridObj.transform;
            prefab.transform.localScale = new Vector3(1f, 1f, 1f);

            // While SPEventID is 0, even reached floors are shown locked.
            if (SPEventID == 0)
            {
                prefab.SendMessage("NonactiveButton");
            }
            Vector3 temp = new Vector3(startPlate.transform.position.x, startPlate.transform.position.y - (count * margin), startPlate.transform.position.z);
            prefab.transform.position = temp;
            count++;
            prefab.GetComponent<DansionPlate>().InstancePlate(nowClearFloor - i);
            prefab.GetComponent<DansionPlate>().dansionSelectControoler = this;


        }

        if (PlayerPrefs.HasKey("BloodPortalID"))
        {
            // Converted by the same grouping, e.g. 35 gives 12. The plate sits exactly on
            // startPlate with no offset, and its count increment has no effect because count is
            // reset right after.
            int bid = (PlayerPrefs.GetInt("BloodPortalID")+1)/3;
            GameObject prefab = (GameObject)Instantiate(generatePlate);
            prefab.transform.parent = gridObj.transform;
            prefab.transform.localScale = new Vector3(1f, 1f, 1f);

            if (SPEventID == 0)
            {
                prefab.SendMessage("NonactiveButton");
            }
            Vector3 temp = new Vector3(startPlate.transform.position.x, startPlate.transform.position.y, startPlate.transform.position.z);
            prefab.transform.position = temp;
            count++;
            prefab.GetComponent<DansionPlate>().InstancePlate(bid);
            prefab.GetComponent<DansionPlate>().dansionSelectControoler = this;
        }
        count = 0;
        // The locked floors above the reached one are numbered SPdansionMaxFloor - i for i from
        // limitFloor - 1 down to 0. For example, with max 11 and reached floor 8, limitFloor is 3
        // and floors 9, 10 and 11 are added. Because of the cap, the else branch only runs if
        // SPdansionMaxFloor itself goes negative.
        if (limitFloor >= 0)
        {
            for (int i = limitFloor - 1; i >= 0; i--)
            {

                GameObject prefab = (GameObject)Instantiate(generatePlate);
                prefab.transform.parent = gridObj.transform;
                prefab.transform.localScale = new Vector3(1f, 1f, 1f);
                prefab.SendMessage("NonactiveButton");
                Vector3 temp = new Vector3(startPlate.transform.position.x, startPlate.transform.position.y + (count * margin), startPlate.transform.position.z);
                prefab.transform.position = temp;
                count++;
                prefab.GetComponent<DansionPlate>().InstancePlate(SPdansionMaxFloor - i);
                prefab.GetComponent<DansionPlate>().dansionSelectControoler = this;

            }
        }
        else
        {
            count = SPdansionMaxFloor;
            GameObject prefab = (GameObject)Instantiate(generatePlate);
            prefab.transform.parent = gridObj.transform;
            prefab.transform.localScale = new Vector3(1f, 1f, 1f);
            prefab.SendMessage("NonactiveButton");
            Vector3 temp = new Vector3(startPlate.transform.position.x, startPlate.transform.position.y + (count * margin), startPlate.transform.position.z);
            prefab.transform.position = temp;
            prefab.GetComponent<DansionPlate>().InstancePlate(SPdansionMaxFloor);
            prefab.GetComponent<DansionPlate>().dansionSelectControoler = this;
        }

        ShowText();

        // In special mode only the switch-back button is shown.
        ChangeButtons[0].SetActive(false);
        ChangeButtons[1].SetActive(true);
    }


    /// <summary>
    /// Finish ends any running typing before the text changes, and ResetToBeginning types the new
    /// prompt again from its first character.
    /// </summary>
    void ShowText()
    {
        text.gameObject.GetComponent<TypewriterEffect>().Finish();
        if (GlobalParam.langage == 0)
        {
            text.text = "探索する階層を選んでください";
        }
        else
        {
            text.text = "Please select a floor to search.";
        }

        text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();
    }

    /// <summary>
    /// Builds the confirmation prompt for the floor stored in GlobalParam and switches the screen
    /// to the yes/no controls.
    /// </summary>
    public void ShowArratWindow()
    {
        if (GlobalParam.DansionSpecialFlg)
        {
            // Integer division groups IDs by three: ID 7 gives 2, so 200 m. IDs 0 to 2 give 0 and
            // get the entrance message.
            int dist = (GlobalParam.SpecialDansionID / 3) * 100;
            int bloodCost = 0;
            if (GlobalParam.SpecialDansionID > 33)
            {
                // Cost grows by one every three IDs past 33: ID 34 gives 2+11-11 = 2, ID 35 gives
                // 2+12-11 = 3, and ID 38 gives 4.
                bloodCost = 2 + (GlobalParam.SpecialDansionID + 1) / 3 - 11;
            }
            text.gameObject.GetComponent<TypewriterEffect>().Finish();
            if (GlobalParam.langage == 0)
            {
                if (dist == 0)
                {
                    text.text = "回廊の入り口から探索を開始しますか？";
                }
                else if (GlobalParam.SpecialDansionID == 33)
                {
                    text.text = "深淵から探索を開始しますか？";
                }
                else if (GlobalParam.SpecialDansionID > 33)
                {
                    // The [fff700] and [-] pairs are NGUI colour markup that highlights the number
                    // on the label.
                    text.text = "血の癒しを[fff700]"+bloodCost.ToString ()+"[-]消費して" + dist.ToString() + "m地点から探索を開始しますか？";
                }
                else
                {
                    text.text = "[fff700]" + dist.ToString() + "m[-]地点から探索を開始しますか？";
                }
            }
            else
            {
                if (dist == 0)
                {
                    text.text = "Do you want to begin searching the Entrance?";
                }
                else if (GlobalParam.SpecialDansionID == 33)
                {
                    text.text = "Do you want to begin searching the Abyss?";
                }
                else if (GlobalParam.SpecialDansionID > 33)
                {
                    text.text = "Do you wish to consume [fff700]"+bloodCost.ToString ()+" Healing Blood[-] and begin your exploration from the " + dist.ToString() + "m point?";
                }
                else
                {
                    text.text = "Do you want to start exploring from [fff700]" + dist.ToString() + "m[-] deep?";
                }
            }
            text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();
        }
        else
        {
            // GlobalParam.MissionID is zero-based, so the prompt shows it plus one.
            int MissionID = GlobalParam.MissionID + 1;
            text.gameObject.GetComponent<TypewriterEffect>().Finish();

            if (GlobalParam.langage == 0)
            {
                text.text = "[fff700]第" + MissionID.ToString() + "階層[-]の探索を開始しますか?";
            }
            else
            {
                if (MissionID == 1)
                {
                    text.text = "Do you want to begin searching the first floor?";
                }
                else
                {
                    text.text = "Do you want to begin searching the [fff700]" + MissionID.ToString() + "th[-] floor?";
                }
            }
            text.gameObject.GetComponent<TypewriterEffect>().ResetToBeginning();
        }
        // The back button and both mode buttons are hidden while confirming; NoButton and the
        // alert path bring them back.
        JugeButton.SetActive(true);
        backButton.SetActive(false);
        ChangeButtons[0].SetActive(false);
        ChangeButtons[1].SetActive(false);
        JugeButton.SendMessage("InstanceJugeButton",6);
    }

    public void YesButton()
    {
        int[] MembersID = GetState.GetMissionMember();
        bool flg = false;
        // Any slot other than -1 counts as a member; a party of all -1 slots cannot start.
        for (int i = 0; i < MembersID.GetLength(0); i++)
        {
            if (MembersID[i] != -1)
            {
                flg = true;
                break;
            }
        }
        if (flg)
        {
            // Only a special start past ID 33 costs blood; a normal start ignores a leftover ID.
            if (GlobalParam.DansionSpecialFlg && GlobalParam.SpecialDansionID > 33)
            {
                int bloodCost = 2 + (GlobalParam.SpecialDansionID + 1) / 3 - 11;
                // Same formula as in ShowArratWindow, so the cost that is checked matches the cost
                // that was shown.
                if (PlayerPrefs.GetInt("BloodHaveMaxNum") >= bloodCost)
                {
                    blackEff.GetComponent<TweenAlpha>().PlayReverse();
                    // The scene change waits 0.5 seconds so the black overlay tween can play
                    // first.
                    Invoke("ChangeSean", 0.5f);
                }
                else
                {           
                    dansionArrartWindow.SetActive(true);
                    // Alert message 3 is the not-enough-blood case; message 1 below is the
                    // empty-party case.
                    dansionArrartWindow.SendMessage("ShowText", 3);
                    backButton.SetActive(true);
					// Counted each time an alert window is opened from here.
					GlobalParam.WindowOpenCount++;
                }
            }
            else
            {
                blackEff.GetComponent<TweenAlpha>().PlayReverse();
                Invoke("ChangeSean", 0.5f);
            }
        }
        else
        {
            dansionArrartWindow.SetActive(true);
            dansionArrartWindow.SendMessage("ShowText", 1);
            backButton.SetActive(true);
			GlobalParam.WindowOpenCount++;
        }
    }

    /// <summary>
    /// Cancels the confirmation: hides the yes/no control, restores the back button and the mode
    /// button that fits the current mode, and resets the prompt.
    /// </summary>
    public void NoButton()
    {
        JugeButton.SetActive(false);
        backButton.SetActive(true);

        if (GlobalParam.DansionSpecialFlg)
        {
            ChangeButtons[1].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("CheckSPEventID") > 0)
        {
            ChangeButtons[0].SetActive(true);
        }

        ShowText();
    }

    void ChangeSean()
    {
        // Zeroed first so a normal run starts at distance 0; a special run then starts at the same
        // depth ShowArratWindow displayed.
        GlobalParam.totalDistance = 0;
        if (GlobalParam.DansionSpecialFlg)
        {
            GlobalParam.totalDistance = (GlobalParam.SpecialDansionID / 3) * 100;
            // A normal floor picked and cancelled before the switch must not steer the special run.
            GlobalParam.MissionID = 0;
            // Before the special scene loads, the party string and team positions 0 to 4 are
            // copied into the Start* keys.
            string str = PlayerPrefs.GetString("MissionMember");
            PlayerPrefs.SetString("StartParty", str);

            for (int i = 0; i < 5; i++)
            {
                int number = PlayerPrefs.GetInt("TeamPositon" + i);
                PlayerPrefs.SetInt("StartTeamPositon" + i, number);
            }
            Application.LoadLevel("SPDansion");
        }
        else
        {
            Application.LoadLevel("Dansion");
        }

    }

    void DellListPlate()
    {
        // GetComponentsInChildren without an argument skips inactive children. Unity's Destroy
        // takes effect at the end of the frame, so the old plates still exist while the new ones
        // are added.
        DansionPlate[] DansionPlates = gridObj.GetComponentsInChildren<DansionPlate>();
        foreach (DansionPlate DP in DansionPlates)
        {
            Destroy(DP.gameObject);
        }
    }

    /// <summary>
    /// Toggles between the modes, saves the new mode to PlaimaryDansion (0 normal, 1 special),
    /// rebuilds the list and slides the two title objects in opposite directions.
    /// </summary>
    public void DansionChange(){

        if (GlobalParam.DansionSpecialFlg)
        {
            
            PlayerPrefs.SetInt("PlaimaryDansion", 0);
            GlobalParam.DansionSpecialFlg = false;
            generateUnitPlate();
            dansionTitle[0].GetComponent<TweenPosition>().Play();
            dansionTitle[1].GetComponent<TweenPosition>().PlayReverse();
        }
        else
        {
            PlayerPrefs.SetInt("PlaimaryDansion", 1);
            GlobalParam.DansionSpecialFlg = true;
            GenerateSPDansionPlate();
            dansionTitle[1].GetComponent<TweenPosition>().Play();
            dansionTitle[0].GetComponent<TweenPosition>().PlayReverse();
        }
    }
}
