/*
 * Runs the endless-mode win panel. Reset raises the shared endless level counter, shows it and
 * picks the win image by difficulty. SetData focuses the continue button. The click handlers
 * either reset the game and return to play, or load the main menu scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGameEndlessWinOperationManager : MonoBehaviour
{
    #region SubComponent
    [SerializeField]
    private Text txt_LevelCount;
    [SerializeField]
    private Button btn_GoOn;
    [SerializeField]
    private Image img_Win;
    [SerializeField]
    private Sprite[] sps_Win;
    #endregion

    public void Reset()
    {
        // The counter goes up on every Reset call, and the number shown is the value after the
        // increment: 4 becomes 5 and the text shows "5".
        MD.gameEndlessLevelCount++;
        txt_LevelCount.text = MD.gameEndlessLevelCount.ToString();
        // sps_Win needs at least three sprites, in Easy, Medium, Hard order. Any other difficulty
        // falls to default and keeps the sprite already shown.
        switch (MD.gameLevel)
        {
            case AllEnum.GameLevel.Easy:
                img_Win.sprite = sps_Win[0];
                break;
            case AllEnum.GameLevel.Medium:
                img_Win.sprite = sps_Win[1];
                break;
            case AllEnum.GameLevel.Hard:
                img_Win.sprite = sps_Win[2];
                break;
            default:
                break;
        }
    }

    public void SetData()
    {
        btn_GoOn.Select();
    }

    public void OnBtnGoOnClick()
    {
        GameController.Instance.Reset();
        GameController.Instance.GameWinUI_To_GameUI();
    }

    public void OnBtnReturnClick()
    {
        AudioManager.Instance.PlayButtonClickSound();
        GameSceneController.LoadScene(GameSceneController.SceneType.MainUI);
    }
}
