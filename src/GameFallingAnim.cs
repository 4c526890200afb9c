/*
 * Drops the object from float_FallingHeight above its resting spot with an ease-in tween, then may
 * show the random-mode in-game guide.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 落石门从空中落到格子上；前几次显示随机模式的引导
/// </summary>
public class GameFallingAnim : MonoBehaviour
{
    [SerializeField]
    private float float_FallingHeight = 3f;
    [SerializeField]
    private float float_FallingDuration = 1f;

    public void PlayFallingAnim()
    {
        // The resting y is read before the lift, so the tween lands where it started. For example,
        // y 0 with height 3 starts at 3 and eases down to 0.
        float y = transform.localPosition.y;
        transform.localPosition += new Vector3(0, float_FallingHeight, 0);
        transform.DOLocalMoveY(y, float_FallingDuration).SetEase(Ease.InQuad);
        if (MD.userInfoData.ShowRandomInGuideTimes < GlobalVariable.ShowRandomGuideTimes)
        {
            UIGameRandomInGuide.Instance.Show();
        }
    }
}
