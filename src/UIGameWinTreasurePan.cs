/*
 * Toggles a fixed set of treasure objects. Reset hides them all, SetData shows the first few, and
 * ShowTreasureIndex shows one by its position.
 */
using UnityEngine;

public class UIGameWinTreasurePan : MonoBehaviour
{
    [SerializeField]    private GameObject[] go_Treasures;

    //--重置--
    public void Reset()
    {
        for (int i = 0; i < go_Treasures.Length; i++)
        {
            go_Treasures[i].SetActive(false);
        }
    }

    //--设置数据--
    public void SetData(int treasureCount)
    {
        // treasureCount must not exceed go_Treasures.Length. A count of 0 shows nothing, and
        // objects that are already active stay active.
        for (int i = 0; i < treasureCount; i++)
        {
            go_Treasures[i].SetActive(true);
        }
    }

    //--显示获取的宝箱--
    public void ShowTreasureIndex(int treasureIndex)
    {
        go_Treasures[treasureIndex].SetActive(true);
    }
}
