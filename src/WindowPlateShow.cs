/*
 * Builds the list of unit plates under a grid. generateUnitPlate walks GetState.unitDataList and
 * calls InstansePlate for each unit whose ID is not in GlobalParam.tmpSetMember, or for every unit
 * when changeUnitType is 1 or more. Each plate is cloned, parented to the grid and stacked
 * downward from startPlate, one margin per plate.
 */
using UnityEngine;

public class WindowPlateShow : MonoBehaviour
{
    public GameObject generatePlate;
    public GameObject gridObj;
    public GameObject detealWindow;
    public GameObject startPlate;
    public float margin;

    Vector3 defaltVec;
    bool instanceFlg;

    public UnitWindowController unitWindowControoler;

    int instanceCount;
    public void generateUnitPlate()
    {
        instanceCount = 0;

        // The grid's first position is captured only once, so every rebuild starts from it even
        // after the grid has been moved.
        if (!instanceFlg)
        {
            defaltVec = gridObj.transform.position;
            instanceFlg = true;
        }

        gridObj.transform.position = defaltVec;
        gridObj.GetComponent<UIGrid>().enabled = true;

        for (int i = 0; i < GetState.unitDataList.Count; i++)
        {
            bool flg = false;
            for (int k = 0; k < GlobalParam.tmpSetMember.Length; k++)
            {
                if (k <= GetState.unitDataList.Count)
                {
                    if (GlobalParam.tmpSetMember[k] == GetState.unitDataList[i].ID)
                    {
                        flg = true;
                        break;
                    }
                }
            }
            if (!flg || unitWindowControoler.changeUnitType >= 1)
            {
                InstansePlate(i);
            }
        }
    }


    void InstansePlate(int num)
    {
        Vector3 newPlateVec;
        GameObject clone = (GameObject)Instantiate(generatePlate);

        clone.transform.parent = gridObj.transform;
        clone.transform.localScale = new Vector3(1f, 1f, 1f);

        // Plate n sits n * margin below startPlate in world space; with a margin of 100, the third
        // plate is 200 units lower.
        newPlateVec = new Vector3(startPlate.transform.position.x, startPlate.transform.position.y - (instanceCount * margin), startPlate.transform.position.z);

        clone.transform.position = newPlateVec;
        instanceCount += 1;

        // Passes the unit's list index and the current changeUnitType to the new plate.
        clone.GetComponent<UnitPlate>().InstancePlate(num,-1,unitWindowControoler.changeUnitType);
        clone.GetComponent<UnitPlate>().detealWindow = detealWindow.GetComponent<UnitDetealWindow>();
    }
}
