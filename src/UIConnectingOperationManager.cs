/*
 * Checks the WebSocket's connection state once when SetData is called, and routes to the success
 * or failure screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIConnectingOperationManager : MonoBehaviour
{
    public void SetData()
    {
        ConnectingResult(ALNOZOWebSocket.Instance.IsConnectingSuccess());
    }

    private void ConnectingResult(bool isConnectingSucess)
    {
        if (isConnectingSucess)
        {
            GoToConnectingSuccess();
        }
        else
        {
            GoToConnectingFail();
        }
    }

    private void GoToConnectingSuccess()
    {
        UIConnecting.Instance.GoTo(ALNOZOMsgEnum.UIType.UIConnectingSuccess);
    }

    private void GoToConnectingFail()
    {
        // On failure, both heartbeat timers stop before the socket disconnects and the screen
        // changes.
        StoneNetMessageController.Instance.Stone_StopHeartBeat();
        StoneNetMessageController.Instance.Stone_StopHeartBeatTimeOut();
        ALNOZOWebSocket.Instance.DisConnectAsync();
        UIConnecting.Instance.GoTo(ALNOZOMsgEnum.UIType.UIConnectingFail);
    }
}
