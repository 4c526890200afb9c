/*
 * Falling-gate guide overlay: after a delay it counts one more viewing, sets the game status to
 * GameEnd and stops the timer, focuses the start button, and calls CunZhangSpeakingRandomInGuide
 * with a teaching sound. Hiding it removes the speech and the guide panel.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 落石门落下时的引导（前几次）：覆盖在游戏界面上，游戏界面仍是当前界面；显示时石头的点击按下选中的按钮
/// </summary>
public class UIGameRandomInGuide : UIBase
{
    private static UIGameRandomInGuide _Instance;

    public static UIGameRandomInGuide Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private GameObject go_Guide;
    [SerializeField]
    private Button btn_StartRandomGame;
    [SerializeField]
    private UIManager uiManager;

    private void OnEnable()
    {
        _Instance = this;
    }

    public new void Show()
    {
        // The save and restore of curretnUI only applies when Show is called on this type, because
        // new hides the base method rather than overriding it.
        UIBase gameUI = curretnUI;
        base.Show();
        curretnUI = gameUI;
    }

    protected override IEnumerator IShow()
    {
        // 关卡开始1.6秒后才开启石头输入（UIGameOperationManager），相机入场（2秒）后引导再挡住石头的执行
        yield return new WaitForSeconds(2f);
        // The counter is saved as the loaded count plus one; for example, 2 becomes 3.
        SaveLoadFileTool.SaveUserWatchRandomInGuideTimeData(MD.userInfoData.ShowRandomInGuideTimes + 1);
        // IHide restores neither the game status nor the countdown.
        MD.gameStatus = AllEnum.GameStatus.GameEnd;
        UIGame.Instance.StopCountDown();
        btn_StartRandomGame.Select();
        uiManager.CunZhangSpeakingRandomInGuide();
        AudioManager.Instance.PlayTeachingSound(16);
    }

    protected override IEnumerator IHide()
    {
        uiManager.HideSpeakingRandomInGuide();
        go_Guide.SetActive(false);
        yield break;
    }
}
