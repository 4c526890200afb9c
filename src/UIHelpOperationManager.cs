/*
 * Pages through help panels with previous and next buttons, using int_CurrentPageIndex as its page
 * state. SetData and Init both show the first page. Next and Pre hide the current page, move the
 * index, clamp it and update the buttons, then show the new page. Reset hides the current page,
 * and Select and FocusBtn move focus back onto a navigation button.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIHelpOperationManager : MonoBehaviour {

    [SerializeField]
    private UIHelpPagePan[] pagesPan;

    [SerializeField]
    private Button btn_Pre;
    [SerializeField]
    private Button btn_Next;

    private int int_CurrentPageIndex;

    #region API

    public void Select()
    {
        EventSystemController.Instance.ActiviteBtns();
        btn_Next.Select();
    }

    public void Reset()
    {
        // Only the current page is hidden, relying on navigation having hidden each page it left.
        pagesPan[int_CurrentPageIndex].Hide();
    }

    /// <summary>
    /// Unlike SetData, Init sets the buttons directly and moves no focus.
    /// </summary>
    public void Init()
    {
        int_CurrentPageIndex = 0;
        pagesPan[int_CurrentPageIndex].Show();
        btn_Pre.interactable = false;
        btn_Next.interactable = true;
    }

    public void SetData()
    {
        int_CurrentPageIndex = 0;
        pagesPan[int_CurrentPageIndex].Show();
        CheckButtonEnable();
    }

    public void OnBtnReturnClick()
    {
        AudioManager.Instance.PlayButtonClickSound();
        UIHelp.Instance.GoTo(ALNOZOMsgEnum.UIType.UIMain);
    }

    public void OnBtnNextClick()
    {
        AudioManager.Instance.PlayButtonClickSound();

        pagesPan[int_CurrentPageIndex].Hide();
        // The index moves before CheckButtonEnable, so it is clamped before the new page is shown;
        // e.g. with 3 pages, going from 1 to 2 disables Next and selects Pre.
        int_CurrentPageIndex++;
        CheckButtonEnable();
        pagesPan[int_CurrentPageIndex].Show();
    }

    public void OnBtnPreClick()
    {
        AudioManager.Instance.PlayButtonClickSound();

        pagesPan[int_CurrentPageIndex].Hide();
        int_CurrentPageIndex--;
        CheckButtonEnable();
        pagesPan[int_CurrentPageIndex].Show();
    }

    #endregion

   
    #region logic

    private void CheckButtonEnable()
    {
        // Clamps the index into 0..Length-1 and enables only the buttons that can move. The first
        // branch wins, so a single page leaves Pre disabled and Next enabled.
        if (int_CurrentPageIndex <= 0)
        {
            int_CurrentPageIndex = 0;
            btn_Pre.interactable = false;
            btn_Next.interactable = true;
            btn_Next.Select();
        }
        else if (int_CurrentPageIndex >= pagesPan.Length - 1)
        {
            int_CurrentPageIndex = pagesPan.Length - 1;
            btn_Pre.interactable = true;
            btn_Next.interactable = false;
            btn_Pre.Select();
        }
        else
        {
            btn_Pre.interactable = true;
            btn_Next.interactable = true;
        }
    }

    public void FocusBtn()
    {
        // Middle pages also focus Pre, since only index 0 lacks a previous page.
        if (int_CurrentPageIndex <= 0)
        {
            btn_Next.Select();
        }
        else
        {
            btn_Pre.Select();
        }
    }

    #endregion
}
