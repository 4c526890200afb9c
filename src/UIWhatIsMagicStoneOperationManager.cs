/*
 * Runs the magic-stone info pager. Pages in tr_Pages sit 1920 units apart, and arrow clicks slide
 * the current page out and the next or previous one in over one second, wrapping at both ends.
 * Swipes only change the index and stop at the ends. Input is blocked during a slide until the
 * incoming tween completes. Each page change updates the counter, records a TalkingDataManager
 * click, and starts or stops the frame animations tied to pages 1 and 2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class UIWhatIsMagicStoneOperationManager : MonoBehaviour
{
    [SerializeField]
    private GameObject[] go_TV;
    [SerializeField]
    private GameObject[] go_Phone;

    [SerializeField]
    private Button btn_Select;
    [SerializeField]
    private Button btn_Return;
    [SerializeField]
    private Button btn_See;
    [SerializeField]
    private Transform[] tr_Pages;
    [SerializeField]
    private Text txt_Page;
    [SerializeField]
    private UIWhatIsMagicStonePageFrameAnim[] pageFrameAnims;
    [SerializeField]
    private Text txt_Info;
    [SerializeField]
    private RectTransform rectTransform_Pages;

    [SerializeField]
    private UIWhatIsMagicStoneParentControlPan parentControlPan;
    /// <summary>
    /// This is the zero-based current page, and the counter text shows it plus one.
    /// </summary>
    private int int_PageIndex = 0;

    /// <summary>
    /// Off-screen start positions, one 1920-unit width to the right and to the left.
    /// </summary>
    private Vector3 v3_NextPageStartPos = new Vector3(1920,0,0);
    private Vector3 v3_PrePageStartPos = new Vector3(-1920, 0, 0);
    private float float_MoveDuration = 1;

    /// <summary>
    /// Cleared while a slide runs so clicks can't start a second one, and set again by the incoming
    /// tween's completion callback.
    /// </summary>
    private bool bool_EnableInput = false;
    public bool Bool_EnableInput { get { return bool_EnableInput; } }
    public void SetData()
    {
        SetTxtInfo();
        EnableInput();
    }
    public void OnBtnReturnClick()
    {
        UIWhatIsMagicStone.Instance.GoTo(ALNOZOMsgEnum.UIType.UILogin);
    }
    /// <summary>
    /// Also recenters the pages' container and moves focus to the only visible button: Select on
    /// TV, Return on phone.
    /// </summary>
    public void CheckTVOrPhone()
    {
        if (DeviceTypeTool.IsTVOrTVBox())
        {
            SetTV();
        }
        else
        {
            SetPhone();
        }
    }
    private void SetPhone()
    {
        txt_Info.text = GlobalVariable.PhoneInfo;
        rectTransform_Pages.localPosition = Vector3.zero;
        btn_Select.gameObject.SetActive(false);
        btn_Return.gameObject.SetActive(true);
        for (int i = 0; i < go_Phone.Length; i++)
        {
            go_Phone[i].SetActive(true);
        }
        for (int i = 0; i < go_TV.Length; i++)
        {
            go_TV[i].SetActive(false);
        }    
        btn_Return.Select();
    }
    private void SetTV()
    {
        txt_Info.text = GlobalVariable.TVInfo;
        rectTransform_Pages.localPosition = Vector3.zero;
        btn_Select.gameObject.SetActive(true);
        btn_Return.gameObject.SetActive(false);
        for (int i = 0; i < go_Phone.Length; i++)
        {
            go_Phone[i].SetActive(false);
        }
        for (int i = 0; i < go_TV.Length; i++)
        {
            go_TV[i].SetActive(true);
        }
        btn_Select.Select();
    }

    public void Reset()
    {
        // Lays pages out for a fresh open. Page 0 sits at the origin, the last page one width to
        // the left so a Pre click slides it in, and each middle page i at i × 1920. With 4 pages,
        // the positions are 0, 1920, 3840 and −1920.
        int_PageIndex = 0;
        tr_Pages[0].localPosition = Vector3.zero;
        tr_Pages[tr_Pages.Length - 1].localPosition = v3_PrePageStartPos;
        for (int i = 1; i < tr_Pages.Length -1; i++)
        {
            tr_Pages[i].localPosition = v3_NextPageStartPos * i;
        }

        CheckTVOrPhone();
        parentControlPan.Hide();
    }
    public void ReleaseSources()
    {
        for (int i = 0; i < pageFrameAnims.Length; i++)
        {
            // Only animations on objects active in the hierarchy are stopped.
            if (pageFrameAnims[i].gameObject.activeInHierarchy)
            {
                pageFrameAnims[i].HideAnim();
            }
        }
    }
    public void LeftArrowClick()
    {
        if (bool_EnableInput)
        {
            DoPrePageAnim();
        }
    }
    public void RightArrowClick()
    {
        if (bool_EnableInput)
        {
            DoNextPageAnim();
        }
    }

    /// <summary>
    /// For a Pre click, the outgoing page slides right from center to 1920. It runs before the
    /// index changes, so it acts on the old page.
    /// </summary>
    private void DoPrePageAnim_Pre()
    {
        tr_Pages[int_PageIndex].gameObject.SetActive(true);
        tr_Pages[int_PageIndex].localPosition = Vector3.zero;
        tr_Pages[int_PageIndex].DOLocalMoveX(v3_NextPageStartPos.x, float_MoveDuration).SetEase(Ease.Linear);
    }
    private void DoPrePageAnim_Next()
    {
        tr_Pages[int_PageIndex].gameObject.SetActive(true);
        tr_Pages[int_PageIndex].localPosition = v3_PrePageStartPos;
        // Input stays off for float_MoveDuration (1 s) until this tween completes.
        tr_Pages[int_PageIndex].DOLocalMoveX(0, float_MoveDuration).SetEase(Ease.Linear).OnComplete(EnableInput);
    }
    /// <summary>
    /// The outgoing page's tween and frame animations are handled before the decrement and the
    /// incoming page's after it. Stepping back from page 0 wraps to the last page, so with 4 pages
    /// 0 goes to 3.
    /// </summary>
    public void DoPrePageAnim()
    {
        DisableInput();

        DoPrePageAnim_Pre();
        HideAnim(int_PageIndex);

        int_PageIndex--;
        if (int_PageIndex < 0)
        {
            int_PageIndex = tr_Pages.Length - 1;
        }

        DoPrePageAnim_Next();
        ShowAnim(int_PageIndex);
        SetTxtInfo();
    }
    /// <summary>
    /// Unlike the arrow path, nothing moves, and the index clamps at 0 instead of wrapping. A right
    /// swipe on page 0 keeps page 0 and only repeats its counter and click record.
    /// </summary>
    public void DragPrePage()
    {
        DisableInput();
        HideAnim(int_PageIndex);

        int_PageIndex--;
        if (int_PageIndex < 0)
        {
            int_PageIndex = 0;
        }
        ShowAnim(int_PageIndex);
        SetTxtInfo();
        // No slide follows a drag, so input comes back at once.
        EnableInput();
    }
    public int GetPageIndex()
    {
        return int_PageIndex;
    }
    private void DoNextPageAnim_Pre()
    {
        tr_Pages[int_PageIndex].gameObject.SetActive(true);
        tr_Pages[int_PageIndex].localPosition = Vector3.zero;
        // For a Next click, the outgoing page slides left to −1920.
        tr_Pages[int_PageIndex].DOLocalMoveX(v3_PrePageStartPos.x, float_MoveDuration).SetEase(Ease.Linear);
    }
    private void DoNextPageAnim_Next()
    {
        tr_Pages[int_PageIndex].gameObject.SetActive(true);
        tr_Pages[int_PageIndex].localPosition = v3_NextPageStartPos;
        tr_Pages[int_PageIndex].DOLocalMoveX(0, float_MoveDuration).SetEase(Ease.Linear).OnComplete(EnableInput);
    }
    /// <summary>
    /// Mirrors DoPrePageAnim, and stepping past the last page wraps to 0.
    /// </summary>
    public void DoNextPageAnim()
    {
        DisableInput();

        DoNextPageAnim_Pre();
        HideAnim(int_PageIndex);
        int_PageIndex++;

        if (int_PageIndex > tr_Pages.Length - 1)
        {
            int_PageIndex = 0;
        }

        DoNextPageAnim_Next();
        ShowAnim(int_PageIndex);
        SetTxtInfo();
    }
    public void DragNextPage()
    {
        DisableInput();
        HideAnim(int_PageIndex);
        int_PageIndex++;

        // Clamped at the last page, unlike the wrapping arrow path.
        if (int_PageIndex > tr_Pages.Length - 1)
        {
            int_PageIndex = tr_Pages.Length - 1;
        }
        ShowAnim(int_PageIndex);
        SetTxtInfo();
        EnableInput();
    }
    private void SetTxtInfo()
    {
        // Index 2 of 4 pages shows "3/4".
        txt_Page.text = (int_PageIndex + 1) + "/" + tr_Pages.Length;
        TalkingDataManager.ClickBtn("什么是魔法石", "第" + (int_PageIndex + 1) + "页");

    }
    private void DoAnimComplete()
    {
        EnableInput();
    }
    public void EnableInput()
    {
        bool_EnableInput = true;              
    }
    public void DisableInput()
    {
        bool_EnableInput = false;        
    }




    /// <summary>
    /// Only indices 1 and 2 have frame animations, mapped to pageFrameAnims[0] and [1], and other
    /// pages do nothing.
    /// </summary>
    private void ShowAnim(int pageIndex)
    {
        switch (pageIndex)
        {
            case 1:
                pageFrameAnims[0].ShowAnim();
                break;
            case 2:
                pageFrameAnims[1].ShowAnim();
                break;
            default:
                break;
        }
    }
    private void HideAnim(int pageIndex)
    {
        switch (pageIndex)
        {
            case 1:
                pageFrameAnims[0].HideAnim();
                break;
            case 2:
                pageFrameAnims[1].HideAnim();
                break;
            default:
                break;
        }
    }
    public void OnBtnSeeClick()
    {
        Application.OpenURL(ConstURL.STONEVILLAGE_BUY_URL);
    }
}
