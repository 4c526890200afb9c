/*
 * Shows one level in the selection grid: lock state, star count and number. When the item is
 * selected it scrolls the grid to a band for its level and swaps its number to the selected
 * sprites. A click stores the level in MD and loads the main game scene.
 */
using UnityEngine;
using UnityEngine.UI;
using DataClass;

public class UILevelSelectLevelItem : MonoBehaviour
{
    [SerializeField]
    private Button btn_LevelSelect;
    [SerializeField]
    private Image img_LevelCount;
    [SerializeField]
    private GameObject go_StarBase;
    [SerializeField]
    private GameObject go_IsLock;
    [SerializeField]
    private GameObject go_ImgMask;
    [SerializeField]
    private GameObject[] go_Stars;
    [SerializeField]
    private UILevelSelectLevelItemCountPan countPan;

    private LevelData data;

    public void SetData(LevelData _data, bool isLock)
    {
        // Pooled objects keep their old stars, so they are cleared before the new data is applied.
        Reset();
        data = _data;
        CheckIsLock(isLock);
    }

    public void CheckIsScrollMove(int levelIndex)
    {
        // levelIndex here is the one-based number that OnSelect passes. Numbers 1 to 18 use the
        // first scroll position, 19 to 36 the second, 37 to 54 the third, and any higher number
        // the fourth; level index 18 becomes 19 and so scrolls to the second.
        if (levelIndex < 19)
            UILevelSelect.Instance.operationManager.ScrollViewMoveOne();
        else if (levelIndex > 18 && levelIndex < 37)
            UILevelSelect.Instance.operationManager.ScrollViewMoveTwo();
        else if (levelIndex > 36 && levelIndex < 55)
            UILevelSelect.Instance.operationManager.ScrollViewMoveThree();
        else
            UILevelSelect.Instance.operationManager.ScrollViewMoveFour();
    }

    public void OnBtnLevelClick()
    {
        // MD.currentLevelData and MD.gameLevelIndex are set before the scene load, so the main
        // game can read the chosen level.
        MD.currentLevelData = data;
        AudioManager.Instance.PlayButtonClickSound();
        MD.gameLevelIndex = data.levelIndex;
        GameSceneController.LoadScene(GameSceneController.SceneType.MainGame);
    }

    public void OnSelect()
    {
        // Both calls use the one-based number, so level index 0 shows as 1.
        CheckIsScrollMove(data.levelIndex + 1);
        countPan.SetData_Select((data.levelIndex + 1).ToString());
    }

    public void DeSelect()
    {
        countPan.SetData_UnSelect((data.levelIndex + 1).ToString());
    }

    /// <summary>
    /// Both branches set btn_LevelSelect.interactable, as a pooled item may have shown a locked level.
    /// </summary>
    private void CheckIsLock(bool isLock)
    {
        if (isLock)
        {
            go_IsLock.SetActive(true);
            go_ImgMask.SetActive(true);
            go_StarBase.SetActive(false);
            countPan.SetData_UnLock((data.levelIndex + 1).ToString());
            btn_LevelSelect.interactable = false;
        }
        else
        {
            go_IsLock.SetActive(false);
            go_ImgMask.SetActive(false);
            go_StarBase.SetActive(true);
            countPan.SetData_UnSelect((data.levelIndex + 1).ToString());
            CheckStarsCount(data.levelStarsCount);
            btn_LevelSelect.interactable = true;
        }
    }

    private void CheckStarsCount(int count)
    {
        ResetStars();
        // count must not exceed go_Stars.Length or the index goes out of range; zero or a negative
        // count leaves every star hidden.
        for (int i = 0; i < count; i++)
        {
            go_Stars[i].SetActive(true);
        }
    }

    private void ResetStars()
    {
        for (int i = 0; i < go_Stars.Length; i++)
        {
            go_Stars[i].SetActive(false);
        }
    }
    private void Reset()
    {
        ResetStars();
    }
}
