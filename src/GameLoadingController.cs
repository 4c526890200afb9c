/*
 * Runs in the loading scene. It reads the target from GameSceneController.sceneName, starts
 * loading the matching prefab from Resources in parallel, then loads the target scene
 * asynchronously with activation held back. The progress bar climbs a fixed step per frame while
 * the scene is under 0.9. The switch is allowed only once the scene reaches 0.9 and no prefab load
 * is running. Loaded prefabs are handed to the next scene through static fields on MD.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameLoadingController : MonoBehaviour
{
    //进度条的图片
    [SerializeField]
    private Image img_Progress;
    //加载完成后展示的背景图片
    [SerializeField]
    private GameObject go_LoadDone;
    // 异步加载！！！！！！！！！！！
    AsyncOperation ao;

    //加载的延迟时间(确保当前页面执行完成后再启动场景转换的协程)
    float float_LoadingDelayTime = 0.5f;

    //进度条的增加参数 
    float float_FillAmountParams = 0.03f;

    /// <summary>
    /// Copied from GlobalVariable when the component is created.
    /// </summary>
    private string modelPath = GlobalVariable.FixModels_Path;

    private string levelPath = string.Empty;

    // Set while a prefab loader runs: it stops with this object, so the scene switch waits for it.
    private bool bool_IsLoadingSources = false;

    /// <summary>
    /// Clears the MD prefab references so a stale prefab from an earlier load is not reused. Unity
    /// also calls a method named Reset in the editor when the component is reset.
    /// </summary>
    private void Reset()
    {
        MD.go_CurrentLevelGameObject = null;
        MD.go_VillageDestroyFixModels = null;
        img_Progress.fillAmount = 0;
        go_LoadDone.SetActive(false);
    }
    void Start()
    {
        StartCoroutine("ILoadScene");   
    }

    private void CheckLoadScene()
    {
        // Only MainUI and MainGame have a prefab to preload. For the Endless and Random scenes no
        // loader starts, so the flag stays false and the switch waits on the scene alone.
        switch (GameSceneController.sceneName)
        {
            case "MainUI":
                StartCoroutine("ILoadMainUISources");
                break;
            case "MainGame":
                StartCoroutine("ILoadMainGameSources");
                break;
        }
    }

    IEnumerator ILoadScene()
    {
        //延迟一定时间再开启协程
        Reset();
        // Resource loading starts in parallel with the scene load; the switch waits for it below.
        CheckLoadScene();
        yield return new WaitForSeconds(float_LoadingDelayTime);
        ao = SceneManager.LoadSceneAsync(GameSceneController.sceneName);
        // With activation off, the scene's progress stops at 0.9 and isDone stays false until
        // activation is allowed below.
        ao.allowSceneActivation = false;
        while (!ao.isDone)
        {
            //更新进度条的值
            if (ao.progress < 0.9f)
            {
                //更新进度条的值
                if (img_Progress.fillAmount < 0.9f)
                    img_Progress.fillAmount += float_FillAmountParams;
            }
            else if (!bool_IsLoadingSources) // 当加载到0.9时可以开启场景转换或加载新场景
            {
                //进度条为满
                img_Progress.fillAmount = 1;
                //跳转场景
                go_LoadDone.SetActive(true);
                // Scene switches on the first frame at 0.9 with the prefabs loaded; the bar then jumps to full.
                ao.allowSceneActivation = true;
            }

            // Waiting one frame per step means the bar's speed follows the frame rate.
            yield return null;
        }
    }

    IEnumerator ILoadMainUISources()
    {
        // The early exit doesn't set the flag, so the switch isn't held for this model.
        if (MD.go_VillageDestroyFixModels != null)
        {
            yield break;
        }

        ResourceRequest request = Resources.LoadAsync(modelPath, typeof(GameObject));
        bool_IsLoadingSources = true;

        while (!request.isDone)
        {
            yield return null;
        }
        // The cast gives null when the asset is missing or isn't a GameObject. The flag still
        // clears, so the switch goes ahead.
        MD.go_VillageDestroyFixModels = (request.asset as GameObject);
        bool_IsLoadingSources = false;
    }

    IEnumerator ILoadMainGameSources()
    {
        // A negative index loads nothing and leaves go_CurrentLevelGameObject null, as Reset set
        // it.
        if (MD.gameLevelIndex<0)
        {
            yield break;
        }

        // Levels are grouped 15 per folder with 1-based numbers. Index 0 gives Level_1/Level_1_1.
        // Index 14 first gives folder 2 and file 0, which the check below corrects to
        // Level_1/Level_1_15. Index 15 gives Level_2/Level_2_1.
        int index = (MD.gameLevelIndex+1) / 15 + 1;
        int index2 = (MD.gameLevelIndex+1) % 15;

        if ((MD.gameLevelIndex+1) % 15 == 0)
        {
            index--;
            index2 = 15;
        }

        levelPath = "Levels/Level_" + index + "/Level_" + index + "_" + index2;
        ResourceRequest request = Resources.LoadAsync(levelPath, typeof(GameObject));
        bool_IsLoadingSources = true;

        while (!request.isDone)
        {
            yield return null;
        }
        MD.go_CurrentLevelGameObject = (request.asset as GameObject);
        bool_IsLoadingSources = false;
    }
}
