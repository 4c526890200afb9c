/*
 * Connecting screen that waits for the magic stone connection, then hands control to its operation
 * manager. Instance is set on enable.
 */
using System.Collections;
using UnityEngine;

public class UIConnecting : UIBase
{
    private static UIConnecting _Instance;

    public static UIConnecting Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UIConnectingOperationManager operationManager;

    private void OnEnable()
    {
        _Instance = this;
    }

    //等待魔法石回复的最长时间
    private float float_WaitConnectTime = 3f;

    /// <summary>
    /// 连接中的界面最多等待float_WaitConnectTime秒，石头回复后立即进入结果界面
    /// </summary>
    protected override IEnumerator IShow()
    {
        // Real time is not affected by Time.timeScale. SetData runs either way: for example at
        // about 1.2 s if the connection succeeds then, or once 3 s have passed without one.
        float float_StartTime = Time.realtimeSinceStartup;
        while (!ALNOZOWebSocket.Instance.IsConnectingSuccess() && Time.realtimeSinceStartup - float_StartTime < float_WaitConnectTime)
        {
            yield return null;
        }
        operationManager.SetData();
    }
}
