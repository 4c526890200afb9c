/*
 * Moves incoming Stone messages onto Unity's main thread and sends commands out over the WebSocket
 * client. Handlers such as Stone_Taped, Stone_Update, Stone_LowPower and the two heartbeat
 * handlers only enqueue lambdas on static concurrent queues; Update drains them each frame, and
 * the lambdas act on MD state, scenes and UI. A tap starts the moves in MD.finalOperations and
 * then locks input through MD.isTaped until EnableStoneInput unlocks it. IHeartBeat sends a
 * heartbeat every second, and IHeartBeatTimeOut shows UIWIFICheck after 3.5 seconds without a
 * StoneHeartBeatTimeOutHandler call.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using UnityEngine.SceneManagement;

public class StoneNetMessageController : MonoBehaviour
{
    /// <summary>
    /// 单例
    /// </summary>
    private static StoneNetMessageController _Instance;

    public static StoneNetMessageController Instance
    {
        get
        {
            return _Instance;
        }
    }

    /// <summary>
    /// 添加一个数据队列
    /// </summary>
    private static readonly ConcurrentQueue<Action>
        UpdateUIQueue = new ConcurrentQueue<Action>();

    /// <summary>
    /// 敲击Stone队列
    /// </summary>
    private static readonly ConcurrentQueue<Action>
        UpdateTapedQueue = new ConcurrentQueue<Action>();

    /// <summary>
    /// stone低电量队列
    /// </summary>
    private static readonly ConcurrentQueue<Action>
        StoneLowPowerQueue = new ConcurrentQueue<Action>();
    
    /// <summary>
    /// Stone的主动心跳包队列
    /// </summary>
    private static readonly ConcurrentQueue<Action>
        StoneHeartBeatQueue = new ConcurrentQueue<Action>();

    /// <summary>
    /// StoneHeartBeatTimeOut队列
    /// </summary>
    private static readonly ConcurrentQueue<Action>
        StoneHeartBeatTimeOutQueue = new ConcurrentQueue<Action>();

    /// <summary>
    /// The first instance becomes Instance and any later one destroys its own GameObject; the
    /// queues are static, so whichever instance runs Update drains them.
    /// </summary>
    private void Awake()
    {
        if (_Instance == null)
        {
            _Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Runs on the main thread each frame, emptying each queue fully before the next in the order
    /// heartbeat, heartbeat timeout, UI update, tap, low power; actions added while a queue drains
    /// run in the same loop.
    /// </summary>
    private void Update()
    {

        while (StoneHeartBeatQueue.TryDequeue(out Action action))
        {
            action();
        }
        while (StoneHeartBeatTimeOutQueue.TryDequeue(out Action action))
        {
            action();
        }
        while (UpdateUIQueue.TryDequeue(out Action action))
        {
            action();
        }
        while (UpdateTapedQueue.TryDequeue(out Action action))
        {
            action();
        }
        while (StoneLowPowerQueue.TryDequeue(out Action action))
        {
            action();
        }
    }

    #region 停止心跳包
    /// <summary>
    /// StopCoroutine with a string only stops coroutines started by name, which is how
    /// HeartBeatHandler starts IHeartBeat.
    /// </summary>
    public void Stone_StopHeartBeat()
    {
        StopCoroutine("IHeartBeat");
    }
    #endregion

    #region 停止心跳包超时
    /// <summary>
    /// 停止超时协程
    /// </summary>
    public void Stone_StopHeartBeatTimeOut()
    {
        // Clearing the flag lets the next HeartBeatTimeOutHandler call start a fresh watchdog.
        bool_IsHeartBeatBegin = false;
        StopCoroutine("IHeartBeatTimeOut");
    }
    #endregion

    #region 检查WiFi
    /// <summary>
    /// 盒子检查WIFI
    /// </summary>
    public void Stone_WIFICheck()
    {
        UIWIFICheck.Instance.WIFICheck();
    }
    #endregion
    #region 发送连接密码
    /// <summary>
    /// 发送连接密码
    /// </summary>
    public void Connect_Password()
    {
        ALNOZOWebSocket.Instance.SendFunction(GlobalVariable.WebSocket_Password);
    }
    #endregion

    #region 刷新数据
    public void Stone_RefreshData()
    {
        ALNOZOWebSocket.Instance.SendFunction(GlobalVariable.StoneRefreshData);
    }
    #endregion

    #region 点亮绿色LED
    public void LightUpGreenLED(int index)
    {
        // The command is the prefix constant followed by the index and a closing parenthesis, so
        // index 2 gives the prefix plus "2)"; LightUpRedLED builds its command the same way.
        ALNOZOWebSocket.Instance.SendFunction(GlobalVariable.StoneInstruct_LightUpGreenLed+
            index.ToString()+")");
    }

    public void LightUpRedLED(int index)
    {
        ALNOZOWebSocket.Instance.SendFunction(GlobalVariable.StoneInstruct_LightUpRedLed+
            index.ToString()+")");
    }
    #endregion

    #region 关灯
    public void LightOffLED()
    {
        ALNOZOWebSocket.Instance.SendFunction(GlobalVariable.StoneInstruct_LightOffLed);
    }
    #endregion

    #region 获取Stone
    /// <summary>
    /// Stone自带的获取电池指令
    /// </summary>
    public void Stone_BatteryInfo()
    {
        ALNOZOWebSocket.Instance.SendFunction(GlobalVariable.StoneInstruct_BatteryInfo);
    }
    #endregion

    #region 发起心跳包
    public void Stone_SendHeartBeat()
    {
        ALNOZOWebSocket.Instance.SendFunction(GlobalVariable.StoneHeartBeat);
    }
    #endregion

    #region 发送删除游戏内存包
    public void Stone_SendGCCollect()
    {
        ALNOZOWebSocket.Instance.SendFunction(GlobalVariable.Stone_GCCollect);
    }
    #endregion

    #region The Game .cs
    /// <summary>
    /// 敲击事件
    /// </summary>
    public void Stone_Taped()
    {
        // Only enqueues; Stone_TapedBroadcast runs later on the main thread from Update.
        UpdateTapedQueue.Enqueue(() =>
        {
            Stone_TapedBroadcast();
        });
    }

    /// <summary>
    /// Chooses by scene: in MainUI a tap focuses the menu; in MainGame, MainGame_Endless or
    /// MainGame_Random with status GameEnd it focuses the game UI, as &amp;&amp; binds tighter than
    /// || and pairs each scene with its own GameEnd check; anywhere else it may start a move.
    /// </summary>
    private void Stone_TapedBroadcast()
    {
        //在UI界面
        if (SceneManager.GetActiveScene().name == AllEnum.GameScene.MainUI.ToString())
        {
            //点击手机屏幕唤出游戏菜单键
            GameStoneUIController.Instance.StoneMainUITapFocus();
        }
        //在单人游戏界面
        else if (
                (SceneManager.GetActiveScene().name == AllEnum.GameScene.MainGame.ToString()) &&
                (MD.gameStatus == AllEnum.GameStatus.GameEnd)
                ||
                (SceneManager.GetActiveScene().name == AllEnum.GameScene.MainGame_Endless.ToString()) &&
                (MD.gameStatus == AllEnum.GameStatus.GameEnd)
                ||
                (SceneManager.GetActiveScene().name == AllEnum.GameScene.MainGame_Random.ToString()) &&
                (MD.gameStatus == AllEnum.GameStatus.GameEnd)
            )
        {
            //点击手机屏幕唤出游戏菜单键
            GameStoneUIController.Instance.StoneGameUITapFocus();
        }
        //在游戏界面
        else
        {
            // With no operations the tap is ignored and input stays unlocked, as the return skips
            // DisableStoneInput; Stone_ArrayCheck leaves an empty array whenever a bad code
            // appears before the last slot.
            if (MD.finalOperations == null || MD.finalOperations.Length <= 0)
            {
                return;
            }
            // A move starts only when input is unlocked and status is GameIdle; under GameNull or
            // GamePlaying the tap just locks input.
            if (MD.isTaped == false)
            {
                Debug.Log("按下去");
                Debug.Log(MD.gameStatus);
                if (MD.gameStatus == AllEnum.GameStatus.GameIdle)
                {
                    MD.gameStatus = AllEnum.GameStatus.GamePlaying;
                    UIGame.Instance.UpdateUI();
                    UIGame.Instance.Lock();
                    GameController.Instance.ModelMove(MD.finalOperations);
                }
            }
            // Locks input after every handled tap, so later taps start nothing until
            // EnableStoneInput clears MD.isTaped.
            DisableStoneInput();
        }
    }

    /// <summary>
    /// 更改游戏界面的UI
    /// </summary>
    public void Stone_Update(string info)
    {
        // finalOperations is replaced and checked on the main thread, ahead of the taps that
        // Update drains after it.
        int[] operations = JsonMapper.ToObject<int[]>(info);

        // Parsing happens on the caller's thread; if it throws, this enqueue is never reached and
        // MD.finalOperations keeps its previous value.
        UpdateUIQueue.Enqueue(() =>
        {
            MD.finalOperations = operations;

            // The check runs before the broadcast, so the UI only sees the filtered array.
            Stone_ArrayCheck();
            Stone_UpdateBroadcast();
        });
    }

    /// <summary>
    /// Stone的数组检查
    /// </summary>
    private void Stone_ArrayCheck()
    {
        // Allowed codes are the three Go_Straight colours, Go_Left, Go_Right and Go_PickUp. A bad
        // code before the last slot empties the whole array and stops the loop, while a bad last
        // code is dropped alone: [Go_Left, X, Go_Right] becomes [], but [Go_Left, Go_Right, X]
        // becomes [Go_Left, Go_Right].
        for (int i = 0; i < MD.finalOperations.Length; i++)
        {
            if (i != MD.finalOperations.Length - 1)
            {
                if (
                MD.finalOperations[i] == (int)AllEnum.GameMoveType.Go_Straight_Color1 ||
                MD.finalOperations[i] == (int)AllEnum.GameMoveType.Go_Straight_Color2 ||
                MD.finalOperations[i] == (int)AllEnum.GameMoveType.Go_Straight_Color3 ||
                MD.finalOperations[i] == (int)AllEnum.GameMoveType.Go_Left ||
                MD.finalOperations[i] == (int)AllEnum.GameMoveType.Go_Right ||
                MD.finalOperations[i] == (int)AllEnum.GameMoveType.Go_PickUp)
                {
                }
                else
                {
                    MD.finalOperations = new int[0];
                    break;
                }
            }
            else
            {
                if (
                    MD.finalOperations[i] == (int)AllEnum.GameMoveType.Go_Straight_Color1 ||
                    MD.finalOperations[i] == (int)AllEnum.GameMoveType.Go_Straight_Color2 ||
                    MD.finalOperations[i] == (int)AllEnum.GameMoveType.Go_Straight_Color3 ||
                    MD.finalOperations[i] == (int)AllEnum.GameMoveType.Go_Left ||
                    MD.finalOperations[i] == (int)AllEnum.GameMoveType.Go_Right ||
                    MD.finalOperations[i] == (int)AllEnum.GameMoveType.Go_PickUp
                    )
                {
                }
                else
                {
                    List<int> arraylist = new List<int>(MD.finalOperations);
                    // List.Remove drops the first equal value, and every earlier element passed
                    // the check, so the last element is the one removed; the shorter array then
                    // ends the loop.
                    arraylist.Remove(MD.finalOperations[i]);
                    MD.finalOperations = arraylist.ToArray();
                }
            }
        }
    }

    private void Stone_UpdateBroadcast()
    {
        //在UI界面
        if (SceneManager.GetActiveScene().name == AllEnum.GameScene.MainUI.ToString() ||
            SceneManager.GetActiveScene().name == AllEnum.GameScene.Loading.ToString())
        {
        }
        //在游戏界面
        else
        {
            // While a tap has locked input the game UI is not refreshed, though MD.finalOperations
            // was already replaced.
            if (MD.isTaped == false)
            {
                GameController.Instance.MessageOperation_Stone_Update_UI();//修改界面的UI
            }
        }
    }

    public void DisableStoneInput()
    {
        MD.isTaped = true;
    }

    /// <summary>
    /// Sets GameIdle as well as unlocking, so the next tap can start a move at once.
    /// </summary>
    public void EnableStoneInput()
    {
        MD.isTaped = false;
        MD.gameStatus = AllEnum.GameStatus.GameIdle;
    }
    /// <summary>
    /// Unlocks input but sets GameNull, so a tap in a game scene locks input again without starting
    /// a move until status returns to GameIdle.
    /// </summary>
    public void GameStatusToNull()
    {
        MD.isTaped = false;
        MD.gameStatus = AllEnum.GameStatus.GameNull;
    }
    #endregion

    #region Stone低功耗
    public void Stone_LowPower()
    {
        StoneLowPowerQueue.Enqueue(() =>
        {
            Stone_LowPowerBroadcast();
        });
    }

    private void Stone_LowPowerBroadcast()
    {
        UILowPower.Instance.Show();
    }

    #endregion

    #region Stone的接受心跳包
    /// <summary>
    /// 接受Stone心跳包队列
    /// </summary>
    public void StoneHeartBeatHandler()
    {
        StoneHeartBeatQueue.Enqueue(() =>
        {
            StoneHeartBeatEnQueue();
        });
    }

    private void StoneHeartBeatEnQueue()
    {
        HeartBeatHandler();
    }
    #endregion

    #region 处理盒子接受到的指令
    /// <summary>
    /// 接受到的指令处理
    /// </summary>
    private void HeartBeatHandler()
    {
        // Runs on "Stone connected" only; device heartbeats reach HeartBeatTimeOutHandler.
        // Every path that ends a link stops the loop by this name before the next connect.
        StartCoroutine("IHeartBeat");
    }

    /// <summary>
    /// 发送心跳包协程
    /// </summary>
    /// <returns></returns>
    IEnumerator IHeartBeat()
    {
        while (true)
        {
            // WaitForSecondsRealtime ignores Time.timeScale, so heartbeats keep going every
            // float_HeartBeatInterval seconds even when timeScale is zero.
            yield return new WaitForSecondsRealtime(float_HeartBeatInterval);
            StoneNetMessageController.Instance.Stone_SendHeartBeat();
        }
    }
    #endregion

    #region Stone的接受心跳包超时
    /// <summary>
    /// 接受心跳包超时队列
    /// </summary>
    public void StoneHeartBeatTimeOutHandler()
    {
        StoneHeartBeatTimeOutQueue.Enqueue(() =>
        {
            StoneHeartBeatTimeOutEnQueue();
        });
    }

    private void StoneHeartBeatTimeOutEnQueue()
    {
        HeartBeatTimeOutHandler();
    }
    #endregion
    float float_HeartBeatInterval = 1f;

    /// <summary>
    /// Watchdog limit in seconds, measured on the same unscaled clock as float_HeartBeatRecordTime.
    /// </summary>
    float float_HearBeatTimeOut = 3.5f;

    float float_HeartBeatRecordTime;

    /// <summary>
    /// True while IHeartBeatTimeOut runs, so repeated calls refresh the time without starting more
    /// watchdogs.
    /// </summary>
    bool bool_IsHeartBeatBegin = false;

    #region 心跳包超时处理
    /// <summary>
    /// 接受心跳包超时
    /// </summary>
    private void HeartBeatTimeOutHandler()
    {
        // Every call refreshes the timestamp; only the first call after a reset starts the
        // watchdog.
        float_HeartBeatRecordTime = Time.realtimeSinceStartup;

        if (!bool_IsHeartBeatBegin)
        {
            bool_IsHeartBeatBegin = true;
            StartCoroutine("IHeartBeatTimeOut");
        }

    }

    /// <summary>
    /// 心跳包超时检测协程
    /// </summary>
    /// <returns></returns>
    IEnumerator IHeartBeatTimeOut()
    {
        while (true)
        {

            // Checked every frame: a last call at 10.0 s gives a timeout at 13.5 s, when both
            // loops stop, the flag is cleared and UIWIFICheck is shown.
            if (Time.realtimeSinceStartup - float_HeartBeatRecordTime >= float_HearBeatTimeOut)
            {
                Stone_StopHeartBeat();
                Stone_StopHeartBeatTimeOut();
                UIWIFICheck.Instance.Show();
                break;
            }

            yield return null;
        }
    }
    #endregion
}
