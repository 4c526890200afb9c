/*
 * Help screen: each show runs Reset, Init and Select on its operation manager in that order.
 * FocusBtn re-focuses the button, and Release stops coroutines on both objects.
 */
using System.Collections;
using UnityEngine;

public class UIHelp : UIBase
{
    private static UIHelp _Instance;

    public static UIHelp Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UIHelpOperationManager operationManager;

    private void OnEnable()
    {
        _Instance = this;
    }

    protected override IEnumerator IShow()
    {
        operationManager.Reset();
        operationManager.Init();
        operationManager.Select();
        yield break;
    }

    public void FocusBtn()
    {
        operationManager.FocusBtn();
    }

    /// <summary>
    /// 离开场景前停止界面上的协程
    /// </summary>
    public void Release()
    {
        StopAllCoroutines();
        operationManager.StopAllCoroutines();
    }
}
