/*
 * Random-mode teaching overlay: after a delay it counts one more viewing, marks the game as ended,
 * stops the timer, focuses the start button, and calls CunZhangSpeakingRandomTeaching with a
 * teaching sound. Hiding it undoes only the speech and the panel.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 随机模式的教学（前几次进入随机模式时）：覆盖在游戏界面上，游戏界面仍是当前界面；显示时石头的点击按下选中的按钮
/// </summary>
public class UIGameRandomTeaching : UIBase
{
    private static UIGameRandomTeaching _Instance;

    public static UIGameRandomTeaching Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private GameObject go_Teaching;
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
        // curretnUI is kept only when Show is called on this type, because new hides the base
        // method rather than overriding it.
        UIBase gameUI = curretnUI;
        base.Show();
        curretnUI = gameUI;
    }

    protected override IEnumerator IShow()
    {
        // 关卡开始1.6秒后才开启石头输入（UIGameOperationManager），相机入场（2秒）后引导再挡住石头的执行
        yield return new WaitForSeconds(2f);
        // The count is saved as the loaded count plus one, so 0 becomes 1 on the first viewing.
        SaveLoadFileTool.SaveUserWatchRandomTeachingTimeData(MD.userInfoData.ShowRandomTeachingTimes + 1);
        MD.gameStatus = AllEnum.GameStatus.GameEnd;
        UIGame.Instance.StopCountDown();
        btn_StartRandomGame.Select();
        uiManager.CunZhangSpeakingRandomTeaching();
        AudioManager.Instance.PlayTeachingSound(17);
    }

    protected override IEnumerator IHide()
    {
        uiManager.HideSpeakingRandomTeaching();
        go_Teaching.SetActive(false);
        yield break;
    }
}
