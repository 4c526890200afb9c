/*
 * Static game state shared across scenes and scripts. It covers flags for the moves the character
 * may take, trigger flags, win and lose flags, the level index, timers, facing and stance, config
 * and user data, the prefabs GameLoadingController preloads, the operation sequences, and mode
 * settings. Because these are static fields on a plain class, the values outlive scene loads until
 * code resets them.
 */
using UnityEngine;
using System.Collections.Generic;
using DataClass;

public class MD
{
    public static bool isTaped = false;

    //当前小人可以走的灯珠
    public static bool isCharacterCanPickUp = false;
    public static bool isCharacterCanGoStraight = false;
    public static bool isCharacterCanGoLeft = false;
    public static bool isCharacterCanGoRight = false;
    public static bool isCharacterCanGoLeftStraight = false;
    public static bool isCharacterCanGoRightStraight = false;
    public static bool isCharacterCanGoLeftPickUp = false;
    public static bool isCharacterCanGoRightPickUp = false;

    //小人是否触发了机关
    public static bool isCharacterTriggerJiGuan = false;
    //小人是否触发了飞行
    public static bool IsCharacterTriggerFly = false;

    //小人是否触发了传送门
    public static bool IsCharacterTriggerPortal = false;

    //游戏是否成功（用于表示关卡中的热区灯珠需要卖弄的时候点亮）
    public static bool gameLose = false;
    public static bool gameWin = false;

    //当前游戏关卡级别
    public static int gameLevelIndex = 0;
    public static int gameCurrentLevelTimeCount = 0;

    //小人朝向
    public static float charactorRotation_Y = 0;

    //小人触发飞行时候的等待时间
    public static float currentJiGuanFlyWaitTime = 0;

    //当前游戏的倒计时级别
    public static int gameLimitTimeIndex = 0;

    //当前游戏的倒计时
    public static int gameLimitTime = 0;

    //当前游戏的状态
    public static AllEnum.GameStatus gameStatus = AllEnum.GameStatus.GameNull;

    /// <summary>
    /// Starts as an empty array rather than null, so Length checks work before any assignment.
    /// </summary>
    public static int[] finalOperations = new int[0];

    //小人朝向
    public static AllEnum.GameCharacterFaceDirection characterFaceDirection = AllEnum.GameCharacterFaceDirection.Ahead;

    public static AllEnum.GameCharacterStatus characterStatus = AllEnum.GameCharacterStatus.Flat;

    //关卡数据
    public static LevelConfigData levelConfigData = new LevelConfigData();
    //用户数据
    public static UserInfoData userInfoData = new UserInfoData();

    //当前关卡数据
    public static LevelData currentLevelData = new LevelData();
    //当前关卡获得的星星数
    public static int currentLevelStar = 3;
    //通过关卡后展示的当前关卡
    public static GameObject go_CurrentLevelGameObject = null;
    //修复村庄模型
    public static GameObject go_VillageDestroyFixModels = null;
    //小人可以运行的操作
    public static int[] currentOperations = new int[0];

    /// <summary>
    /// Returns true only when the last operation is Go_PickUp (8). An empty array returns false
    /// before any indexing, so {3, 6, 8} gives true and {3, 8, 6} gives false.
    /// </summary>
    public static bool IsActionCompleted()
    {
        if (MD.currentOperations.Length > 0 && MD.currentOperations[MD.currentOperations.Length - 1] == (int)AllEnum.GameMoveType.Go_PickUp)
            return true;
        return false;
    }

    //游戏模式设置
    public static AllEnum.GameModel gameModel = AllEnum.GameModel.Normal;

    //游戏难度设置
    public static AllEnum.GameLevel gameLevel = AllEnum.GameLevel.Easy;

    //无尽模式当前关卡
    public static int gameEndlessLevelCount = 0;

    //免费模式的命令方块数
    public static int gameRandomEggCount = 0;

    //免费模式的关卡索引
    public static List<int> gameNormalModelRandomLevelIndexs = new List<int>();
    public static int gameEndlessModelRandomLevelIndex = 0;
}
