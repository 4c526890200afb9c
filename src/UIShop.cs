/*
 * Shop screen that fills its operation manager on show. FocusBtn forwards to the manager's
 * FocusBtns, and Release stops coroutines on both objects.
 */
using System.Collections;
using UnityEngine;

public class UIShop : UIBase
{
    private static UIShop _Instance;

    public static UIShop Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UIShopOperationManager operationManager;

    private void OnEnable()
    {
        _Instance = this;
    }

    protected override IEnumerator IShow()
    {
        operationManager.SetData();
        yield break;
    }

    public void FocusBtn()
    {
        operationManager.FocusBtns();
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
