/*
 * Test helpers that log a timestamp at start and draw a random digit that skips some values. They
 * also pick a level index within a window of GlobalVariable.LevelRandomCount values and set
 * MD.gameModel, loading the matching scene where asked.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System;

public class TestScript : MonoBehaviour {
    int index;
    int levelIndex;
    [SerializeField]
    List<GameObject> RandomPosition;
    void Start () {
        Debug.Log(MD5Hash.GetTimeStamp());
	}
    public void Test()
    {
        int random=0;
        do
        {
             // The int overload of Range excludes its upper bound, so this yields 0 to 8, and the
             // loop retries until it gets 0, 1, 2, 4, 5, 6 or 7.
             random = UnityEngine.Random.Range(0, 9);
        } while (random == 3 || random == 8);
        Debug.Log(random);        
    }

    public void OnBtnClick () {
        // Init runs only when index is a multiple of LevelRandomCount, for example 0, 5 or 10 when
        // the count is 5.
        if (index%GlobalVariable.LevelRandomCount==0)
        {
            Init();            
        }
	}

    

    void Init()
    {
        if (index==0)
        {
            levelIndex = UnityEngine.Random.Range(0, GlobalVariable.LevelRandomCount);
        }
        else
        {
            // With index 5 and count 5, this picks from 5 to 9.
            levelIndex = UnityEngine.Random.Range(index, index + GlobalVariable.LevelRandomCount);
        }
    }


    //读取无限模式
    public void GameEndlessModel()
    {
        MD.gameModel = AllEnum.GameModel.Endless;        
        // The mode is set before the load, so it is already in place when the scene loads.
        GameSceneController.LoadScene(GameSceneController.SceneType.MainGame_Endless);
    }

    //读取随机模式
    public void GameRandomModel()
    {
        MD.gameModel = AllEnum.GameModel.Random;        
        GameSceneController.LoadScene(GameSceneController.SceneType.MainGame_Random);
    }

    //选择随机模式
    public void RandomModel()
    {
        MD.gameModel = AllEnum.GameModel.Random;          
    }

    //选择无穷模式
    public void EndlessModel()
    {
        MD.gameModel = AllEnum.GameModel.Endless;        
    }

    //测试代码
    public void TestGetRandomPointion()
    {
        RandomPosition = swapmap_EndLess.Instance.GetRandomInPosition();
    }
}
