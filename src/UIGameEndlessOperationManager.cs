/*
 * Manages the endless-mode difficulty screen. Reset turns input back on and refreshes the locked
 * state of every difficulty button, and SetData focuses the easy button. A locked button can open
 * the tip panel, and closing it returns focus to the easy button.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGameEndlessOperationManager : MonoBehaviour {

    [SerializeField]
    private Button btn_Easy;
    [SerializeField]
    private GameObject go_TipPan;
    [SerializeField]
    private Button btn_TipPanReturn;
    [SerializeField]
    private UIGameEndlessBtn[] endlessBtn;


    #region API

    public void Reset()
    {
        EventSystemController.Instance.ActiviteBtns();
 
        // Each button recomputes the star total itself, so the list of level configs is summed
        // once per button.
        for (int i = 0; i < endlessBtn.Length; i++)
        {
            endlessBtn[i].SetData();
        }
    }

    public void SetData()
    {
        btn_Easy.Select();
    }

    public void OnBtnBackClick()
    {
        EventSystemController.Instance.InActiviteBtns();
        AudioManager.Instance.PlayButtonClickSound();
        UIGameEndless.Instance.GoTo(ALNOZOMsgEnum.UIType.UIMain);
    }

    public void ShowTipPan()
    {
        go_TipPan.SetActive(true);
        btn_TipPanReturn.Select();
    }

    public void OnBtnTipPanBackClick()
    {
        go_TipPan.SetActive(false);
        // This matches SetData, so focus ends on the easy button whether the screen was just
        // opened or the tip was dismissed.
        btn_Easy.Select();
    }
    #endregion

}
