/*
 * Handles UI events by resetting round flags, moving between the game screen and its win, lose and
 * pause panels, and controlling the countdown and speaking animations. Most branches depend on the
 * shared MD.gameModel, which picks the win panel or reset step for that mode. A mode that no case
 * matches does nothing.
 */
using UnityEngine;
using System;

public class UIManager : MonoBehaviour 
{
    /// <summary>
    /// Both outcome flags are cleared before the UI reset, so the next round starts with neither
    /// win nor lose set.
    /// </summary>
    public void Reset()
    {
        MD.gameWin = false;
        MD.gameLose = false;
        UIGame.Instance.ResetUI();
    }

    public void GameLoseReset()
    {
        MD.gameWin = false;
        MD.gameLose = false;
        // Normal resumes the countdown and Endless calls ResetUnLock. Random also sets the egg
        // count to zero, resets the map's eggs and shows the new count before calling ResetUnLock.
        switch (MD.gameModel)
        {
            case AllEnum.GameModel.Normal:
                UIGame.Instance.ContinueCountDown();
                break;
            case AllEnum.GameModel.Endless:
                UIGame.Instance.ResetUnLock();
                break;
            case AllEnum.GameModel.Random:
                MD.gameRandomEggCount=0;
                MapGenerator.Instance.ResetEggs();
                UIGame.Instance.UpdateEggCount(MD.gameRandomEggCount) ;
                UIGame.Instance.ResetUnLock();
                break;
            default:
                break;
        }
        // This runs for every mode, including unmatched ones, so the screen always reflects the
        // cleared flags.
        Game_UI_Update();
    }
    public void Game_UI_Update()
    {
        UIGame.Instance.UpdateUI();
    }
	public void GameWinUI_To_GameUI()
    {
        // Each mode has its own win panel, so leaving goes through the same panel that
        // GameUI_To_GameWinUI opened for that mode.
        switch (MD.gameModel)
        {
            case AllEnum.GameModel.Normal:
                UIGameWin.Instance.GoTo(ALNOZOMsgEnum.UIType.UIGame);
                break;
            case AllEnum.GameModel.Endless:
                UIGameEndlessWin.Instance.GoTo(ALNOZOMsgEnum.UIType.UIGame);
                break;
            case AllEnum.GameModel.Random:
                UIGameWinRandom.Instance.GoTo(ALNOZOMsgEnum.UIType.UIGame);
                break;
            default:
                break;
        }
    }
	public void GameUI_To_GameWinUI()
	{
        switch (MD.gameModel)
        {
            case AllEnum.GameModel.Normal:
                UIGame.Instance.GoTo(ALNOZOMsgEnum.UIType.UIGameWin);
                break;
            case AllEnum.GameModel.Endless:
                UIGame.Instance.GoTo(ALNOZOMsgEnum.UIType.UIGameWinEndless);
                break;
            case AllEnum.GameModel.Random:
                UIGame.Instance.GoTo(ALNOZOMsgEnum.UIType.UIGameWinRandom);
                break;
            default:
                break;
        }
    }

	public void GameWinFixVillageUI_To_GameUI()
	{
		UIGameWin_FixVillage.Instance.GoTo (ALNOZOMsgEnum.UIType.UIGame);
	}

	public void GameLoseUI_To_GameUI()
	{
		UIGameLose.Instance.GoTo (ALNOZOMsgEnum.UIType.UIGame);
	}

	public void GameUI_To_GamePauseUI()
	{
		UIGame.Instance.GoTo (ALNOZOMsgEnum.UIType.UIGamePause);
	}

	/// <summary>
	/// This also stops the encouragement display, but ContinueCountDown restarts only the
	/// countdown.
	/// </summary>
	public void StopCountDown()
	{
		UIGame.Instance.StopCountDown ();
		UIGame.Instance.StopShowEncourage();
	}

	public void ContinueCountDown()
	{
		UIGame.Instance.ContinueCountDown ();

	}
    [SerializeField]
    private SpeakingAnimManager speakingAnimManager;
	/// <summary>
	/// Index 0 is used only by teaching. Index 1 is shared by fix-village, random teaching and the
	/// non-Normal random guide. Each Hide method pauses the same index that its Speaking
	/// counterpart started.
	/// </summary>
	public void CunZhangSpeakingTeaching()
	{
        speakingAnimManager.Speaking(0);
	}
    public void CunZhangSpeakingFixVillage()
    {
        speakingAnimManager.Speaking(1);
    }
	public void CunZhangSpeakingRandomInGuide()
	{
        // In Normal mode the random guide uses index 2, and in all other modes it reuses index 1.
        switch (MD.gameModel)
        {
            case AllEnum.GameModel.Normal:
                speakingAnimManager.Speaking(2);
                break;
            default:
                speakingAnimManager.Speaking(1);
                break;
        }
	}
    public void CunZhangSpeakingRandomTeaching()
    {
        speakingAnimManager.Speaking(1);
    }
	public void HideSpeakingTeaching()
	{
        speakingAnimManager.PauseSpeaking(0);
	}
	public void HideSpeakingFixVillage()
	{
        speakingAnimManager.PauseSpeaking(1);
    }
	public void HideSpeakingRandomInGuide()
	{
        switch (MD.gameModel)
        {
            case AllEnum.GameModel.Normal:
                speakingAnimManager.PauseSpeaking(2);
                break;
            default:
                speakingAnimManager.PauseSpeaking(1);
                break;
        }
    }
    public void HideSpeakingRandomTeaching()
    {
        speakingAnimManager.PauseSpeaking(1);
    }
}
