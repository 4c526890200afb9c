/*
 * Handles the forced-exit screen: SetDate stops the heartbeat and its timeout, disconnects the
 * socket, focuses the exit button and marks the game as ended, and clicking exit quits.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIExitGameOperationManager : MonoBehaviour
{
    [SerializeField]
    Button Btn_Exit;

    #region logic

    public void OnBtnExitGameClick()
    {
        Application.Quit();
        TalkingDataManager.ClickBtn("强制退出游戏", "倒计时");
    }

    public void SetDate()
    {
        StoneNetMessageController.Instance.Stone_StopHeartBeat();
        StoneNetMessageController.Instance.Stone_StopHeartBeatTimeOut();
        ALNOZOWebSocket.Instance.DisConnectAsync();
        Btn_Exit.Select();
        MD.gameStatus= AllEnum.GameStatus.GameEnd;
    }

   
    #endregion
}
