/*
 * Both guide buttons run the same steps: Cancel sets the game status to idle and returns focus and
 * the current UI type to the game screen, then the guide is hidden and its teaching sound stopped.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIGameRandomInGuideOperationManager : MonoBehaviour
{
    public void OnBtnSkipClick()
    {
        Cancel();
        UIGameRandomInGuide.Instance.Hide();
        AudioManager.Instance.StopTeachingSound();
        AudioManager.Instance.PlayButtonClickSound();
    }
    public void OnBtnStartRandomGameClick()
    {
        Cancel();
        UIGameRandomInGuide.Instance.Hide();
        AudioManager.Instance.StopTeachingSound();
        AudioManager.Instance.PlayButtonClickSound();
    }
    public void Cancel()
    {
        MD.gameStatus = AllEnum.GameStatus.GameIdle;
        UIGame.Instance.Select();
        UIGame.Instance.UpdateUI();
        UIBase.curretnUI.uiType = ALNOZOMsgEnum.UIType.UIGame;
    }
}
