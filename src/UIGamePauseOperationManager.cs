/*
 * Drives the pause menu's buttons. SetData freezes game time and focuses OK. OK saves the current
 * level index, restores time and loads the main UI scene. Cancel resets pause audio, restores time
 * and hands focus back to the game UI.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIGamePauseOperationManager : MonoBehaviour
{
    [SerializeField]
    private Button btn_OK;
    [SerializeField]
    private GameModelController gameModelController;
    public void Select()
    {
        btn_OK.Select();
    }
    public void SetData()
    {
        btn_OK.Select();
        Time.timeScale = 0;
    }
    public void OnBtnOKClick()
    {
        PlayerPrefs.SetInt("ContinueLevelIndex", MD.gameLevelIndex);
        AudioManager.Instance.PlayButtonClickSound();
        AudioManager.Instance.StopGamePauseBackgroundMusic();
        // Time.timeScale is global and survives scene loads, so it must be reset before leaving
        // the scene.
        Time.timeScale = 1;
        GameSceneController.LoadScene(GameSceneController.SceneType.MainUI);
    }
    public void OnBtnCancelClick()
    {
        Cancel();
        AudioManager.Instance.PlayButtonClickSound();
        UIGamePause.Instance.Hide();
    }
    public void Cancel()
    {
        AudioManager.Instance.CancelPauseSound();
        gameModelController.ResetPauseAudio();
        Time.timeScale = 1;
        UIGame.Instance.Select();
        UIGame.Instance.UpdateUI();
    }
}
