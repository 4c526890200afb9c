/*
 * Parents' settings screen: showing it fills its operation manager without a reset. FocusBtn
 * re-focuses its button, and Release halts coroutines on this screen and its manager.
 */
using System.Collections;
using UnityEngine;

public class UIParentsSetting : UIBase
{
    private static UIParentsSetting _Instance;

    public static UIParentsSetting Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UIParentsSettingOperationManager operationManager;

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
