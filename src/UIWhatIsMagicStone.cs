/*
 * Magic stone introduction pages: showing the screen reactivates buttons and resets and refills
 * the pager, and key presses in Update turn pages or return. The background is hidden on hide and
 * only shown again by ShowBg.
 */
using System.Collections;
using UnityEngine;

public class UIWhatIsMagicStone : UIBase
{
    private static UIWhatIsMagicStone _Instance;

    public static UIWhatIsMagicStone Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UIWhatIsMagicStoneOperationManager operationManager;

    private void OnEnable()
    {
        _Instance = this;
    }

    //介绍页的背景
    [SerializeField]
    private GameObject go_Bg;

    /// <summary>
    /// 电视遥控器：界面展示且可输入时，左右键翻页，返回键返回
    /// </summary>
    private void Update()
    {
        // curretnUI must be this screen, so keys do nothing while another screen is current. Input
        // also waits until the manager's Bool_EnableInput is set.
        if (curretnUI != this || !IsEnableInput())
        {
            return;
        }
        // GetKeyUp fires when a key is released. Because of the else-if chain, at most one action
        // runs per frame, in the order left, then right, then Escape.
        if (Input.GetKeyUp(KeyCode.LeftArrow))
        {
            operationManager.LeftArrowClick();
        }
        else if (Input.GetKeyUp(KeyCode.RightArrow))
        {
            operationManager.RightArrowClick();
        }
        else if (Input.GetKeyUp(KeyCode.Escape))
        {
            operationManager.OnBtnReturnClick();
        }
    }

    protected override IEnumerator IShow()
    {
        EventSystemController.Instance.ActiviteBtns();
        operationManager.Reset();
        operationManager.SetData();
        yield break;
    }

    protected override IEnumerator IHide()
    {
        go_Bg.SetActive(false);
        yield break;
    }

    public void ShowBg()
    {
        go_Bg.SetActive(true);
    }

    public void DragNextPage()
    {
        operationManager.DragNextPage();
    }

    public void DragPrePage()
    {
        operationManager.DragPrePage();
    }

    public void EnableInput()
    {
        operationManager.EnableInput();
    }

    public bool IsEnableInput()
    {
        return operationManager.Bool_EnableInput;
    }

    /// <summary>
    /// 离开场景前停止界面上的协程并释放帧动画
    /// </summary>
    public void Release()
    {
        StopAllCoroutines();
        // ReleaseSources takes the place of the manager's StopAllCoroutines call that the other
        // screens use.
        operationManager.ReleaseSources();
    }
}
