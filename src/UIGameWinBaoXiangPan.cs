/*
 * Flies a gem image along a curved 0.8-second path from a fixed start point to one of three slots,
 * chosen by index, then hides it and moves it back to the start. SetData picks the sprite and
 * starts the flight, and Reset restores the hidden start state when the tween completes.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIGameWinBaoXiangPan : MonoBehaviour
{
    //--宝石使用的图片--
    [SerializeField]    private Image img_BaoShi;
    [SerializeField]    private Sprite[] sp_BaoShi;
    //--图片起始位置--
    private Vector3 v3_StartPos = new Vector3(-260, -123);
    //--图片要飞到的位置--
    private Vector3 v3_ThunderEndPos = new Vector3(-230, -431.5f);
    private Vector3 v3_IceEndPos = new Vector3(-25, -431.5f);
    private Vector3 v3_FireEndPos = new Vector3(188, -431.5f);

    public void Reset()
    {
        img_BaoShi.gameObject.SetActive(false);
        img_BaoShi.transform.localPosition = v3_StartPos;
    }

    /// <summary>
    /// The index must be valid for sp_BaoShi. Only 0, 1 and 2 get a flight, so any other valid
    /// index leaves the image shown at its current position.
    /// </summary>
    public void SetData(int index)
    {
        img_BaoShi.sprite = sp_BaoShi[index];
        img_BaoShi.gameObject.SetActive(true);
        ShowAnim(index);
    }

    private void ShowAnim(int index)
    {
        switch (index)
        {
            case 0:
                DoPathAnim(v3_ThunderEndPos);
                break;
            case 1:
                DoPathAnim(v3_IceEndPos);
                break;
            case 2:
                DoPathAnim(v3_FireEndPos);
                break;
        }
    }


    private void DoPathAnim(Vector3 endPos)
    {
        // The middle point lies 235 left of the target and 57 below the start. For the thunder
        // slot (-230, -431.5) it is (-465, -180).
        Vector3 v3_Middle = new Vector3(endPos.x - 235, v3_StartPos.y - 57);//弧线中间点

        // CatmullRom passes through all three points. Sidescroller2D keeps the motion in the 2D
        // plane, and OnComplete calls Hide, which resets the image.
        img_BaoShi.transform.DOLocalPath(new Vector3[] { v3_StartPos, v3_Middle, endPos }, 0.8f, PathType.CatmullRom, PathMode.Sidescroller2D).
            SetEase(Ease.OutSine).OnComplete(Hide);
    }

    private void Hide()
    {
        Reset();
    }
}
