/*
 * Passes MD.gameRandomEggCount to the egg model's Reset and ShowEggBreak for the random-play win
 * screen, and its return button loads the main menu scene.
 */
using UnityEngine;

public class UIGameWinRandomOperationManager : MonoBehaviour
{
    [SerializeField]
    private UIGameWinEggModel uiGameWinEggModel;
    //--重置--
    public void Reset()
    {
        uiGameWinEggModel.Reset(MD.gameRandomEggCount);
    }

    //--设置数据--
    public void SetData()
    {
        uiGameWinEggModel.ShowEggBreak(MD.gameRandomEggCount);
    }



    //--随便玩玩界面返回按钮--
    public void OnBtnReturnClick()
    {
        GameSceneController.LoadScene(GameSceneController.SceneType.MainUI);
    }
}
