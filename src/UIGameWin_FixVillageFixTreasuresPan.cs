/*
 * Animates three treasure icons on the fix-village win panel. Reset makes each image transparent
 * and puts it at its fixed start position. Show fades all three in over 0.5 s. Each Show…Anim call
 * then sends one icon along a curved path to the local origin while it fades out. The path starts
 * at the stored start position, so the icon should already be there from Reset.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIGameWin_FixVillageFixTreasuresPan : MonoBehaviour
{
    #region SubComponent
    [SerializeField]
    private Image img_Thunder;
    [SerializeField]
    private Image img_Ice;
    [SerializeField]
    private Image img_Fire;
    #endregion

    /// <summary>
    /// Scratch value shared by the three anim methods; each one overwrites it before use. It holds
    /// the bend point of the current path.
    /// </summary>
    private Vector3 v3_MiddlePos;
    private Vector3 v3_ThunderStartPos = new Vector3(435f, 250f);
    private Vector3 v3_IceStartPos = new Vector3(553f, 147f);
    private Vector3 v3_FireStartPos = new Vector3(578f, 303f);
    private Vector3 v3_ThunderEndPos = Vector3.zero;
    private Vector3 v3_IceEndPos = Vector3.zero;
    private Vector3 v3_FireEndPos = Vector3.zero;

    public void Reset()
    {
        img_Thunder.color = new Color(255f, 255f, 255f, 0f);
        img_Thunder.transform.localPosition = v3_ThunderStartPos;

        img_Ice.color = new Color(255f, 255f, 255f, 0f);
        img_Ice.transform.localPosition = v3_IceStartPos;

        img_Fire.color = new Color(255f, 255f, 255f, 0f);
        img_Fire.transform.localPosition = v3_FireStartPos;
    }

    public void Show()
    {
        img_Thunder.DOFade(1f, 0.5f).SetEase(Ease.Linear);
        img_Ice.DOFade(1f, 0.5f).SetEase(Ease.Linear);
        img_Fire.DOFade(1f, 0.5f).SetEase(Ease.Linear);
    }

    public void ShowThunderAnim()
    {
        // The bend point is half the start position, raised 100 units: (435,250) gives
        // (217.5,225).
        v3_MiddlePos = new Vector3(v3_ThunderStartPos.x/2f, v3_ThunderStartPos.y/2f + 100f);
        DoLocalPathAnim(img_Thunder, v3_ThunderStartPos, v3_MiddlePos, v3_ThunderEndPos);
    }
    public void ShowIceAnim()
    {
        // (553,147) gives (276.5,73.5), exactly halfway to the zero end point, so this path runs
        // straight.
        v3_MiddlePos = new Vector3(v3_IceStartPos.x / 2f, v3_IceStartPos.y / 2f);
        DoLocalPathAnim(img_Ice, v3_IceStartPos, v3_MiddlePos, v3_IceEndPos);
    }
    public void ShowFireAnim()
    {
        // The bend point is half the start position, lowered 100 units: (578,303) gives
        // (289,51.5).
        v3_MiddlePos = new Vector3(v3_FireStartPos.x / 2f, v3_FireStartPos.y / 2f - 100f);
        DoLocalPathAnim(img_Fire, v3_FireStartPos, v3_MiddlePos, v3_FireEndPos);
    }

    private void DoLocalPathAnim(Image img, Vector3 v3_Start, Vector3 v3_Middle, Vector3 v3_End)
    {
        // The move takes 0.6 s and the fade below takes 0.7 s. So the icon reaches the end point
        // with about a seventh of its alpha left and finishes fading there.
        img.transform.DOLocalPath(new Vector3[] { v3_Start, v3_Middle, v3_End }, 0.6f, PathType.CatmullRom, PathMode.Sidescroller2D, 10).SetEase(Ease.Linear);
        img.DOFade(0f, 0.7f).SetEase(Ease.Linear);
    }
}
