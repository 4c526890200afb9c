/*
 * Connection-success screen that plays the Wi-Fi success sound before filling its operation
 * manager. Instance follows the copy enabled last.
 */
using System.Collections;
using UnityEngine;

public class UIConnectingSuccess : UIBase
{
    private static UIConnectingSuccess _Instance;

    public static UIConnectingSuccess Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UIConnectingSuccessOperationManager operationManager;

    private void OnEnable()
    {
        _Instance = this;
    }

    protected override IEnumerator IShow()
    {
        AudioManager.Instance.PlayWIFIConnectSuccessSound();
        operationManager.SetData();
        yield break;
    }

    /// <summary>
    /// 离开场景前停止界面上的协程
    /// </summary>
    public void Release()
    {
        // Release covers only coroutines on this screen and its manager, and does not stop the
        // sound already started.
        StopAllCoroutines();
        operationManager.StopAllCoroutines();
    }
}
