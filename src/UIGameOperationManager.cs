/*
 * Coordinates the in-game HUD panels: arrows, level number, timer, stars, season, egg count,
 * endless-mode level panels, teaching and the pause button. Init runs at level start, while
 * SetData starts the timer and focuses the pause button. Reset returns the panels to their
 * starting state, with a branch that depends on the game mode. Arrow colour and lock calls are
 * forwarded to arrowsPan. A separate count-up timer, used for creative mode, writes
 * MD.gameCurrentLevelTimeCount just as the timer panel does.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIGameOperationManager : MonoBehaviour
{
    [SerializeField]
    UIGameArrowsPan arrowsPan;//箭头面板
    [SerializeField]
    LevelCountPan levelCountPan;//关卡数面板
    [SerializeField]
    UIGameTimeCountPan timeCountPan;//游戏计时面板
    [SerializeField]
    UITeachingPan uiTeaching;//teaching面板
    [SerializeField]
    UIManager uiManager;
    [SerializeField]
    SeasonPan seasonPan;//季节面板
    [SerializeField]
    UIGameStarsPan starsPan;
    [SerializeField]
    Button btn_Pause;
    [SerializeField]
    ParticleSystem[] particles_WinFireFlower;//胜利火花
    [SerializeField]
    UIGameEggCountPan eggCountPan;
    
	[SerializeField]GameModelLevelPan gameModelLevelPan;
	[SerializeField]GameModelLevelCountPan gameModelLevelCountPan;
	
    /// <summary>
    /// Seconds elapsed in the creative-mode timer, restarted at 0 by StartTimeCountDown.
    /// </summary>
    int time;



    public void Init()
    {
        UnLock();
        starsPan.Reset();
        // levelIndex is zero-based, so index 0 is shown as level 1.
        levelCountPan.SetData(MD.currentLevelData.levelIndex + 1);
        seasonPan.SetData(MD.currentLevelData.season);

        // Stone input is enabled in every case except the first level (gameLevelIndex 0) in modes
        // other than Endless and Random.
        if (MD.gameLevelIndex != 0 || MD.gameModel == AllEnum.GameModel.Endless || MD.gameModel == AllEnum.GameModel.Random)
        {
            StartCoroutine(ActiveStone());
        }
    }
    /// <summary>
    /// Waits 1.6 seconds before enabling stone input. Unity stops this coroutine if the GameObject
    /// is deactivated first, and input is then not enabled here.
    /// </summary>
    IEnumerator ActiveStone()
    {
        yield return new WaitForSeconds(1.6f);
        StoneNetMessageController.Instance.EnableStoneInput();
    }

    public void SetData()
    {
        timeCountPan.SetData();
        levelCountPan.SetData(MD.currentLevelData.levelIndex + 1);
        seasonPan.SetData(MD.currentLevelData.season);
        // Makes the pause button usable and focused once the timer is running.
        Select();
    }

    public void UpdateUI()
    {
        arrowsPan.SetData();
    }
    public void UpdateEggCount(int count)
    {
        eggCountPan.SetData(count);
    }
    /// <summary>
    /// 重置面板
    /// </summary>
    public void Reset()
    {
        
        levelCountPan.Reset();//关卡数面板重置
        seasonPan.Reset();//季节面板重置
        arrowsPan.Reset();//重置箭头面板
        timeCountPan.Reset();
        starsPan.Reset();
        uiTeaching.Reset();
        // Random mode clears the egg count and Endless mode refreshes its two level panels. Other
        // modes do neither.
        switch (MD.gameModel)
        {
            case AllEnum.GameModel.Random:
                eggCountPan.Reset();
                break;
            case AllEnum.GameModel.Endless:
				gameModelLevelCountPan.SetData();
				gameModelLevelPan.SetData();
                break;
        }

    }
    /// <summary>
    /// 继续倒计时
    /// </summary>
    public void ContinueCountDown()
    {
        timeCountPan.ContinueCountDown();
    }
    /// <summary>
    /// 停止倒计时
    /// </summary>
    public void StopCountDown()
    {
        timeCountPan.StopCountDown();
    }
    /// <summary>
    /// 暂停按钮被选中
    /// </summary>
    public void Select()
    {
        btn_Pause.interactable = true;
        // Gives the button EventSystem focus so it can be triggered without a pointer.
        btn_Pause.Select();
    }
    /// <summary>
    /// 暂停按钮点击
    /// </summary>
    public void OnBtnPauseClick()
    {
        TalkingDataManager.ClickBtn("暂停游戏", "暂停");
        // Disabling the button blocks repeat clicks while the pause panel is open. Select is what
        // enables it again.
        btn_Pause.interactable = false;
        AudioManager.Instance.PlayButtonClickSound();
        UIGamePause.Instance.Show();
        btn_Pause.interactable = false;
    }
    /// <summary>
    /// teaching
    /// </summary>
    public void Teaching()
    {
        uiTeaching.Reset();
        uiTeaching.Show();
        // Time is stopped through uiManager rather than timeCountPan directly.
        uiManager.StopCountDown();
    }
    /// <summary>
    /// 胜利烟花
    /// </summary>
    public void WinFirePlower()
    {
        for (int i = 0; i < particles_WinFireFlower.Length; i++)
        {
            particles_WinFireFlower[i].Play();
        }
        AudioManager.Instance.PlayWinFireFlower1Sound(0);
        AudioManager.Instance.PlayWinFireFlower2Sound(0.9f);
    }
    /// <summary>
    /// 设置箭头为绿色
    /// </summary>
    public void SetArrowToGreen(int i)
    {
        arrowsPan.SetArrowToGreen(i);
    }
    /// <summary>
    /// 设置箭头为红色
    /// </summary>
    public void SetArrowToRed(int i)
    {
        arrowsPan.SetArrowToRed(i);
    }
    /// <summary>
    /// 设置箭头为原色
    /// </summary>
    /// <param name="i"></param>
    public void SetArrowToNormal(int index, int i)
    {
        arrowsPan.SetArrowToNormal(index, i);
    }
    /// <summary>
    /// 锁定箭头
    /// </summary>
    public void Lock()
    {
        arrowsPan.Lock();
    }
    /// <summary>
    /// 解锁箭头
    /// </summary>
    public void UnLock()
    {
        arrowsPan.UnLock();
    }
    //创造模式计时
    public void StartTimeCountDown()
    {
        // Stopping by name before restarting means a repeated call resets time to 0 instead of
        // running two counters.
        StopCoroutine("IStartTimeCountDown");
        time = 0;
        StartCoroutine("IStartTimeCountDown");
    }
    IEnumerator IStartTimeCountDown()
    {
        // Counts up once per second and stops after 999. At every multiple of 120 seconds (120,
        // 240, …), an encouragement is shown.
        while (time < 999)
        {
            yield return GlobalVariable.WaitForOneSeconds;
            time++;
            MD.gameCurrentLevelTimeCount = time;
            if (time % 120 == 0)
            {
                UIGame.Instance.ShowEncourage();
            }
        }
    }
}
