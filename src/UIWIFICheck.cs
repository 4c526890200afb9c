/*
 * Shows and hides a blocking menu for connection checks. Show stops game time, activates the menu
 * and has the operation manager run SetData, CunZhangShutUp and PassGamePause. ReconnectedHide
 * reverses this. While the menu is shown, WIFICheck queues a callback that the next Update runs,
 * and that callback passes the reconnect to the operation manager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Concurrent;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIWIFICheck : MonoBehaviour
{
    private static UIWIFICheck _Instance;

    [SerializeField]
    private GameObject go_Menu;

    [SerializeField]
    private UIWIFICheckOperationManager operationManager;

    private bool bool_IsShow;

    /// <summary>
    /// The queue is static and concurrent so WIFICheck can add to it from any thread. Only Update,
    /// on the main thread, dequeues and runs the actions, so Unity objects are touched only there.
    /// </summary>
    private static readonly ConcurrentQueue<Action> ReconnectSuccessQueue = new ConcurrentQueue<Action>();
    
    public static UIWIFICheck Instance
    {
        get
        {
            return _Instance;
        }
    }

    void Awake()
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

    void Update()
    {
        while (ReconnectSuccessQueue.TryDequeue(out Action action))
            action();
    }
    

    public void Show()
    {
        Time.timeScale = 0;
        
        bool_IsShow = true;

        go_Menu.SetActive(true);
        operationManager.SetData();
        operationManager.CunZhangShutUp();
        operationManager.PassGamePause();
    }

    public void Hide()
    {
        Time.timeScale = 1;

        bool_IsShow = false;
        go_Menu.SetActive(false);
    }
    
    private void ReconnectSuccess()
    {
        operationManager.ReconnectSuccess();
    }

    public void ReconnectedHide()
    {
        Hide();
        operationManager.CunZhangSpeaking();
        operationManager.PassGamePlay();
    }

    public void WIFICheck()
    {
        if (bool_IsShow)
        {
            ReconnectSuccessQueue.Enqueue(() => ReconnectSuccess());
        }
    }
}
