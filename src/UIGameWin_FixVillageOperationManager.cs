/*
 * Controls the buttons of the fix-village win panel. Reset shows Finish on the last configured
 * level, or Next Level and Return otherwise, with Replay shown in both cases. It points Replay's
 * up/down navigation at the visible buttons and turns input back on. SetData and FocusBtn give
 * first focus by the same last-level test. Next Level and Replay turn input off, hide any voice
 * line and call CunZhangOut, then reset and switch to the game view; Next Level also moves the
 * level index on and calls LoadSource. Finish stores a continue index and goes to the pass-game
 * screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGameWin_FixVillageOperationManager : MonoBehaviour
{
    #region SubComponent
    [SerializeField]
    private Button btn_NextLevel;
    [SerializeField]
    private Button btn_Finish;
    [SerializeField]
    private Button btn_Return;
    [SerializeField]
    private Button btn_Replay;
    [SerializeField]
    private UIGameWin_FixVillage uiGameWin_FixVillage;

    #endregion
    public void Reset()
    {
        // This struct is filled in each branch but assigned only to Replay; the other buttons keep
        // their own navigation.
        Navigation nav = new Navigation();
        // Last level means levelIndex equals the final position in LevelConfig; with 5 entries,
        // index 4 takes this branch.
        if (MD.currentLevelData.levelIndex == MD.levelConfigData.LevelConfig.Count - 1)
        {
            btn_NextLevel.gameObject.SetActive(false);
            btn_Finish.gameObject.SetActive(true);
            btn_Return.gameObject.SetActive(false);
            btn_Replay.gameObject.SetActive(true);
            nav.mode = Navigation.Mode.Explicit;
            // Return and Next Level are hidden in this case, so both Up and Down from Replay lead
            // to Finish.
            nav.selectOnUp = btn_Finish;
            nav.selectOnDown = btn_Finish;
            btn_Replay.navigation = nav;
        }
        else
        {
            btn_NextLevel.gameObject.SetActive(true);
            btn_Finish.gameObject.SetActive(false);
            btn_Return.gameObject.SetActive(true);
            btn_Replay.gameObject.SetActive(true);
            nav.mode = Navigation.Mode.Explicit;
            nav.selectOnUp = btn_NextLevel;
            nav.selectOnDown = btn_Return;
            btn_Replay.navigation = nav;
        }
        EventSystemController.Instance.ActiviteBtns();
    }

    public void SetData()
    {
        if (MD.currentLevelData.levelIndex == MD.levelConfigData.LevelConfig.Count - 1)
        {
            btn_Finish.Select();
        }
        else
        {
            btn_NextLevel.Select();
        }
    }

    public void OnBtnNextLevelClick()
    {
        // Input stays off until ActiviteBtns is called, as Reset in this class does.
        EventSystemController.Instance.InActiviteBtns();
        AudioManager.Instance.PlayButtonClickSound();
        // A voice line still playing is hidden through the speaking UI that fits the status,
        // GameEnd or not, before the teaching sound is stopped.
        if (AudioManager.Instance.IsVoiceSoundIsPlaying())
        {
            if (MD.gameStatus == AllEnum.GameStatus.GameEnd)
            {
                GameController.Instance.HideSpeakingFixVillage();
            }
            else
            {
                GameController.Instance.HideSpeakingTeaching();
            }
        }
        AudioManager.Instance.StopTeachingSound();
        uiGameWin_FixVillage.CunZhangOut();
        // The index stops at the last entry; there it stays put and currentLevelData is left as it
        // was. Otherwise it moves one on and currentLevelData follows. An empty LevelConfig skips
        // this step entirely.
        if (MD.levelConfigData.LevelConfig.Count > 0)
        {
            if (MD.gameLevelIndex >= MD.levelConfigData.LevelConfig.Count - 1)
            {
                MD.gameLevelIndex = MD.levelConfigData.LevelConfig.Count - 1;
            }
            else
            {
                MD.gameLevelIndex++;
                MD.currentLevelData = MD.levelConfigData.LevelConfig[MD.gameLevelIndex];
            }
        }
        // Sources are loaded for the level that may have changed before the controller resets and
        // the view switches back.
        GameController.Instance.LoadSource();
        GameController.Instance.Reset();
        GameController.Instance.GameWinFixVillageUI_ToGameUI();
    }

    public void OnBtnReplayClick()
    {
        EventSystemController.Instance.InActiviteBtns();
        AudioManager.Instance.PlayButtonClickSound();
        if (AudioManager.Instance.IsVoiceSoundIsPlaying())
        {
            if (MD.gameStatus == AllEnum.GameStatus.GameEnd)
            {
                GameController.Instance.HideSpeakingFixVillage();
            }
            else
            {
                GameController.Instance.HideSpeakingTeaching();
            }
        }
        AudioManager.Instance.StopTeachingSound();

        uiGameWin_FixVillage.CunZhangOut();

        // Replay does not change the index or call LoadSource, so the same level data is played
        // again.
        GameController.Instance.Reset();
        GameController.Instance.GameWinFixVillageUI_ToGameUI();
    }

    public void OnBtnFinishClick()
    {
        // Stores the index after the current one: gameLevelIndex 4 stores 5.
        PlayerPrefs.SetInt("ContinueLevelIndex", MD.gameLevelIndex + 1);

        UIGameWin_FixVillage.Instance.GoTo(ALNOZOMsgEnum.UIType.UIPassGame);
    }
    public void FocusBtn()
    {
        if (MD.currentLevelData.levelIndex == MD.levelConfigData.LevelConfig.Count - 1)
        {
            btn_Finish.Select();
        }
        else
        {
            btn_NextLevel.Select();
        }
    }
}
