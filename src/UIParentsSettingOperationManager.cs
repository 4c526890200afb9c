/*
 * Drives the parents-setting screen. SetData enables button input and selects the btn_NoLimit
 * toggle, and FocusBtn reselects it. The return handler plays the click sound, turns input off and
 * goes back to the main screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIParentsSettingOperationManager : MonoBehaviour
{
    #region 功能按钮变量声明
    [SerializeField]
    private Toggle btn_NoLimit;
    #endregion

    public void OnBtnReturnClick()
    {
        AudioManager.Instance.PlayButtonClickSound();

        EventSystemController.Instance.InActiviteBtns();
        UIParentsSetting.Instance.GoTo(ALNOZOMsgEnum.UIType.UIMain);
    }

    //设置数据
    public void SetData()
    {
        EventSystemController.Instance.ActiviteBtns();
        btn_NoLimit.Select();
    }

    //重新设置选中
    public void FocusBtn()
    {
        btn_NoLimit.Select();
    }
}
