/*
 * Runs the level-win screen. Init fills in the level number and the time taken. SetData turns the
 * buttons back on and focuses Next Level. SaveData writes pass, star and unlock state and reports
 * the result. The button handlers turn the buttons off, play the click sound, and then either move
 * to the next level, replay the current one, or return to the main menu. Level state lives in the
 * shared MD fields, so each handler reads and changes MD before asking GameController or
 * GameSceneController to act.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGameWinOperationManager : MonoBehaviour
{
    [SerializeField]
    private Button btn_NextLevel;

    [SerializeField]
    private Text txt_LevelIndex;
    [SerializeField]
    private Text txt_TimeCountBottom;
    [SerializeField]
    private Text txt_TimeCountRight;

    public void Init()
    {
        // levelIndex is zero-based, so level index 0 is shown as 1.
        txt_LevelIndex.text = (MD.currentLevelData.levelIndex + 1).ToString();
        // The time count is followed by a double-quote character and written to both time labels.
        txt_TimeCountBottom.text = MD.gameCurrentLevelTimeCount.ToString() + "\"";
        txt_TimeCountRight.text = MD.gameCurrentLevelTimeCount.ToString() + "\"";
    }

    public void SetData()
    {
        EventSystemController.Instance.ActiviteBtns();
        btn_NextLevel.Select();
    }

    public void SaveData()
    {
        CheckSaveData();
        // The report uses MD.gameLevelIndex plus one as the level number, while the save step uses
        // MD.currentLevelData.levelIndex.
        TalkingDataManager.CompletedGameLevel((MD.gameLevelIndex + 1).ToString(), MD.currentLevelStar.ToString(), MD.gameCurrentLevelTimeCount.ToString());
    }

    //--保存数据--
    private void CheckSaveData()
    {
        //如果关卡为第一次通关
        if (MD.currentLevelData.isPass == false)
        {
            // On a first clear the config entry is marked passed, and the star count is stored
            // even if it is zero.
            MD.levelConfigData.LevelConfig[MD.currentLevelData.levelIndex].isPass = true;
            MD.levelConfigData.LevelConfig[MD.currentLevelData.levelIndex].levelStarsCount = MD.currentLevelStar;
            SaveLoadFileTool.SaveLevelData(MD.levelConfigData.LevelConfig[MD.currentLevelData.levelIndex]);

            //下一关解锁
            if (MD.currentLevelData.levelIndex < MD.levelConfigData.LevelConfig.Count -1)
            {
                MD.levelConfigData.LevelConfig[MD.currentLevelData.levelIndex + 1].isLock = false;
                SaveLoadFileTool.SaveLevelData(MD.levelConfigData.LevelConfig[MD.currentLevelData.levelIndex + 1]);
            }           

        }else if(MD.currentLevelStar > MD.levelConfigData.LevelConfig[MD.currentLevelData.levelIndex].levelStarsCount){//如果关卡通关后，成绩提升
            // On a repeat clear the entry is saved only when the stars go up. Stored 2 with a new
            // 3 writes 3, while a new 2 or lower writes nothing.
            MD.levelConfigData.LevelConfig[MD.currentLevelData.levelIndex].levelStarsCount = MD.currentLevelStar;
            SaveLoadFileTool.SaveLevelData(MD.levelConfigData.LevelConfig[MD.currentLevelData.levelIndex]);
        }
    }

    //--下一关--
    public void OnBtnNextLevelClick()
    {
        AudioManager.Instance.PlayButtonClickSound();
        EventSystemController.Instance.InActiviteBtns();

        // With an empty config list, the index and current level data stay as they are.
        if (MD.levelConfigData.LevelConfig.Count>0)
        {
            // On the last level the index is clamped and currentLevelData is not changed, so the
            // same level reloads. With 5 levels, index 4 stays 4.
            if (MD.gameLevelIndex >= MD.levelConfigData.LevelConfig.Count - 1)
            {
                MD.gameLevelIndex = MD.levelConfigData.LevelConfig.Count - 1;
            }
            else
            {
                ++MD.gameLevelIndex;
                MD.currentLevelData = MD.levelConfigData.LevelConfig[MD.gameLevelIndex];
            }
        }

        // Source data for the newly selected level is loaded before the game is reset and the view
        // switches back to the game UI.
        GameController.Instance.LoadSource();
        GameController.Instance.Reset();
        GameController.Instance.GameWinUI_To_GameUI();
    }


    //--重玩本关--
    public void OnBtnReplayClick()
    {
        EventSystemController.Instance.InActiviteBtns();
        AudioManager.Instance.PlayButtonClickSound();
        // Replay keeps MD.gameLevelIndex and skips LoadSource, so the same level restarts with its
        // already loaded data.
        GameController.Instance.GameWinUI_To_GameUI();
        GameController.Instance.Reset();
    }

    //--返回菜单--
    public void OnBtnBackHomeClick()
    {
        // Stores MD.gameLevelIndex plus one under "ContinueLevelIndex" before leaving.
        PlayerPrefs.SetInt("ContinueLevelIndex", MD.gameLevelIndex + 1);

        EventSystemController.Instance.InActiviteBtns();
        AudioManager.Instance.PlayButtonClickSound();

        // Only when a voice line is still playing is a speaking element hidden: the fix-village
        // one if the game has ended, the teaching one otherwise.
        if (AudioManager.Instance.IsVoiceSoundIsPlaying())
        {
            if(MD.gameStatus == AllEnum.GameStatus.GameEnd)
            {
                GameController.Instance.HideSpeakingFixVillage();
            }
            else
            {
                GameController.Instance.HideSpeakingTeaching();
            }
        }
        // The teaching sound is stopped whether or not a voice was playing.
        AudioManager.Instance.StopTeachingSound();

        GameSceneController.LoadScene(GameSceneController.SceneType.MainUI);
    }

    public void FocusBtn()
    {
        btn_NextLevel.Select();
    }
}
