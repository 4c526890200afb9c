/*
 * Runs the shop screen. SetData enables input and selects the return button, which FocusBtns
 * reselects. Returning turns input off, plays the click sound and goes to the main screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIShopOperationManager : MonoBehaviour
{
    #region 功能按钮变量声明
    [SerializeField]
    private Button btn_Return;
    #endregion

    //设置数据
    public void SetData()
    {
        EventSystemController.Instance.ActiviteBtns();
        btn_Return.Select();
    }

    #region 功能函数
    //返回
    public void OnBtnReturnClick()
    {
        EventSystemController.Instance.InActiviteBtns();
        AudioManager.Instance.PlayButtonClickSound();
        UIShop.Instance.GoTo(ALNOZOMsgEnum.UIType.UIMain);
    }
    #endregion

    //重新设置选中
    public void FocusBtns()
    {
        btn_Return.Select();
    }

    public void OnBtnBuyClick()
    {
        // Buying opens an external page and leaves input and the current screen as they are.
        Application.OpenURL(ConstURL.STONEVILLAGE_BUY_URL);
    }
}
