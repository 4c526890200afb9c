/*
 * Shows the operation sequence in MD.finalOperations as a fixed row of arrow items, in order from
 * the first item. SetData and Lock touch only the first min(operations, items) items, so a longer
 * sequence is cut off. Reset and UnLock touch every item. The colour setters forward an item index
 * straight to the array without a bounds check.
 */
using UnityEngine;

public class UIGameArrowsPan : MonoBehaviour
{
    [SerializeField]
    UIGameArrowItem[] arrowItems;


    /// <summary>
    /// For example, 5 operations and 8 items fill items 0–4 while 5–7 stay reset. With 10
    /// operations and 8 items, only the first 8 operations appear.
    /// </summary>
    public void SetData()
    {
        // Clearing first stops items beyond a shorter new sequence from keeping arrows left over
        // from the previous one.
        Reset();
        if (MD.finalOperations.Length <= arrowItems.Length)
        {
            for (int i = 0; i < MD.finalOperations.Length; i++)
            {
                arrowItems[i].SetData(MD.finalOperations[i]);
            }
        }
        else
        {
            for (int i = 0; i < arrowItems.Length; i++)
            {
                arrowItems[i].SetData(MD.finalOperations[i]);
            }
        }
    }
    public void Reset()
    {
        for (int i = 0; i < arrowItems.Length; i++)
        {
            arrowItems[i].Reset();
        }
    }
    /// <summary>
    /// 设置箭头为绿色
    /// </summary>
    public void SetArrowToGreen(int i)
    {
        arrowItems[i].SetImageToGreen();
    }
    /// <summary>
    /// 设置箭头为红色
    /// </summary>
    public void SetArrowToRed(int i)
    {
        arrowItems[i].SetImageToRed();
    }
    /// <summary>
    /// 设置箭头为原色
    /// </summary>
    /// <param name="i"></param>
    public void SetArrowToNormal(int index, int i)
    {
        // index picks the arrow item and i is passed through unchanged to that item.
        arrowItems[index].SetArrowToNormal(i);
    }
    /// <summary>
    /// 锁定箭头
    /// </summary>
    public void Lock()
    {
        // Locks only the items that SetData filled, using the same bound.
        if (MD.finalOperations.Length <= arrowItems.Length)
        {
            for (int i = 0; i < MD.finalOperations.Length; i++)
            {
                arrowItems[i].Lock();
            }
        }
        else
        {
            for (int i = 0; i < arrowItems.Length; i++)
            {
                arrowItems[i].Lock();
            }
        }
    }
    /// <summary>
    /// 解锁箭头
    /// </summary>
    public void UnLock()
    {
        // Unlocks every item, including unused ones, unlike Lock.
        for (int i = 0; i < arrowItems.Length; i++)
        {
            arrowItems[i].UnLock();
        }
    }
}
