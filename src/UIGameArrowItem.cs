/*
 * One arrow slot in the game UI: it remembers its operation and swaps among three sprite sets for
 * that operation, plus a lock overlay.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏界面上的一个指令箭头（对应石头上的一块方块，3..8）
/// </summary>
public class UIGameArrowItem : MonoBehaviour
{
    [SerializeField]
    private Image img_Arrow;
    //按指令（3..8）排列的箭头图片：普通、绿色（执行中）、红色（错误）
    [SerializeField]
    private Sprite[] sp_Normal;
    [SerializeField]
    private Sprite[] sp_Green;
    [SerializeField]
    private Sprite[] sp_Red;
    [SerializeField]
    private GameObject go_Lock;

    private int int_Operation;

    public void SetData(int operation)
    {
        int_Operation = operation;
        img_Arrow.gameObject.SetActive(true);
        // The arrays are indexed by operation minus Go_Straight_Color1, so that enum value maps to
        // element 0 and each later value to the next element.
        img_Arrow.sprite = sp_Normal[operation - (int)AllEnum.GameMoveType.Go_Straight_Color1];
    }

    public void Reset()
    {
        img_Arrow.gameObject.SetActive(false);
        UnLock();
    }

    public void SetImageToGreen()
    {
        // Green and red reuse the operation stored by the last SetData. Reset hides the image but
        // keeps that value.
        img_Arrow.sprite = sp_Green[int_Operation - (int)AllEnum.GameMoveType.Go_Straight_Color1];
    }

    public void SetImageToRed()
    {
        img_Arrow.sprite = sp_Red[int_Operation - (int)AllEnum.GameMoveType.Go_Straight_Color1];
    }

    public void SetArrowToNormal(int operation)
    {
        SetData(operation);
    }

    public void Lock()
    {
        go_Lock.SetActive(true);
    }

    public void UnLock()
    {
        go_Lock.SetActive(false);
    }
}
