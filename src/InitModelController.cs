/*
 * Plays the intro book sequence. Init starts the spirit flying to the book, and DoBookAnim, run
 * when the camera move ends, steps through book clips, page dissolve fades, spirit routes, audio
 * and a camera shake on a fixed schedule. The sequence ends by spinning the magic hole, sending an
 * analytics event and asking the camera to fly into the hole. Audio and camera calls go through
 * InitGameController.Instance.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class InitModelController : MonoBehaviour
{
    [SerializeField]
    private InitFlySpiritController flySpiritController;
    [SerializeField]
    private Animation anim_Book;
    [SerializeField]
    private Transform tr_MagicHole;


    [SerializeField]
    private SkinnedMeshRenderer smr_Page2DissolveAlpha;
    [SerializeField]
    private SkinnedMeshRenderer smr_Page3DissolveAlpha;
    [SerializeField]
    private SkinnedMeshRenderer smr_Page4DissolveAlpha;
    [SerializeField]
    private SkinnedMeshRenderer smr_Page4_1DissolveAlpha;
    [SerializeField]
    private SkinnedMeshRenderer smr_Page5DissolveAlpha;
    [SerializeField]
    private SkinnedMeshRenderer smr_Page6DissolveAlpha;

    /// <summary>
    /// Each PageN time is the length of one segment of IDoBookAnim and is also passed as the
    /// spirit's fly-around duration, so one loop fills the segment. For example, Page2Time 9.5
    /// equals the 4 s before the page-2 fade plus the 5.5 s after it.
    /// </summary>
    private float float_Page1Time = 4f;
    private float float_Page2Time = 9.5f;
    private float float_Page3Time = 17f;
    private float float_Page4Time = 19.5f;
    private float float_Page5Time = 21f;
    private float float_Page5MagicHoleRotTime = 5f;

    /// <summary>
    /// A rotation of -1800 degrees on Y is five full turns.
    /// </summary>
    private Vector3 v3_MagicHoleRotate = new Vector3(0f, -1800f, 0f);
    private float float_MagicHoleRotateDuration = 10f;

    private float float_FlyToBookDuration = 6f;
    private float float_FlySpiritPage5Time = 3f;
    private float float_FlyHoleDuration = 9f;

    /// <summary>
    /// These are offsets inside a segment. Each must stay no larger than its segment time, or the
    /// later subtraction turns negative and that wait ends at once.
    /// </summary>
    private float float_Page2AlphaShowTime = 4f;
    private float float_Page3AlphaShowTime = 7.5f;
    private float float_Page4AlphaShowTime = 9f;
    private float float_Page4_1AlphaShowTime = 5.5f;
    private float float_Page5AlphaShowTime = 9f;
    private float float_Page6AlphaShowTime = 1.5f;
    private float float_PageAlphaDuration = 4f;

    public void Init()
    {
        flySpiritController.DoFlyToBookAnim(float_FlyToBookDuration);
    }

    public void DoBookAnim()
    {
        StartCoroutine("IDoBookAnim");
    }

    /// <summary>
    /// Traced from the call: the book opens at 0 s, page 1 at 4 s, page 2 at 13.5 s, page 3 at 30.5
    /// s, the shake comes at 45 s, page 4 at 50 s, page 5 at 71 s, and the hole and camera move at
    /// 76 s.
    /// </summary>
    private IEnumerator IDoBookAnim()
    {
        OpenBookAnim();
        yield return new WaitForSeconds(float_Page1Time);
        InitGameController.Instance.PlayOpenBookAudio();
        flySpiritController.DoFlyAroundWayPointsAnim(float_Page2Time);
        OpenPage1Anim();

        yield return new WaitForSeconds(float_Page2AlphaShowTime);
        Page2AlphaShow();

        yield return new WaitForSeconds(float_Page2Time - float_Page2AlphaShowTime);
        InitGameController.Instance.PlayOpenBookAudio();
        flySpiritController.DoFlyAroundWayPointsAnim(float_Page3Time);
        OpenPage2Anim();

        yield return new WaitForSeconds(float_Page3AlphaShowTime);
        Page3AlphaShow();

        yield return new WaitForSeconds(float_Page3Time - float_Page3AlphaShowTime);
        InitGameController.Instance.PlayOpenBookAudio();
        flySpiritController.DoFlyAroundWayPointsAnim(float_Page4Time);
        OpenPage3Anim();

        yield return new WaitForSeconds(float_Page4AlphaShowTime);
        Page4AlphaShow();

        yield return new WaitForSeconds(float_Page4_1AlphaShowTime);
        Page4_1AlphaShow();
        InitGameController.Instance.DoCameraShake();

        // The subtraction 19.5 - 9 - 5.5 leaves 5 s, so page 4 still starts 19.5 s after page 3.
        yield return new WaitForSeconds(float_Page4Time - float_Page4AlphaShowTime - float_Page4_1AlphaShowTime);
        InitGameController.Instance.PlayOpenBookAudio();
        flySpiritController.DoFlyAroundWayPointsAnim(float_Page5Time);
        OpenPage4Anim();

        yield return new WaitForSeconds(float_Page5AlphaShowTime);
        Page5AlphaShow();

        yield return new WaitForSeconds(float_Page5Time - float_Page5AlphaShowTime);
        InitGameController.Instance.PlayOpenBookAudio();
        // This route lasts only 3 s, while the segment runs 5 s before the hole step.
        flySpiritController.DoFlyLeftToRightBookAnim(float_FlySpiritPage5Time);
        OpenPage5Anim();


        yield return new WaitForSeconds(float_Page6AlphaShowTime);
        Page6AlphaShow();

        yield return new WaitForSeconds(float_Page5MagicHoleRotTime - float_Page6AlphaShowTime);
        flySpiritController.DoFlyHoleBookAnim(float_FlyHoleDuration);
        DoMagicHoleAnim();

        DoCameraMoveToMagicHoleAnim();
    }

    private void DoMagicHoleAnim()
    {
        // FastBeyond360 keeps the full -1800 degrees. Without it the end angle would be treated as
        // the shortest route to the same orientation.
        tr_MagicHole.DOLocalRotate(v3_MagicHoleRotate, float_MagicHoleRotateDuration, RotateMode.FastBeyond360).SetEase(Ease.InExpo);
        // The event is sent as the rotation starts, not when it ends.
        OnCompletedStartAnim();
    }

    private void OnCompletedStartAnim()
    {
        TalkingDataManager.ClickBtn("开场动画", "未跳过");
    }

    private void DoCameraMoveToMagicHoleAnim()
    {
        InitGameController.Instance.DoCameraMoveAnim(tr_MagicHole);
    }

    private void OpenBookAnim()
    {
        // Animation.Play stops other clips on the same layer, so each page clip replaces the
        // previous one.
        anim_Book.Play("Open");
    }

    private void OpenPage1Anim()
    {
        anim_Book.Play("Page1");
    }

    private void OpenPage2Anim()
    {
        anim_Book.Play("Page2");
    }

    private void OpenPage3Anim()
    {
        anim_Book.Play("Page3");

    }

    private void OpenPage4Anim()
    {
        anim_Book.Play("Page4");
    }

    private void OpenPage5Anim()
    {
        anim_Book.Play("Page5");
    }

    private void Page2AlphaShow()
    {
        PageAlphaShow(smr_Page2DissolveAlpha, float_PageAlphaDuration);
    }

    private void Page3AlphaShow()
    {
        PageAlphaShow(smr_Page3DissolveAlpha, float_PageAlphaDuration);
    }

    private void Page4AlphaShow()
    {
        PageAlphaShow(smr_Page4DissolveAlpha, float_PageAlphaDuration);
    }

    private void Page4_1AlphaShow()
    {
        // A zero duration makes this page appear at once, timed with the camera shake.
        PageAlphaShow(smr_Page4_1DissolveAlpha, 0f);
    }

    private void Page5AlphaShow()
    {
        PageAlphaShow(smr_Page5DissolveAlpha, float_PageAlphaDuration);
    }

    private void Page6AlphaShow()
    {
        PageAlphaShow(smr_Page6DissolveAlpha, float_PageAlphaDuration);
    }

    private void PageAlphaShow(SkinnedMeshRenderer skinRender, float duration)
    {
        // Renderer.material gives this renderer its own material copy, so the _Alpha ramp from its
        // current value to 1 affects only this page.
        skinRender.material.DOFloat(1f, "_Alpha", duration).SetEase(Ease.Linear);
    }

    private IEnumerator ILoadMagicBook()
    {
        string modelPath = "Init/MagicBookModel";

        float float_StartTime = Time.realtimeSinceStartup;

        ResourceRequest resourceRequest = Resources.LoadAsync(modelPath, typeof(GameObject));

        while (!resourceRequest.isDone)
        {
            yield return null;
        }

        GameObject go = Instantiate(resourceRequest.asset) as GameObject;
        go.transform.SetParent(transform);
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;

        anim_Book = go.GetComponent<MagicBookModelController>().GetMagicBookAnim();
    }

}
