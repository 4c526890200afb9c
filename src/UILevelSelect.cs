/*
 * Level-select screen that starts its music, then resets and refills its operation manager on each
 * show.
 */
using System.Collections;
using UnityEngine;

public class UILevelSelect : UIBase
{
    private static UILevelSelect _Instance;

    public static UILevelSelect Instance
    {
        get
        {
            return _Instance;
        }
    }

    /// <summary>
    /// The field is public as well as serialized, so other classes can reach the manager directly
    /// through Instance.
    /// </summary>
    [SerializeField]
    public UILevelSelectOperationManager operationManager;

    private void OnEnable()
    {
        _Instance = this;
    }

    protected override IEnumerator IShow()
    {
        AudioManager.Instance.PlayUILevelSelectMusic();
        operationManager.Reset();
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
