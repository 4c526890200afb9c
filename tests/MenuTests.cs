/*
 * Runs MainUI's menus the way a player does. Each test starts the program in a save folder, loads
 * MainUI and presses buttons through Program.Click by handler name. It then checks the screen
 * name, private widget fields read through Field, and the event system's selection. MainMenu
 * reaches the main menu from the login screen and returns its folder, so a later start can resume
 * that save. Progress is written straight into MD's level and medal data before opening the screen
 * that reads it.
 */
using System.Linq;
using DataClass;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>The menu screens, from MainUI's login screen as the player runs them.</summary>
public class MenuTests
{
    static T Find<T>() where T : Object { return Object.FindObjectOfType<T>(); }
    static T Field<T>(Object owner, string name) { return (T)Build.Get(owner, name); }
    /// <summary>
    /// Throws NullReferenceException when no event system is enabled or nothing is selected, since
    /// both properties then return null.
    /// </summary>
    static string Selected { get { return EventSystem.current.currentSelectedGameObject.name; } }

    /// <summary>
    /// Fails unless the handler ran: the reply must start with "clicked", while a button that can't
    /// be pressed answers with its name instead, as the achievements test expects. The 0.1 s run
    /// lets the next screen show before any check.
    /// </summary>
    static void Click(string handler, string argument = null)
    {
        Assert.StartsWith("clicked", Program.Click(handler, argument));
        Engine.Run(0.1f);
    }

    /// <summary>MainUI's main menu, reached by the login screen's teach-video button.</summary>
    static string MainMenu(string folder = null)
    {
        // A null folder starts a new save; an earlier folder reopens that save.
        folder = folder ?? Scene.NewRun();
        Program.Start(folder, "ws://127.0.0.1:1");
        Program.Run("scene MainUI");
        Engine.Run(0.2f);
        Click("UILoginOperationManager.OnBtnTeachVideoClick");
        Assert.Equal("UIMain", Scene.Screen);
        return folder;
    }

    [Fact]
    public void LoginLeadsToTheGuideTheMainMenuOrAfterConnectingTheAgeOnlyOnce()
    {
        // Without a stone, the no-stone button opens the guide screen, and MainMenu then shows
        // that the teach-video button reaches UIMain.
        Program.Start(Scene.NewRun(), "ws://127.0.0.1:1");
        Program.Run("scene MainUI");
        Engine.Run(0.2f);
        Click("UILoginOperationManager.OnBtnDontHaveMagicStoneClick");
        Assert.Equal("UIWhatIsMagicStone", Scene.Screen);
        MainMenu();

        using MagicStoneServer stone = Scene.Stone();
        string folder = Scene.NewRun();
        Program.Start(folder, Scene.Url(stone.Port));
        Program.Run("scene MainUI");
        Engine.Run(0.2f);
        Click("UILoginOperationManager.OnBtnHaveMagicStoneClick");
        // The first stone login asks for the age, and picking 7 goes on to UIMain.
        Assert.True(Scene.RunLive(() => Scene.Screen == "UISetAge", 5f));
        Click("UISetAgeOperationManager.OnBtn7Click");
        Assert.Equal("UIMain", Scene.Screen);

        // Starting again in the same folder restores age 7 from the save, and the stone login now
        // skips UISetAge.
        Program.Start(folder, Scene.Url(stone.Port));
        Program.Run("scene MainUI");
        Engine.Run(0.2f);
        Assert.Equal(7, MD.userInfoData.userAge);
        Click("UILoginOperationManager.OnBtnHaveMagicStoneClick");
        Assert.True(Scene.RunLive(() => Scene.Screen == "UIMain", 5f));
    }

    [Fact]
    public void MainMenuOpensEachScreenAndEachReturnsAndShowsRepairedVillages()
    {
        MainMenu();
        // Each row holds the UIMainOperationManager handler that opens a screen, the screen
        // expected, and the handler that returns to UIMain.
        string[,] routes =
        {
            { "OnBtnHelpClick", "UIHelp", "UIHelpOperationManager.OnBtnReturnClick" },
            { "OnBtnShopClick", "UIShop", "UIShopOperationManager.OnBtnReturnClick" },
            { "OnBtnParentsSetting", "UIParentsSetting", "UIParentsSettingOperationManager.OnBtnReturnClick" },
            { "OnBtnEndlessClick", "UIGameEndless", "UIGameEndlessOperationManager.OnBtnBackClick" },
            { "OnBtnAchievementClick", "UIAchievement", "UIAchievementOperationManager.OnBtnBackClick" },
            { "OnBtnStartClick", "UILevelSelect", "UILevelSelectOperationManager.OnBtnReturnClick" },
        };
        for (int i = 0; i < routes.GetLength(0); i++)
        {
            Click("UIMainOperationManager." + routes[i, 0]);
            Assert.Equal(routes[i, 1], Scene.Screen);
            Click(routes[i, 2]);
            Assert.Equal("UIMain", Scene.Screen);
        }

        VillageDestroyFixModelsController villages = Find<VillageDestroyFixModelsController>();
        // Every repaired model starts hidden. After the first 7 levels are passed, 2 repairs show
        // and 18 destroyed models remain, as with one repair per three passed levels (7 / 3 rounds
        // down to 2).
        Assert.All(Field<GameObject[]>(villages, "go_VillageFixModels"), fixedModel => Assert.False(fixedModel.activeSelf));
        for (int i = 0; i < 7; i++) MD.levelConfigData.LevelConfig[i].isPass = true;
        // Going to Help and back shows UIMain again, after which the models are checked against
        // the new passes.
        Click("UIMainOperationManager.OnBtnHelpClick");
        Click("UIHelpOperationManager.OnBtnReturnClick");
        Assert.Equal(2, Field<GameObject[]>(villages, "go_VillageFixModels").Count(g => g.activeSelf));
        Assert.Equal(18, Field<GameObject[]>(villages, "go_VillageDestroyModels").Count(g => g.activeSelf));
    }

    [Fact]
    public void HelpPagesTurnAndTheEndsDisableTheirButton()
    {
        MainMenu();
        Click("UIMainOperationManager.OnBtnHelpClick");
        UIHelpOperationManager help = Find<UIHelpOperationManager>();
        Button previous = Field<Button>(help, "btn_Pre"), next = Field<Button>(help, "btn_Next");
        UIHelpPagePan[] pages = Field<UIHelpPagePan[]>(help, "pagesPan");
        // Previous is disabled on the first page. One Next enables both buttons and shows page 1
        // in place of page 0.
        Assert.False(previous.interactable);
        Click("UIHelpOperationManager.OnBtnNextClick");
        Assert.True(previous.interactable && next.interactable && pages[1].gameObject.activeSelf && !pages[0].gameObject.activeSelf);
        Click("UIHelpOperationManager.OnBtnNextClick");
        Click("UIHelpOperationManager.OnBtnNextClick");
        // Three Nexts reach page 3, where next is disabled and the selection has moved to Btn_Pre.
        // Previous returns to page 2 and re-enables next.
        Assert.False(next.interactable);
        Assert.Equal("Btn_Pre", Selected);
        Assert.True(pages[3].gameObject.activeSelf);
        Click("UIHelpOperationManager.OnBtnPreClick");
        Assert.True(pages[2].gameObject.activeSelf && next.interactable);
    }

    [Fact]
    public void BuyAddressOpensFromShopGuideAndTheRightQuizAnswerOnly()
    {
        MainMenu();
        // Cleared so the URL counts below start at zero.
        Application.OpenedURLs.Clear();
        Click("UIMainOperationManager.OnBtnShopClick");
        Click("UIShopOperationManager.OnBtnBuyClick");
        Click("UIShopOperationManager.OnBtnReturnClick");
        // Buy opened the buy URL once, and returning opened nothing more.
        Assert.Equal(new[] { GlobalVariable.OpenBuyURL }, Application.OpenedURLs);

        // Reloading MainUI returns to the login screen; See on the guide opens a second URL.
        Program.Run("scene MainUI");
        Engine.Run(0.2f);
        Click("UILoginOperationManager.OnBtnDontHaveMagicStoneClick");
        Click("UIWhatIsMagicStoneOperationManager.OnBtnSeeClick");
        Assert.Equal(2, Application.OpenedURLs.Count);
        Click("UIWhatIsMagicStoneParentControlPan.Show");
        GameObject error = Field<GameObject>(Find<UIWhatIsMagicStoneParentControlPan>(), "go_ErrorPan");
        // Answers A, B and D each show the error panel, which is closed before the next try, and
        // open no URL. C hides the error and opens a third URL.
        foreach (string answer in new[] { "A", "B", "D" })
        {
            Click("UIWhatIsMagicStoneParentControlPan.OnBtn" + answer + "Click");
            Assert.True(error.activeSelf);
            Click("UIWhatIsMagicStoneParentControlPan.OnBtnErrorClose");
        }
        Assert.Equal(2, Application.OpenedURLs.Count);
        Click("UIWhatIsMagicStoneParentControlPan.OnBtnCClick");
        Assert.False(error.activeSelf);
        Assert.Equal(3, Application.OpenedURLs.Count);
    }

    [Fact]
    public void GuideRemoteKeysTurnAndWrapPagesNotMidSlideReturnGoesBackAndASwipeTurns()
    {
        Program.Start(Scene.NewRun(), "ws://127.0.0.1:1");
        Program.Run("scene MainUI");
        Engine.Run(0.2f);
        Click("UILoginOperationManager.OnBtnDontHaveMagicStoneClick");
        UIWhatIsMagicStoneOperationManager guide = Find<UIWhatIsMagicStoneOperationManager>();
        Text page = Field<Text>(guide, "txt_Page");
        Assert.Equal("1/4", page.text);
        Assert.Equal(GlobalVariable.TVInfo, Field<Text>(guide, "txt_Info").text);
        // Sends a key, runs 0.1 s and returns the page label.
        string Key(string key)
        {
            Program.Run("key " + key);
            Engine.Run(0.1f);
            return page.text;
        }
        // LeftArrow on page 1 wraps to 4. A RightArrow while that slide runs is ignored, so the
        // label stays 4/4. After 1.1 s, RightArrow wraps to 1 and then moves on to 2.
        Assert.Equal("4/4", Key("LeftArrow"));
        Assert.Equal("4/4", Key("RightArrow"));
        Engine.Run(1.1f);
        Assert.Equal("1/4", Key("RightArrow"));
        Engine.Run(1.1f);
        Assert.Equal("2/4", Key("RightArrow"));
        Engine.Run(1.1f);
        // Escape leaves for UILogin, and reopening the guide starts again at page 1.
        Key("Escape");
        Assert.Equal("UILogin", Scene.Screen);

        Click("UILoginOperationManager.OnBtnDontHaveMagicStoneClick");
        Assert.Equal("1/4", page.text);
        // A left swipe turns forward, and the second swipe turns again only 0.1 s after the first,
        // unlike the RightArrow pressed mid-slide.
        Program.Run("swipe left");
        Engine.Run(0.1f);
        Assert.Equal("2/4", page.text);
        Program.Run("swipe left");
        Engine.Run(0.1f);
        Assert.Equal("3/4", page.text);
    }

    [Fact]
    public void AchievementsCountPiecesAndGetShowsTheQrCodeAtTheThreshold()
    {
        MainMenu();
        // Medal 0 has three pieces and medal 1 has one, so the count reads 4; only medal 0 shows
        // complete, and Get can't be pressed yet.
        MD.userInfoData.medals[0] = new MedalData { medalIndex = 0, piece1 = 1, piece2 = 1, piece3 = 1 };
        MD.userInfoData.medals[1] = new MedalData { medalIndex = 1, piece2 = 1 };
        Click("UIMainOperationManager.OnBtnAchievementClick");
        UIAchievementOperationManager achievements = Find<UIAchievementOperationManager>();
        UIAchievementMedal[] medals = Field<UIAchievementMedal[]>(achievements, "achievementMedals");
        Assert.Equal("4", Field<Text>(achievements, "txt_CurrentPieces").text);
        Assert.True(Field<GameObject>(medals[0], "go_Complete").activeSelf);
        Assert.False(Field<GameObject>(medals[1], "go_Complete").activeSelf);
        Assert.Equal("Btn_Get can't be pressed now", Program.Click("UIAchievementOperationManager.OnBtnGetClick"));

        // Every medal gets piece1, piece2 and piece3 set to 1, and the screen is left and reopened
        // before Get is pressed.
        foreach (MedalData medal in MD.userInfoData.medals) medal.piece1 = medal.piece2 = medal.piece3 = 1;
        Click("UIAchievementOperationManager.OnBtnBackClick");
        Click("UIMainOperationManager.OnBtnAchievementClick");
        Click("UIAchievementOperationManager.OnBtnGetClick");
        // Get fills a 512-pixel-wide QR texture containing at least one pixel with zero red, and
        // moves the selection to Btn_TipReturn.
        Texture2D code = (Texture2D)Field<RawImage>(achievements, "rawImg_QRCode").texture;
        Assert.Equal(512, code.width);
        Assert.Contains(code.GetPixels32(), p => p.r == 0);
        Assert.Equal("Btn_TipReturn", Selected);
    }

    [Fact]
    public void LevelSelectShowsLocksStarsAndPercentAndStartsLevels()
    {
        string folder = MainMenu();
        // Six of 60 levels passed gives 10%. Level 0 shows its 2 stars, level 1 is unlocked and
        // level 2 is still locked.
        for (int i = 0; i < 6; i++) MD.levelConfigData.LevelConfig[i].isPass = true;
        MD.levelConfigData.LevelConfig[0].levelStarsCount = 2;
        MD.levelConfigData.LevelConfig[1].isLock = false;
        Click("UIMainOperationManager.OnBtnStartClick");
        UILevelSelectOperationManager select = Find<UILevelSelectOperationManager>();
        UILevelSelectLevelItem[] items = Object.FindObjectsOfType<UILevelSelectLevelItem>();
        Assert.Equal(60, items.Length);
        Assert.Equal(2, Field<GameObject[]>(items[0], "go_Stars").Count(s => s.activeSelf));
        Assert.False(Field<GameObject>(items[1], "go_IsLock").activeSelf);
        Assert.True(Field<GameObject>(items[2], "go_IsLock").activeSelf);
        Assert.Equal("10%", Field<Text>(select, "txt_Percent").text);

        // Each scroll runs for 0.6 s and selects the opposite button: More levels selects the down
        // button, and down selects More levels again.
        Click("UILevelSelectOperationManager.OnBtnMoreLevelsClick");
        Engine.Run(0.6f);
        Assert.Equal("Btn_MoreLevelsDown", Selected);
        Click("UILevelSelectOperationManager.OnBtnMoreLevelsDownClick");
        Engine.Run(0.6f);
        Assert.Equal("Btn_MoreLevels", Selected);
        // Level 2's button stays disabled while locked; after it is unlocked and level select is
        // reopened, it can be pressed.
        Assert.False(Field<Button>(items[2], "btn_LevelSelect").interactable);
        Click("UILevelSelectOperationManager.OnBtnReturnClick");
        MD.levelConfigData.LevelConfig[2].isLock = false;
        Click("UIMainOperationManager.OnBtnStartClick");
        Assert.True(Field<Button>(items[2], "btn_LevelSelect").interactable);
        // Picking a level moves to Loading with index 0 set and MainGame named as the scene to
        // load.
        Click("UILevelSelectLevelItem.OnBtnLevelClick");
        Assert.Equal("Loading", Engine.ActiveScene);
        Assert.Equal(0, MD.gameLevelIndex);
        Assert.Equal("MainGame", GameSceneController.sceneName);

        // From the same save, with level 1 unlocked, Continue loads index 1.
        MainMenu(folder);
        MD.levelConfigData.LevelConfig[1].isLock = false;
        Click("UIMainOperationManager.OnBtnStartClick");
        Click("UILevelSelectOperationManager.OnBtnContinueClick");
        Assert.Equal("Loading", Engine.ActiveScene);
        Assert.Equal(1, MD.gameLevelIndex);
    }

    [Fact]
    public void EndlessDifficultiesStayLockedUntilTheirStarThreshold()
    {
        MainMenu();
        Click("UIMainOperationManager.OnBtnEndlessClick");
        // Easy is locked at the start, so its button shows the tip panel instead of loading.
        Click("UIGameEndlessBtn.OnBtnClick", "EndlessEasy");
        Assert.True(Field<GameObject>(Find<UIGameEndlessOperationManager>(), "go_TipPan").activeSelf);
        Click("UIGameEndlessOperationManager.OnBtnTipPanBackClick");
        // Three stars on each of the first 15 levels make 45, which the second endless button
        // shows as 45/45.
        for (int i = 0; i < 15; i++) MD.levelConfigData.LevelConfig[i].levelStarsCount = 3;
        Click("UIGameEndlessOperationManager.OnBtnBackClick");
        Click("UIMainOperationManager.OnBtnEndlessClick");
        Assert.Equal("45/45", Field<Text>(Object.FindObjectsOfType<UIGameEndlessBtn>()[1], "txt_UnLock").text);
        // Medium, now at its threshold, loads through Loading into MainGame_Endless with gameLevel
        // set to Medium.
        Click("UIGameEndlessBtn.OnBtnClick", "EndlessMedium");
        Assert.Equal("Loading", Engine.ActiveScene);
        Assert.Equal(AllEnum.GameLevel.Medium, MD.gameLevel);
        Assert.Equal("MainGame_Endless", GameSceneController.sceneName);
    }
}
