/*
 * Singleton hub for the game scene that reads the shared MD state (mode, level index, status,
 * start rotation) and forwards each step to the model, UI, audio and analytics objects. Start
 * resets the level and may open a teaching screen, and stone commands arrive through ModelMove.
 * The win path is GameEndPickUp and GameWin with its delayed coroutine; the loss path is GameLose,
 * after which GameLoseUI_To_GameUI replays the level and re-enables stone input. Release stops
 * pending coroutines before the scene is left.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 游戏场景的中枢：开始关卡、把石头的指令交给GameModelController、结束关卡（胜利、失败），
/// 并把界面切换、计时、村长说话和机关交给对应的管理者。
/// </summary>
public class GameController : MonoBehaviour
{
    private static GameController _Instance;

    /// <summary>
    /// Set in Awake, with the last instance winning; it is null until then.
    /// </summary>
    public static GameController Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private GameModelController gameModelController;
    [SerializeField]
    private UIManager uiManager;
    [SerializeField]
    private UIGameOperationManager uiGameOperationManager;
    [SerializeField]
    private UIGameWinOperationManager uiGameWinOperationManager;

    //拾取宝箱到胜利界面的等待时间
    private float float_WinWaitTime = 2f;

    private void Awake()
    {
        _Instance = this;
    }

    /// <summary>
    /// Reset runs before either teaching screen opens, so in endless and random modes a map already
    /// exists by then.
    /// </summary>
    private void Start()
    {
        AudioManager.Instance.PlayGameBackgroundMusic();
        UIGame.Instance.Show();
        Reset();
        // 第一关先播放教学；随机模式的前几次先播放随机模式的教学
        if (MD.gameModel == AllEnum.GameModel.Normal && MD.gameLevelIndex == 0)
        {
            // Only the first normal level, index 0, gets this teaching; endless mode gets none.
            uiGameOperationManager.Teaching();
        }
        else if (MD.gameModel == AllEnum.GameModel.Random && MD.userInfoData.ShowRandomTeachingTimes < GlobalVariable.ShowRandomGuideTimes)
        {
            // Random teaching shows while the stored ShowRandomTeachingTimes is below
            // GlobalVariable.ShowRandomGuideTimes.
            UIGameRandomTeaching.Instance.Show();
        }
    }

    /// <summary>
    /// 关卡回到开始：模型、小人、界面与计时。无尽、随机模式每次生成一张新地图
    /// </summary>
    public void Reset()
    {
        // Normal mode only resets the loaded level. Endless and random first build a new map with
        // MapGenerator, then start and reset the model in that order.
        switch (MD.gameModel)
        {
            case AllEnum.GameModel.Normal:
                gameModelController.Reset();
                break;
            case AllEnum.GameModel.Endless:
                MapGenerator.Instance.CreateMap();
                gameModelController.StartEndlessModelGame();
                gameModelController.Reset_Endless();
                break;
            case AllEnum.GameModel.Random:
                MapGenerator.Instance.CreateMap();
                gameModelController.StartEndlessModelGame();
                gameModelController.Reset_Random();
                break;
        }
        // The face direction is derived from MD.charactorRotation_Y, so it is recomputed after the
        // model reset, and the UI reset comes last.
        ResetFaceDirection();
        uiManager.Reset();
    }

    /// <summary>
    /// 小人的朝向由关卡的起始角度决定（0、90、180、270度）
    /// </summary>
    private void ResetFaceDirection()
    {
        // Rounds the start angle to quarter turns and masks with 3, so the result is always 0–3.
        // For example, 270 gives 3, 360 gives 4 & 3 = 0, and -90 gives -1 & 3 = 3.
        // Mathf.RoundToInt rounds halves to even, so 45 gives 0 and 135 gives 2.
        MD.characterFaceDirection = (AllEnum.GameCharacterFaceDirection)(Mathf.RoundToInt(MD.charactorRotation_Y / 90f) & 3);
    }

    /// <summary>
    /// 加载MD.gameLevelIndex对应的关卡预制体（章节/序号）
    /// </summary>
    public void LoadSource()
    {
        // Maps the 0-based index to a chapter and a level within it, 15 per chapter. Index 0 gives
        // Level_1_1. Index 14 gives 15/15+1 = 2 with remainder 0, which is corrected to
        // Level_1_15. Index 15 gives Level_2_1.
        int index = (MD.gameLevelIndex + 1) / 15 + 1;
        int index2 = (MD.gameLevelIndex + 1) % 15;
        if (index2 == 0)
        {
            index--;
            index2 = 15;
        }
        // The prefab is only stored here; GameLevelsController.SetGameLevel instantiates it. A
        // missing path, or an asset that is not a GameObject, leaves null.
        MD.go_CurrentLevelGameObject = Resources.Load("Levels/Level_" + index + "/Level_" + index + "_" + index2) as GameObject;
    }

    #region 石头
    public void MessageOperation_Stone_Update_UI()
    {
        uiManager.Game_UI_Update();
    }

    /// <summary>
    /// The character is readied and the way grids hidden before the operation list is handed on
    /// unchanged.
    /// </summary>
    public void ModelMove(int[] operations)
    {
        gameModelController.CharacterReadyGo();
        gameModelController.HideLevelWayGrids();
        gameModelController.ModelMove(operations);
    }
    #endregion

    #region 胜利与失败
    /// <summary>
    /// Leaves MD.gameStatus untouched; GameWin is the method that sets it to GameEnd.
    /// </summary>
    public void GameEndPickUp()
    {
        AudioManager.Instance.PlayGamePickUpSound();
        gameModelController.ShowBoxLighting();
        gameModelController.PickUp();
    }

    public void GameWin()
    {
        // Status and countdown change at once, so the timer stops before the win delay starts.
        MD.gameStatus = AllEnum.GameStatus.GameEnd;
        uiManager.StopCountDown();
        StartCoroutine(IGameWin());
    }

    /// <summary>
    /// 拾取后放烟花，再进入胜利界面；每三关进入修复村庄界面
    /// </summary>
    private IEnumerator IGameWin()
    {
        // With the default float_WinWaitTime this is 2 seconds.
        yield return new WaitForSeconds(float_WinWaitTime);
        AudioManager.Instance.PlayGameWinSound();
        uiGameOperationManager.WinFirePlower();
        // Only normal mode saves progress or can reach the fix-village screen; endless and random
        // go straight to the win UI.
        if (MD.gameModel == AllEnum.GameModel.Normal)
        {
            uiGameWinOperationManager.SaveData();
            // Uses the 0-based MD.currentLevelData.levelIndex: indices 2, 5 and 8 (levels 3, 6 and
            // 9) go to the fix-village screen, and yield break skips the regular win UI.
            if ((MD.currentLevelData.levelIndex + 1) % 3 == 0)
            {
                UIGame.Instance.GoTo(ALNOZOMsgEnum.UIType.UIGameWin_FixVillage);
                yield break;
            }
        }
        uiManager.GameUI_To_GameWinUI();
    }

    public void GameLose()
    {
        // Same status and countdown order as GameWin, but the loss UI opens at once with no delay.
        MD.gameStatus = AllEnum.GameStatus.GameEnd;
        uiManager.StopCountDown();
        AudioManager.Instance.PlayGameWrongSound();
        gameModelController.GameLose_Character();
        // Reports the 1-based level number (index 0 is sent as "1") together with a fixed reason
        // string.
        TalkingDataManager.FailedGameLevel((MD.gameLevelIndex + 1).ToString(), "走错");
        UIGameLose.Instance.Show();
    }
    #endregion

    #region 界面切换
    public void GameWinUI_To_GameUI()
    {
        uiManager.GameWinUI_To_GameUI();
    }

    public void GameWinFixVillageUI_ToGameUI()
    {
        uiManager.GameWinFixVillageUI_To_GameUI();
    }

    /// <summary>
    /// 失败后重玩：关卡回到开始，计时继续，重新开启输入
    /// </summary>
    public void GameLoseUI_To_GameUI()
    {
        uiManager.GameLoseUI_To_GameUI();
        // Unlike Reset, no new map is built: endless and random replay the same map, and normal
        // mode uses its own lose reset.
        switch (MD.gameModel)
        {
            case AllEnum.GameModel.Normal:
                gameModelController.GameLoseReset();
                break;
            case AllEnum.GameModel.Endless:
                gameModelController.Reset_Endless();
                break;
            case AllEnum.GameModel.Random:
                gameModelController.Reset_Random();
                break;
        }
        ResetFaceDirection();
        uiManager.GameLoseReset();
        // Stone input is enabled last, after the model, face direction and UI are back at the
        // start.
        StoneNetMessageController.Instance.EnableStoneInput();
    }

    public void ContinueCountDown()
    {
        uiManager.ContinueCountDown();
    }
    #endregion

    #region 村长说话
    public void CunZhangSpeakingTeaching()
    {
        uiManager.CunZhangSpeakingTeaching();
    }

    public void RecoverCunZhangSpeakingTeaching()
    {
        uiManager.CunZhangSpeakingTeaching();
    }

    public void HideSpeakingTeaching()
    {
        uiManager.HideSpeakingTeaching();
    }

    public void CunZhangSpeakingFixVillage()
    {
        uiManager.CunZhangSpeakingFixVillage();
    }

    public void HideSpeakingFixVillage()
    {
        uiManager.HideSpeakingFixVillage();
    }
    #endregion

    #region 机关、飞行、传送门
    public void TriggerJiGuan()
    {
        // Sound index 0 serves both mechanism triggers; flying uses 1 and portals use 2.
        AudioManager.Instance.PlayTriggerSound(0);
        gameModelController.TriggerJiGuan();
    }

    public void TriggerJiGuan2()
    {
        AudioManager.Instance.PlayTriggerSound(0);
        gameModelController.TriggerJiGuan2();
    }

    public void TriggerFly()
    {
        AudioManager.Instance.PlayTriggerSound(1);
        gameModelController.TriggerFly();
    }

    public void TriggerFly2()
    {
        AudioManager.Instance.PlayTriggerSound(1);
        gameModelController.TriggerFly2();
    }

    public void TriggerPortal()
    {
        AudioManager.Instance.PlayTriggerSound(2);
        gameModelController.TriggerPortal();
    }

    public void TriggerPortal2()
    {
        AudioManager.Instance.PlayTriggerSound(2);
        gameModelController.TriggerPortal2();
    }
    #endregion

    /// <summary>
    /// 离开场景前停止协程
    /// </summary>
    public void Release()
    {
        // Stops coroutines on both this object and gameModelController, so a pending IGameWin is
        // dropped during its wait.
        StopAllCoroutines();
        gameModelController.StopAllCoroutines();
    }
}
