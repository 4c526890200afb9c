/*
 * Button handlers for the random-mode teaching panel. Skip and start do the same work: they
 * restore the idle game state, play the click sound, hide the panel and stop the teaching audio.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIGameRandomTeachingOperationManager : MonoBehaviour 
{
    public void OnBtnSkipClick()
    {
        Cancel();
        AudioManager.Instance.PlayButtonClickSound();
        UIGameRandomTeaching.Instance.Hide();
        AudioManager.Instance.StopTeachingSound();
    }

    public void OnBtnStartRandomGameClick()
    {
        Cancel();
        AudioManager.Instance.PlayButtonClickSound();
        UIGameRandomTeaching.Instance.Hide();
        AudioManager.Instance.StopTeachingSound();
    }

    public void Cancel()
    {
        // Resets the shared status and records UIGame as the current UI type, so the game screen
        // is treated as active again.
        MD.gameStatus = AllEnum.GameStatus.GameIdle;
        UIGame.Instance.Select();
        UIGame.Instance.UpdateUI();
        UIBase.curretnUI.uiType = ALNOZOMsgEnum.UIType.UIGame;
    }

}
