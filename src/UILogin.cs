/*
 * Login screen shown at scene start when the magic stone is not connected. UIMain's Start makes
 * the opposite check.
 */
using System.Collections;
using UnityEngine;

public class UILogin : UIBase
{
    private static UILogin _Instance;

    public static UILogin Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UILoginOperationManager operationManager;

    private void OnEnable()
    {
        _Instance = this;
    }

    /// <summary>
    /// 未连接魔法石时，进入主界面场景先展示登录界面
    /// </summary>
    private void Start()
    {
        // Unity runs Start after the first OnEnable, so Instance is already set when Show is
        // called here.
        if (!ALNOZOWebSocket.Instance.IsConnectingSuccess())
        {
            Show();
        }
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

    public void Select()
    {
        // Reselecting reruns SetData rather than making a separate select call.
        operationManager.SetData();
    }
}
