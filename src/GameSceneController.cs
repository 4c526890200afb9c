/*
 * Central scene switch. LoadScene stores the target name in the static sceneName, stops sounds and
 * releases singleton UI and game objects, then opens the Loading scene. That scene's controller
 * reads sceneName and loads the target.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameSceneController : MonoBehaviour
{
    //跳转场景时的参数（通过修改该参数段的值来达到控制跳转场景的目的）
    public static string sceneName = "MainUI";

    //枚举跳转的场景
    public enum SceneType
    {
        MainUI,
        MainGame,
        MainGame_Endless,
        MainGame_Random
    }

    /// <summary>
    /// What gets released depends on the target. Going to MainUI resets the game side and stops
    /// water, animal and background sounds. Each game target resets the main-UI side and stops only
    /// the background music.
    /// </summary>
    public static void LoadScene(SceneType type)
    {
        switch (type)
        {
            case SceneType.MainUI:
                // sceneName must be set before Loading opens, because GameLoadingController reads
                // it when its loading coroutine starts.
                sceneName = "MainUI";
                MainGameSceneReset();
                SceneManager.LoadScene("Loading");
                break;
            case SceneType.MainGame:
                sceneName = "MainGame";
                MainUISceneReset();
                SceneManager.LoadScene("Loading");
                break;
            case SceneType.MainGame_Endless:
                sceneName = "MainGame_Endless";
                MainUISceneReset();
                SceneManager.LoadScene("Loading");
                break;
            case SceneType.MainGame_Random:
                sceneName = "MainGame_Random";
                MainUISceneReset();
                SceneManager.LoadScene("Loading");
                break;
        }
    }

    private static void MainGameSceneReset()
    {
        AudioManager.Instance.StopWaterSound();
        AudioManager.Instance.StopAnimalSound();
        AudioManager.Instance.StopGameBackgroundMusic();

        MainGameRelease();
    }

    private static void MainUISceneReset()
    {
        AudioManager.Instance.StopGameBackgroundMusic();

        MainUIRelease();
    }

    private static void MainUIRelease()
    {
        // One try wraps all these calls, so an exception from one skips every Release after it and
        // is only logged.
        try
        {
            UIWhatIsMagicStone.Instance.Release();
            UIHelp.Instance.Release();
            UILogin.Instance.Release();
            UIConnectingFail.Instance.Release();
            UIConnectingSuccess.Instance.Release();
            UIShop.Instance.Release();
            UIMain.Instance.Release();
            UIParentsSetting.Instance.Release();
            UILevelSelect.Instance.Release();
        }
        catch (System.Exception e)
        {
            Debug.Log("MainUIRelease " + e.Message);
        }
    }

    private static void MainGameRelease()
    {
        try
        {
            // Only Normal mode releases the win and pass screens. Endless and Random add nothing
            // here.
            switch (MD.gameModel)
            {
                case AllEnum.GameModel.Normal:
                    UIGameWin.Instance.Release();
                    UIGameWin_FixVillage.Instance.Release();
                    UIPassGame.Instance.Release();
                    break;
                case AllEnum.GameModel.Endless:
                    break;
                case AllEnum.GameModel.Random:
                    break;
            }
            // These three are released in every mode, after the mode-specific ones.
            UIGame.Instance.Release();
            UIGamePause.Instance.Release();
            GameController.Instance.Release();
        }
        catch (System.Exception e)
        {
            Debug.Log("MainGameRelease " + e.Message);
        }
    }
}
