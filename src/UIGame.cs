/*
 * Main gameplay screen acting as a thin facade: other code drives the level through Instance, and
 * most calls forward to the operation manager, while the encourage panel is handled directly.
 * Showing the screen reactivates buttons and reselects; ResetUI starts a level and Select resumes
 * after an overlay.
 */
using System.Collections;
using UnityEngine;

public class UIGame : UIBase
{
    private static UIGame _Instance;

    public static UIGame Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UIGameOperationManager operationManager;

    //鼓励面板
    [SerializeField]
    private UIEncouragePan encouragePan;

    private void OnEnable()
    {
        _Instance = this;
    }

    protected override IEnumerator IShow()
    {
        EventSystemController.Instance.ActiviteBtns();
        operationManager.Select();
        yield break;
    }

    /// <summary>
    /// 关卡开始（或重玩、下一关）：重置面板，开始计时
    /// </summary>
    public void ResetUI()
    {
        // Reset runs before Init and SetData so that leftovers from a previous level or a replay
        // are cleared first.
        operationManager.Reset();
        operationManager.Init();
        operationManager.SetData();
    }

    /// <summary>
    /// 重新选中游戏界面（教学、引导、暂停结束后），计时继续
    /// </summary>
    public void Select()
    {
        operationManager.Select();
        // Unlike IShow, this path also calls ContinueCountDown.
        operationManager.ContinueCountDown();
    }

    public void ContinueCountDown()
    {
        operationManager.ContinueCountDown();
    }

    public void StopCountDown()
    {
        operationManager.StopCountDown();
    }

    public void Lock()
    {
        operationManager.Lock();
    }

    public void ResetUnLock()
    {
        // Despite its name, this method only unlocks and resets nothing.
        operationManager.UnLock();
    }

    public void UpdateUI()
    {
        operationManager.UpdateUI();
    }

    public void UpdateEggCount(int count)
    {
        operationManager.UpdateEggCount(count);
    }

    public void SetArrowToGreen(int index)
    {
        operationManager.SetArrowToGreen(index);
    }

    public void SetArrowToRed(int index)
    {
        operationManager.SetArrowToRed(index);
    }

    public void SetArrowToNormal(int index, int operation)
    {
        operationManager.SetArrowToNormal(index, operation);
    }

    public void ShowEncourage()
    {
        // The panel is activated before Show and stays active after StopShowEncourage, which only
        // calls HideEncourange.
        encouragePan.gameObject.SetActive(true);
        encouragePan.Show();
    }

    public void StopShowEncourage()
    {
        encouragePan.HideEncourange();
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
