/*
 * Handles the connection-failure screen's buttons: SetData turns input back on and focuses the
 * return button, while each click handler first turns input off and plays the click sound before
 * navigating away.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// UI连接失败界面的functional manager
/// </summary>
public class UIConnectingFailOperationManager : MonoBehaviour {

    [SerializeField]
    private Button btn_Return;

    #region API

    public void SetData()
    {
        EventSystemController.Instance.ActiviteBtns();
        btn_Return.Select();
    }


    public void OnBtnReturnClick()
    {
        EventSystemController.Instance.InActiviteBtns();
        AudioManager.Instance.PlayButtonClickSound();
        UIConnectingFail.Instance.GoTo(ALNOZOMsgEnum.UIType.UILogin);
    }


    public void OnBtnReconnectClick()
    {
        EventSystemController.Instance.InActiviteBtns();
        AudioManager.Instance.PlayButtonClickSound();
        // The reconnect request goes out before switching to the connecting screen; the return
        // path goes to login without touching the socket.
        ALNOZOWebSocket.Instance.Reconnect();  
        UIConnectingFail.Instance.GoTo(ALNOZOMsgEnum.UIType.UIConnecting);
    }

    #endregion

}
