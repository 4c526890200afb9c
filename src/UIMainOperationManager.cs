/*
 * Handles the main menu's buttons. SetData turns button input on through EventSystemController and
 * selects the start button. Each click handler turns input off, plays the click sound and asks
 * UIMain to move to another screen. FocusBtn puts the selection back on the start button without
 * changing input state.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMainOperationManager : MonoBehaviour
{
    #region 功能按钮变量声明
    [SerializeField]
    private Button btn_Start;
    #endregion

    //设置数据
    public void SetData()
    {
        // Input has to be turned back on here because every click handler below turns it off
        // before leaving the screen.
        EventSystemController.Instance.ActiviteBtns();
        btn_Start.Select();
    }

    //开始
    public void OnBtnStartClick()
    {
        EventSystemController.Instance.InActiviteBtns();

        AudioManager.Instance.PlayButtonClickSound();

        // GameTime is started before the move to level select, and no other handler in this class
        // starts it.
        GameTime.Instance.StartTime();
        UIMain.Instance.GoTo(ALNOZOMsgEnum.UIType.UILevelSelect);
    }

    //帮助
    public void OnBtnHelpClick()
    {
        // Only the help and shop handlers report the click to TalkingDataManager, and they do it
        // before input is turned off.
        TalkingDataManager.ClickBtn("帮助", "帮助");

        EventSystemController.Instance.InActiviteBtns();
        AudioManager.Instance.PlayButtonClickSound();
        UIMain.Instance.GoTo(ALNOZOMsgEnum.UIType.UIHelp);
    }

    //商店
    public void OnBtnShopClick()
    {
        TalkingDataManager.ClickBtn("商店", "商店");

        EventSystemController.Instance.InActiviteBtns();
        AudioManager.Instance.PlayButtonClickSound();
        UIMain.Instance.GoTo(ALNOZOMsgEnum.UIType.UIShop);
    }
    
    //家长设置
    public void OnBtnParentsSetting()
    {
        EventSystemController.Instance.InActiviteBtns();

        AudioManager.Instance.PlayButtonClickSound();
        UIMain.Instance.GoTo(ALNOZOMsgEnum.UIType.UIParentsSetting);
    }

    public void OnBtnEndlessClick()
    {
        EventSystemController.Instance.InActiviteBtns();

        AudioManager.Instance.PlayButtonClickSound();
        UIMain.Instance.GoTo(ALNOZOMsgEnum.UIType.UIGameEndless);
    }

    //成就
    public void OnBtnAchievementClick()
    {
        EventSystemController.Instance.InActiviteBtns();

        AudioManager.Instance.PlayButtonClickSound();

        UIMain.Instance.GoTo(ALNOZOMsgEnum.UIType.UIAchievement);
    }

    //重新设置选中
    public void FocusBtn()
    {
        btn_Start.Select();
    }
}
