/*
 * Level win screen: each show runs Init and then SetData on the operation manager, with no Reset
 * before them. FocusBtn re-focuses the manager's button, and Release halts coroutines on both
 * objects.
 */
using System.Collections;
using UnityEngine;

public class UIGameWin : UIBase
{
    private static UIGameWin _Instance;

    public static UIGameWin Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UIGameWinOperationManager operationManager;

    private void OnEnable()
    {
        _Instance = this;
    }

    protected override IEnumerator IShow()
    {
        operationManager.Init();
        operationManager.SetData();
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
