/*
 * Runs the level select screen. Reset enables buttons, restores the button and season state, then
 * Init works out progress from the level config and feeds the percent text, count panel, level
 * grid and season panel. SetData sets normal mode and wires explicit navigation between Return,
 * Continue and MoreLevels. MoreLevels slides the grid and buttons up and switches to automatic
 * navigation; MoreLevelsDown slides them back and restores the explicit links through SetData.
 * Level items call the ScrollViewMove methods to scroll the grid.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DataClass;

public class UILevelSelectOperationManager :MonoBehaviour
{
    [SerializeField]
    private Transform tr_UILevelSelectLevelsPan;
    [SerializeField]
    private Transform tr_Btns;
    [SerializeField]
    private Text txt_Percent;
    [SerializeField]
    private Button btn_Continue;
    [SerializeField]
    private Button btn_MoreLevels;
    [SerializeField]
    private Button btn_MoreLevelsDown;
    [SerializeField]
    private Button btn_Return;
    [SerializeField]
    private LevelCountPan levelCountPan;
    [SerializeField]
    private GameObject go_BtnMoreLevels;
    [SerializeField]
    private GameObject go_BtnMoreLevelsDown;
    [SerializeField]
    private UILevelSelcetLevelsPan levelSelectLevelsPan;
    [SerializeField]
    private SeasonPan seasonPan;

    private Navigation nav;
    private int int_UnLockCount;
    private int int_PassCount;
    private int int_Percent;
    private int int_LevelCount;
    private int int_Season;

    public void Reset()
    {
        EventSystemController.Instance.ActiviteBtns();
        BtnReset();
        seasonPan.Reset();
        Init();
    }

    private void BtnReset()
    {
        go_BtnMoreLevels.SetActive(true);
        go_BtnMoreLevelsDown.SetActive(false);
    }

    /// <summary>
    /// Despite the names, int_UnLockCount ends up as the index of the last unlocked level and
    /// int_PassCount as the index of the last passed one. They stay 0 and -1 when none match.
    /// </summary>
    private void CaculateData() {

        int_UnLockCount = 0;
        int_PassCount = -1;

        for (int i = 0; i < MD.levelConfigData.LevelConfig.Count; i++)
        {
            if (MD.levelConfigData.LevelConfig[i].isLock == false)
                int_UnLockCount = i;

            if (MD.levelConfigData.LevelConfig[i].isPass == true)
            {
                int_PassCount = i;
            }
        }
        // MD.gameLevelIndex becomes the last unlocked index, which Continue's scene load then uses
        // through MD.currentLevelData.
        MD.gameLevelIndex = int_UnLockCount;
        // The percent is (last passed index + 1) / level count * 100, truncated. With index 9 of
        // 40 levels, that is 10 / 40 * 100 = 25. With nothing passed it is 0.
        int_Percent = (int)((float)(int_PassCount + 1) / MD.levelConfigData.LevelConfig.Count * 100);
        int_LevelCount = int_UnLockCount + 1;
        // Index 0 is read even when nothing is unlocked, so the config needs at least one level.
        int_Season = MD.levelConfigData.LevelConfig[MD.gameLevelIndex].season;

        // Only when the last unlocked level is the final one does a saved ContinueLevelIndex
        // replace it, clamped to the last index. With 60 levels, a saved 75 becomes 59, while a
        // saved 12 gives index 12 and count 13.
        if (MD.gameLevelIndex == MD.levelConfigData.LevelConfig.Count - 1 && PlayerPrefs.HasKey("ContinueLevelIndex"))
        {
            MD.gameLevelIndex = Mathf.Min(PlayerPrefs.GetInt("ContinueLevelIndex"), MD.levelConfigData.LevelConfig.Count - 1);
            int_LevelCount = MD.gameLevelIndex + 1;
            int_Season = MD.levelConfigData.LevelConfig[MD.gameLevelIndex].season;
        }

        MD.currentLevelData = MD.levelConfigData.LevelConfig[MD.gameLevelIndex];
    }

    private void Init() {

        // CaculateData runs first because the percent, count and season fields it sets are read by
        // the lines after it.
        CaculateData();
        txt_Percent.text = int_Percent + "%";
        levelCountPan.SetData(int_LevelCount);
        levelSelectLevelsPan.SetData();
        seasonPan.SetData(int_Season);
    }

    public void SetData()
    {
        MD.gameModel = AllEnum.GameModel.Normal;

        btn_Continue.Select();

        // A fresh Navigation for each button leaves its other directions empty, so Return can move
        // only right, to Continue.
        nav = new Navigation();
        nav.mode = Navigation.Mode.Explicit;
        nav.selectOnRight = btn_Continue;
        btn_Return.navigation = nav;


        nav = new Navigation();
        nav.mode = Navigation.Mode.Explicit;
        nav.selectOnLeft = btn_Return;
        nav.selectOnRight = btn_MoreLevels;
        btn_Continue.navigation = nav;

        nav = new Navigation();
        nav.mode = Navigation.Mode.Explicit;
        nav.selectOnLeft = btn_Continue;
        btn_MoreLevels.navigation = nav;

        go_BtnMoreLevels.SetActive(true);
        go_BtnMoreLevelsDown.SetActive(false);
    }

    public void OnBtnContinueClick()
    {
        AudioManager.Instance.PlayButtonClickSound();
        GameSceneController.LoadScene(GameSceneController.SceneType.MainGame);
    }

    public void OnBtnReturnClick()
    {
        AudioManager.Instance.PlayButtonClickSound();
        UILevelSelect.Instance.GoTo(ALNOZOMsgEnum.UIType.UIMain);
    }

    public void OnBtnMoreLevelsClick()
    {
        AudioManager.Instance.PlayButtonClickSound();
        MoreLevels();
    }

    private void MoreLevels()
    {
        // Both tweens move to y 60 over 0.5 seconds; only the button tween's completion swaps the
        // buttons and navigation.
        tr_UILevelSelectLevelsPan.DOLocalMoveY(60, 0.5f).SetEase(Ease.InOutBack);
        tr_Btns.DOLocalMoveY(60,0.5f).SetEase(Ease.InOutBack).OnComplete(SetBtnMoreLevels);
    }

    private void SetBtnMoreLevels()
    {
        go_BtnMoreLevels.SetActive(false);
        go_BtnMoreLevelsDown.SetActive(true);
        // Automatic navigation replaces the explicit links while the raised grid is shown, so
        // focus can reach the level items.
        nav = new Navigation();
        nav.mode = Navigation.Mode.Automatic;
        btn_MoreLevelsDown.navigation = nav;

        nav = new Navigation();
        nav.mode = Navigation.Mode.Automatic;
        btn_Continue.navigation = nav;

        nav = new Navigation();
        nav.mode = Navigation.Mode.Automatic;
        btn_Return.navigation = nav;

        btn_MoreLevelsDown.Select();
    }

    public void OnBtnMoreLevelsDownClick()
    {
        MoreLevelsDown();
    }

    private void MoreLevelsDown()
    {
        tr_UILevelSelectLevelsPan.DOLocalMoveY(-610 ,0.5f).SetEase(Ease.InOutBack);
        tr_Btns.DOLocalMoveY(-610, 0.5f).SetEase(Ease.InOutBack).OnComplete(SetBtnMoreLevelsDown);
    }

    private void SetBtnMoreLevelsDown()
    {
        go_BtnMoreLevels.SetActive(true);
        go_BtnMoreLevelsDown.SetActive(false);
        // SetData restores the explicit links and selects Continue, and the next line then moves
        // focus to MoreLevels.
        SetData();
        btn_MoreLevels.Select();
    }

    public void ScrollViewMoveOne()
    {
        levelSelectLevelsPan.ScrollViewOne();
    }

    public void ScrollViewMoveTwo()
    {
        levelSelectLevelsPan.ScrollViewTwo();
    }

    public void ScrollViewMoveThree()
    {
        levelSelectLevelsPan.ScrollViewThree();
    }
    public void ScrollViewMoveFour()
    {
        levelSelectLevelsPan.ScrollViewFour();
    }

    public void FocusBtn()
    {
        btn_Continue.Select();
    }
}
