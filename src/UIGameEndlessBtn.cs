/*
 * Shows and handles one endless-mode difficulty button that unlocks once the stars earned across
 * all levels reach a configured threshold. SetData recomputes the total and switches between the
 * unlocked view, which shows the threshold over itself, and the locked view, which shows progress
 * toward it. A click repeats the same check. When unlocked, it resets the endless level count,
 * sets the game model to Endless, stores this button's difficulty and loads the endless scene.
 * When locked, it asks the endless screen to show its tip panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGameEndlessBtn : MonoBehaviour
{
    [SerializeField]
    private GameObject go_Lock;
    [SerializeField]
    private GameObject go_UnLock;
    [SerializeField]
    private Text txt_UnLock;
    [SerializeField]
    private Text txt_Lock;
    [SerializeField]
    private Text txt_LockTotal;
    [SerializeField]
    private GameObject go_TxtLock;
    [SerializeField]
    private GameObject go_TxtUnLock;

    /// <summary>
    /// Star threshold set in the Inspector; it is compared with &gt;=, so reaching it exactly
    /// unlocks the button.
    /// </summary>
    [SerializeField]
    private int int_UnLockStarCount;

    [SerializeField]
    AllEnum.GameLevel gameLevel;


    #region API

    public void SetData()
    {
        if (GetTotalStarCount() >= int_UnLockStarCount)
        {
            go_UnLock.SetActive(true);
            go_Lock.SetActive(false);
            go_TxtUnLock.SetActive(true);
            // The unlocked text shows the threshold over itself, e.g. 30/30, even when more stars
            // have been earned.
            txt_UnLock.text = int_UnLockStarCount+"/"+ int_UnLockStarCount;
            go_TxtLock.SetActive(false);
        }
        else
        {
            go_UnLock.SetActive(false);
            go_Lock.SetActive(true);
            go_TxtUnLock.SetActive(false);
            go_TxtLock.SetActive(true);
            // The locked text is split across two fields, e.g. "12" and "/30" for 12 of 30 stars.
            txt_Lock.text = GetTotalStarCount().ToString();
            txt_LockTotal.text = "/"+int_UnLockStarCount;
        }
    }

    /// <summary>  
    /// 获取总的星星数量
    /// </summary>
    private int GetTotalStarCount()
    {
        // Sums levelStarsCount over every level config entry; an empty list gives 0 and so counts
        // as locked unless the threshold is 0 or less.
        int StarCount = 0;
        for (int i = 0; i < MD.levelConfigData.LevelConfig.Count; i++)
        {
            StarCount += MD.levelConfigData.LevelConfig[i].levelStarsCount;
        }
        return StarCount;
    }

    public void OnBtnClick()
    {
        if (GetTotalStarCount() >= int_UnLockStarCount)
        {
            MD.gameEndlessLevelCount = 0;
            MD.gameModel = AllEnum.GameModel.Endless;
            CheckGameLevel();
        }
        else
        {
            UIGameEndless.Instance.ShowTipPan();
        }
    }

    #endregion

    #region logic

    private void CheckGameLevel()
    {
        // A difficulty not listed here leaves the game model and level count already set but loads
        // no scene.
        switch (gameLevel)
        {
            case AllEnum.GameLevel.Easy:
                MD.gameLevel = AllEnum.GameLevel.Easy;
                GameSceneController.LoadScene(GameSceneController.SceneType.MainGame_Endless);
                break;

            case AllEnum.GameLevel.Medium:
                MD.gameLevel = AllEnum.GameLevel.Medium;
                GameSceneController.LoadScene(GameSceneController.SceneType.MainGame_Endless);
                break;

            case AllEnum.GameLevel.Hard:
                MD.gameLevel = AllEnum.GameLevel.Hard;
                GameSceneController.LoadScene(GameSceneController.SceneType.MainGame_Endless);
                break;
        }
    }

    #endregion
}
