/*
 * Connection-failed screen: showing it only fills its operation manager. Release halts coroutines
 * on this screen and on that manager, but not coroutines on other objects.
 */
using System.Collections;
using UnityEngine;

public class UIConnectingFail : UIBase
{
    private static UIConnectingFail _Instance;

    public static UIConnectingFail Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UIConnectingFailOperationManager operationManager;

    private void OnEnable()
    {
        _Instance = this;
    }

    protected override IEnumerator IShow()
    {
        operationManager.SetData();
        yield break;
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
