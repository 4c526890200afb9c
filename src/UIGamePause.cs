/*
 * Pause overlay that leaves the game screen as the current UI. Whether it is visible is the pause
 * menu object's active flag, which IHide clears.
 */
using System.Collections;
using UnityEngine;

public class UIGamePause : UIBase
{
    private static UIGamePause _Instance;

    public static UIGamePause Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UIGamePauseOperationManager operationManager;

    //暂停菜单（显示暂停时当前界面仍是游戏界面）
    [SerializeField]
    private GameObject go_PauseMenu;

    private void OnEnable()
    {
        _Instance = this;
    }

    /// <summary>
    /// 暂停覆盖在游戏界面上，当前界面仍是游戏界面
    /// </summary>
    public new void Show()
    {
        // Show is declared new rather than override, so a call through a UIBase reference runs the
        // base Show, and the current UI does change in that case.
        UIBase gameUI = curretnUI;
        base.Show();
        curretnUI = gameUI;
    }

    protected override IEnumerator IShow()
    {
        AudioManager.Instance.GamePauseSound();
        operationManager.SetData();
        yield break;
    }

    protected override IEnumerator IHide()
    {
        go_PauseMenu.SetActive(false);
        yield break;
    }

    public bool IsUIGamePauseShow()
    {
        // Both state queries read the same flag, so they always return opposite values. This class
        // only ever turns the menu off.
        return go_PauseMenu.activeSelf;
    }

    public bool IsUIGamePauseHide()
    {
        return !go_PauseMenu.activeSelf;
    }

    public void Select()
    {
        operationManager.Select();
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
