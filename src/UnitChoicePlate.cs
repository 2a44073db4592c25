/*
 * Shows how many of the five team slots are still open and opens the unit window through the
 * TeamWindow object, which it finds by name.
 */
using UnityEngine;

public class UnitChoicePlate : MonoBehaviour 
{
    public UILabel text;

    private int setMenber;

	void Start () 
    {
        setMenber = GameObject.Find("TeamWindow").GetComponent<TeamWindow>().SetMembar;

        int addLength = 5 - setMenber;
        // When five or more members are set, the label keeps its existing text.
        if (addLength > 0)
        {
            if (GlobalParam.langage == 0)
            {
                text.text = "メンバーを追加\n(あと" + addLength + "人)";
            }
            else
            {
                text.text = "Add a member\n(Remaining " + addLength + " Knights)";
            }
        }

	}

    public void ButtonOn()
    {
        GameObject.Find("TeamWindow").GetComponent<TeamWindow>().UintWindowOpen();
    }
}
