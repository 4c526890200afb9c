/*
 * Gives the pass-game button focus when data is set, and loads the main UI scene when it is
 * clicked.
 */
using UnityEngine;

public class UIPassGameOperationManager : MonoBehaviour 
{

    [SerializeField]
    private UnityEngine.UI.Button btn_PassGame;

    public void SetData()
    {
        btn_PassGame.Select();
    }
    public void OnBtnPassGameClick()
    {
        GameSceneController.LoadScene(GameSceneController.SceneType.MainUI);
    }
}
