/*
 * Drives the lost-connection panel. SetData closes the socket, blocks UI input and starts two
 * realtime coroutines: one steps a 10-second countdown image, and the other retries the socket
 * every 3 seconds while it is unconnected. If the countdown runs out, ShowPans swaps in the closed
 * panel with a focused quit button. If ReconnectSuccess is called first, both coroutines stop and
 * focus returns to the screen named by UIBase.curretnUI. Other public helpers pause and resume the
 * end-story music and the CunZhang speech around the outage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using static ALNOZOMsgEnum;

public class UIWIFICheckOperationManager : MonoBehaviour {
    [SerializeField]
    private GameObject go_CountDown;
    [SerializeField]
    private GameObject go_ReconnectFail;
    [SerializeField]
    private GameObject go_WIFIClose;

    [SerializeField]
    private Button btn_Reconnect;
    [SerializeField]
    private Button btn_Quit;

    [SerializeField]
    private Image img_CountDown;
    [SerializeField]
    private Sprite[] sp_CountDownTimes;
    
    #region 私有字段
    /// <summary>
    /// Countdown length in seconds. ICountDown reads sp_CountDownTimes from this index down to 1,
    /// so that array needs at least 11 entries.
    /// </summary>
    private int int_CountDownTime = 10;
    #endregion
    #region 公有方法
    /// <summary>
    /// Stopping the coroutines by name works only because CountDown started them with the string
    /// overload, and it keeps ShowPans from running after the connection is back.
    /// </summary>
    public void ReconnectSuccess()
    {
        EventSystemController.Instance.EnableEventSystem();
        StopCoroutine("ICountDown");
        StopCoroutine("ICountDownReconnect");
        UIWIFICheck.Instance.ReconnectedHide();
        CheckReconncetUIGoTo();
    }
    #endregion
    private void CheckReconncetUIGoTo()
    {            
        // In game, the pause menu gets focus if it is showing. The login screen moves on to the
        // connecting-success screen instead of just refocusing, and unlisted types are only
        // logged.
        switch (UIBase.curretnUI.uiType)
        {
            case UIType.UIGame:
                if (UIGamePause.Instance.IsUIGamePauseShow())
                {
                    UIGamePause.Instance.Select();
                }
                else
                {
                    UIGame.Instance.Select();
                }
                break;
            case UIType.UIGameWin:
                UIGameWin.Instance.FocusBtn();
                break;
            case UIType.UIGameWin_FixVillage:
                UIGameWin_FixVillage.Instance.FocusBtn();
                break;
            case UIType.UILogin:
                UILogin.Instance.GoTo(UIType.UIConnectingSuccess);
                break;
            case UIType.UILevelSelect:
                UILevelSelect.Instance.FocusBtn();
                break;
            case UIType.UIShop:
                UIShop.Instance.FocusBtn();
                break;
            case UIType.UIMain:
                UIMain.Instance.FocusBtn();
                break;
            case UIType.UIHelp:
                UIHelp.Instance.FocusBtn();
                break;
            case UIType.UIParentsSetting:
                UIParentsSetting.Instance.FocusBtn();
                break;
            case UIType.UIPassGame:
                UIPassGame.Instance.Select();
                break;
            default:
                Debug.Log("无UIType类型" + UIBase.curretnUI.uiType);
                break;
        }
    }
    #region 私有方法
    /// <summary>
    /// Clears the selected object and disables the event system so no button reacts during the
    /// countdown. HidePans runs before CountDown so a repeated call restarts from the countdown
    /// layout.
    /// </summary>
    public void SetData()
    {
        ALNOZOWebSocket.Instance.DisConnectAsync();
        EventSystem.current.SetSelectedGameObject(null);
        EventSystemController.Instance.DisableEventSystem(); 
        HidePans();
        CountDown();
    }
    private void CountDown()
    {
        // Each coroutine is stopped before it is started, so a second SetData restarts the timers
        // instead of running two copies.
        StopCoroutine("ICountDown");
        StartCoroutine("ICountDown");

        StopCoroutine("ICountDownReconnect");
        StartCoroutine("ICountDownReconnect");
    }

    private IEnumerator ICountDownReconnect()
    {
        // Starting at 9 and stepping by 3, the loop runs for i = 9, 6 and 3, checking at 3, 6 and
        // 9 seconds, before the 10-second countdown ends.
        for (int i = int_CountDownTime - 1; i >0; i-=3)
        {
            // Realtime waits keep counting even when Time.timeScale is 0, such as while the game
            // is paused.
            yield return new WaitForSecondsRealtime(3);

            if (!ALNOZOWebSocket.Instance.IsConnectingSuccess())
            {
                ALNOZOWebSocket.Instance.Reconnect();
            }
        }
    }

    private IEnumerator ICountDown()
    {
        for (int i = int_CountDownTime; i >0; i--)
        {
            // Shows sprites 10 down to 1, and index 0 is never displayed.
            img_CountDown.sprite = sp_CountDownTimes[i];        
            yield return new WaitForSecondsRealtime(1);
        }
        // Reached only if the coroutine wasn't stopped by ReconnectSuccess or a new SetData.
        ShowPans();
    }

    private void ShowPans()
    {
        // Ends the retries, gives input back so the quit button can be used, and marks the UI as
        // UIExitGame. If ReconnectSuccess runs later, CheckReconncetUIGoTo only logs.
        StopCoroutine("ICountDownReconnect");
        EventSystemController.Instance.EnableEventSystem();
        go_CountDown.SetActive(false);
      
        go_WIFIClose.SetActive(true);
        btn_Quit.Select();
        UIBase.curretnUI.uiType = UIType.UIExitGame;
    }

    private void HidePans()
    {
        go_CountDown.SetActive(true);
        go_ReconnectFail.SetActive(false);
        go_WIFIClose.SetActive(false);
    }

    //Reconnect
    public void OnBtnReconnectClick()
    {
        // A manual retry that leaves the countdown and panels as they are.
        ALNOZOWebSocket.Instance.Reconnect();
    }
        
    //Quit
    public void OnBtnQuitClick()
    {
        // Hides the check UI first. Scenes other than the four listed get no quit.
        UIWIFICheck.Instance.Hide();       
        CheckCurrentScene();
    }
    #endregion

    private void CheckCurrentScene()
    {
        switch (GameSceneController.sceneName)
        {
            case "MainUI":
                MainUIQuit();
                break;
            case "MainGame":
                GameUIQuit();
                break;
            case "MainGame_Endless":
                GameUIQuit();
                break;
            case "MainGame_Random":
                GameUIQuit();
                break;
            default:
                break;
        }
    }
    private void MainUIQuit()
    {
        Application.Quit();
    }
    private void GameUIQuit()
    {
        // Only game scenes record this click through TalkingDataManager before exiting, while the
        // main UI scene quits without it.
        TalkingDataManager.ClickBtn("强制退出游戏", "断网");
        Application.Quit();
    }

    private void CheckCurrentUI()
    {
        switch (UIBase.curretnUI.uiType)
        {
            case UIType.UILogin:
                UILogin.Instance.Select();
                break;
            case UIType.UILevelSelect:
                UILevelSelect.Instance.GoTo(UIType.UILogin);
                break;
            case UIType.UIConnectingSuccess:
                UIConnectingSuccess.Instance.GoTo(UIType.UILogin);
                break;
            case UIType.UIConnectingFail:
                UIConnectingFail.Instance.GoTo(UIType.UILogin);
                break;
            case UIType.UIConnecting:
                UIConnecting.Instance.GoTo(UIType.UILogin);
                break;
            case UIType.UIShop:
                UIShop.Instance.GoTo(UIType.UILogin);
                break;
            case UIType.UIMain:
                UIMain.Instance.GoTo(UIType.UILogin);
                break;
            case UIType.UIHelp:
                UIHelp.Instance.GoTo(UIType.UILogin);
                break;
            case UIType.UIParentsSetting:
                UIParentsSetting.Instance.GoTo(UIType.UILogin);
                break;
            case UIType.UIWhatIsMagicStone:
                UIWhatIsMagicStone.Instance.GoTo(UIType.UILogin);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 1通关界面暂停背景音乐
    /// </summary>
    public void PassGamePause()
    {
        // Pauses only when the end-story sound is playing and the pass-game screen is current,
        // leaving audio on other screens alone.
        if (AudioManager.Instance.IsPlayingEndStorySound() && UIBase.curretnUI.uiType == UIType.UIPassGame)
        {
            AudioManager.Instance.PauseEndStorySound();
        }    
    }
    /// <summary>
    /// 2通关界面恢复背景音乐
    /// </summary>
    public void PassGamePlay()
    {
        // Plays whenever the pass-game screen is current, whether or not PassGamePause paused it.
        if (UIBase.curretnUI.uiType == UIType.UIPassGame)
        {
            AudioManager.Instance.PlayEndStorySound();
        }
    }
    /// <summary>
    /// 3暂停村长说话
    /// </summary>
    public void CunZhangShutUp()
    {
        // Hides the speaking UI only while a voice plays: the fix-village variant once the game
        // status is GameEnd, the teaching variant otherwise. WifiDisconnected is called either
        // way.
        if (AudioManager.Instance.IsVoiceSoundIsPlaying())
        {
            if (MD.gameStatus == AllEnum.GameStatus.GameEnd)
            {
                GameController.Instance.HideSpeakingFixVillage();
            }
            else
            {
                GameController.Instance.HideSpeakingTeaching();
            }
        }
        AudioManager.Instance.WifiDisconnected();
    }
    /// <summary>
    /// 4恢复村长说话
    /// </summary>
    public void CunZhangSpeaking()
    {
        if (AudioManager.Instance.IsCunZhangSpeaking())
        {
            // Resumes only in MainGame, compared by the enum's name, with the pause menu hidden.
            // Otherwise even the WifiReConnected audio call is skipped.
            if (GameSceneController.sceneName == AllEnum.GameScene.MainGame.ToString() && UIGamePause.Instance.IsUIGamePauseHide())
            {
                Debug.Log(UIBase.curretnUI.uiType);
                AudioManager.Instance.WifiReConnected();
                if (MD.gameStatus == AllEnum.GameStatus.GameEnd)
                {
                    GameController.Instance.CunZhangSpeakingFixVillage();
                }
                else
                {
                    GameController.Instance.RecoverCunZhangSpeakingTeaching();
                }

            }

        }


    }
}
