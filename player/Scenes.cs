/*
 * Registers builders with Engine: one for each scene name and one for each resource path. Each
 * builder is a method or lambda that creates GameObjects through the Build helpers and links
 * components to one another with Set, which names each target by a string that follows the
 * receiving field's name. RegisterAll only hands these delegates over, and they run when Engine
 * calls them. The scene builders share helpers: EventSystemObject and Managers set up input and
 * the manager objects, Screen pairs each UIBase with its menu manager, and Path, FrameAnim and
 * LevelItem build repeated parts. Renaming a linked field in a component means changing its string
 * here too.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static Build;

/// <summary>
/// The game's scenes and prefabs, built from the real classes in src/ and linked as the scene files
/// link them. The start and the tests both register them here.
/// </summary>
public static partial class Scenes
{
    /// <summary>The first scene: it only holds SplashController.</summary>
    public const string First = "Start";
    /// <summary>
    /// Unlike Loading, MainUI and the game scenes, this name does not come from AllEnum.GameScene,
    /// so this string alone identifies the developer scene.
    /// </summary>
    public const string Developer = "Developer";

    public static void RegisterAll()
    {
        // The first scene's builder is an inline lambda that adds nothing but the SplashController
        // object.
        Engine.RegisterScene(First, () => Add<SplashController>("SplashController"));
        Engine.RegisterScene("Splash", Splash);
        // Scene names for enum cases come from ToString, so each registered name equals its
        // AllEnum.GameScene member name, for example MainGame_Endless.
        Engine.RegisterScene(AllEnum.GameScene.Loading.ToString(), Loading);
        Engine.RegisterScene(AllEnum.GameScene.MainUI.ToString(), MainUI);
        Engine.RegisterScene(Developer, DeveloperScripts);
        Engine.RegisterScene(AllEnum.GameScene.MainGame.ToString(), MainGame);
        Engine.RegisterScene(AllEnum.GameScene.MainGame_Endless.ToString(), MainGameEndless);
        Engine.RegisterScene(AllEnum.GameScene.MainGame_Random.ToString(), MainGameRandom);
        // The bound is inclusive, so this registers 16 village resources, FixVillage_0 through
        // FixVillage_15.
        for (int i = 0; i <= 15; i++)
        {
            // The copy is needed because a C# for loop shares one variable across iterations;
            // capturing i directly would make every lambda see 16 when it finally runs.
            int index = i;
            // Each resource builder wraps FixVillage in Engine.Prefab, so the registered delegate
            // returns whatever that Prefab call yields.
            Engine.RegisterResource("FixVillages/FixVillage_" + i, () => Engine.Prefab(() => FixVillage(index)));
        }
        // VillageDestroyFixModels already returns Engine.Prefab's result itself, so it is passed
        // as a method group without a wrapping lambda.
        Engine.RegisterResource(GlobalVariable.FixModels_Path, VillageDestroyFixModels);
        // Four chapters of fifteen slots give 60 level paths; chapter 2, slot 7 gives
        // Levels/Level_2/Level_2_7.
        for (int chapter = 1; chapter <= 4; chapter++)
            for (int slot = 1; slot <= 15; slot++)
            {
                // path is declared inside the loop body, so each lambda captures its own string
                // and needs no extra copy.
                string path = "Levels/Level_" + chapter + "/Level_" + chapter + "_" + slot;
                Engine.RegisterResource(path, () => Engine.Prefab(() => Level(path)));
            }
    }

    /// <summary>
    /// Builds the input root shared by the Splash, MainUI and Developer scenes: an EventSystem with
    /// a StandaloneInputModule and an EventSystemController on the same GameObject. The return
    /// value is ignored by every caller in this file.
    /// </summary>
    static EventSystem EventSystemObject()
    {
        EventSystem eventSystem = Add<EventSystem>("EventSystem");
        eventSystem.gameObject.AddComponent<StandaloneInputModule>();
        eventSystem.gameObject.AddComponent<EventSystemController>();
        return eventSystem;
    }

    // ---- the opening -------------------------------------------------------------------------

    static void Splash()
    {
        EventSystemObject();
        Add<TalkingDataManager>("TalkingDataManager");
        // The canvas is a bare object from Obj; the splash and init UI managers below hang under
        // its transform.
        Transform canvas = Obj("Canvas").transform;

        SplashManager splash = Add<SplashManager>("Splash", canvas);
        Set(splash, "rawImg_Bg", Add<RawImage>("RawImg_Bg", splash.transform));
        Set(splash, "img_Logo", Image("Img_Logo", splash.transform, 0f));

        InitUIManager ui = Add<InitUIManager>("InitUIManager", canvas);
        // The same Go button is linked twice: as btn_Go, and through its image as img_GoGame.
        Button go = Button("Btn_Go", ui.transform, ui, "OnBtnClick", false);
        Set(ui, "btn_Go", go);
        Set(ui, "img_GoGame", go.image);
        // Alpha 0 leaves the Go button's image fully transparent at the start.
        go.image.color = new Color(1, 1, 1, 0);
        // A two-slot array whose slots stay null because no sprites are assigned here; the same
        // holds for every sized Sprite and Texture array in this file.
        Set(ui, "sps", new Sprite[2]);

        InitCameraController camera = Add<InitCameraController>("Main Camera");
        camera.gameObject.AddComponent<Camera>();
        Set(camera, "img_Fade", Image("Img_Fade", canvas));

        InitFlySpiritController spirit = Add<InitFlySpiritController>("FlySpirit");
        // All five way-point paths share this parent. Path names each point by its path name and
        // index, so ToBook gives ToBook0, ToBook1 and ToBook2.
        Transform points = Obj("SpiritWayPoints").transform;
        Set(spirit, "tr_FlyToBookWayPoints", Path(points, "ToBook", new Vector3(-3, 2, 2), new Vector3(-1.5f, 1.5f, 1), new Vector3(0, 1, 0)));
        Set(spirit, "tr_FlyAroundWayPoints", Path(points, "Around", new Vector3(0.5f, 1, 0.5f), new Vector3(0, 1.2f, 1), new Vector3(-0.5f, 1, 0.5f), new Vector3(0, 1, 0)));
        Set(spirit, "tr_FlyLeftToRightBookWayPoints", Path(points, "LeftToRight", new Vector3(-0.6f, 1, 0), new Vector3(0, 1.3f, 0), new Vector3(0.6f, 1, 0)));
        // RightToLeft uses the same three positions as LeftToRight in reverse order.
        Set(spirit, "tr_FlyRightToLeftBookWayPoints", Path(points, "RightToLeft", new Vector3(0.6f, 1, 0), new Vector3(0, 1.3f, 0), new Vector3(-0.6f, 1, 0)));
        Set(spirit, "tr_FlyHoleBookWayPoints", Path(points, "Hole", new Vector3(0, 1.5f, 0), new Vector3(0, 0.8f, 0), new Vector3(0, 0.2f, 0)));

        InitModelController model = Add<InitModelController>("MagicBook");
        // The book links to the spirit built above, so the spirit has to be created before this
        // line.
        Set(model, "flySpiritController", spirit);
        Animation book = model.gameObject.AddComponent<Animation>();
        // Indexes the book's Animation by each of the six page names and gives every one of those
        // states a length of 2.
        foreach (string page in new[] { "Open", "Page1", "Page2", "Page3", "Page4", "Page5" }) book[page].length = 2f;
        Set(model, "anim_Book", book);
        // MagicHole is created as a point under the book's transform at a small upward offset.
        Set(model, "tr_MagicHole", Point("MagicHole", model.transform, new Vector3(0, 0.1f, 0)));

        AudioStoryManager story = Add<AudioStoryManager>("AudioStoryManager");
        // Three sources under AudioStoryManager, each built by Source around a named clip from
        // Clip.
        Set(story, "audioStorySource", Source("Story", story.transform, Clip("story", 86f)));
        Set(story, "audioBookSource", Source("Book", story.transform, Clip("book", 1.5f)));
        Set(story, "audioInitBackgroundSource", Source("Background", story.transform, Clip("background", 90f)));

        // InitGameController is built last because it links to the model, camera, story and UI
        // objects created above, and each of them must already exist to be passed to Set.
        InitGameController game = Add<InitGameController>("InitGameController");
        Set(game, "modelController", model);
        Set(game, "cameraController", camera);
        Set(game, "audioStoryManager", story);
        Set(game, "uiManager", ui);
    }

    /// <summary>
    /// Creates one point per position under parent, named name plus index, and returns them in the
    /// given order; with no positions it returns an empty array.
    /// </summary>
    static Transform[] Path(Transform parent, string name, params Vector3[] positions)
    {
        Transform[] path = new Transform[positions.Length];
        for (int i = 0; i < positions.Length; i++) path[i] = Point(name + i, parent, positions[i]);
        return path;
    }

    static void Loading()
    {
        // The loading scene builds no event system and only wires the progress image and a
        // LoadDone object, which is created with false, under GameLoadingController.
        Transform canvas = Obj("Canvas").transform;
        GameLoadingController loading = Add<GameLoadingController>("GameLoadingController", canvas);
        Set(loading, "img_Progress", Add<Image>("Img_Progress", loading.transform));
        Set(loading, "go_LoadDone", Obj("LoadDone", loading.transform, false));
    }

    // ---- the menus ---------------------------------------------------------------------------

    /// <summary>The objects that live through scene loads (StoneNetMessageController marks the roots).</summary>
    static void Managers()
    {
        // GameManagers carries StoneNetMessageController, and the audio, socket, stone UI and
        // low-power objects are created as its children.
        StoneNetMessageController stone = Add<StoneNetMessageController>("GameManagers");
        AudioManager audio = Add<AudioManager>("AudioManager", stone.transform);
        // Each audio field gets its own array from Clips, built with a distinct name prefix.
        Set(audio, "backgroudMusics", Clips("music", 4, 60f));
        Set(audio, "uiEffectsSounds", Clips("ui", 7, 0.5f));
        Set(audio, "levelEffectsSounds", Clips("level", 6, 1f));
        Set(audio, "VoiceOverSounds", Clips("voice", 20, 3f));
        Set(audio, "VillageFixSounds", Clips("village", 20, 3f));
        Set(audio, "gameStorySounds", Clips("story", 1, 10f));
        Add<ALNOZOWebSocket>("ALNOZOWebSocket", stone.transform);
        Add<GameStoneUIController>("GameStoneUIController", stone.transform);
        UILowPower lowPower = Add<UILowPower>("UILowPower", stone.transform);
        // Label wraps the LowPowerNotice object, which is created with false, and what Label
        // returns is linked as go_Menu.
        Set(lowPower, "go_Menu", Label(Obj("LowPowerNotice", lowPower.transform, false)));

        // UIWIFICheck is added without a parent, so unlike the objects above it does not sit under
        // GameManagers.
        UIWIFICheck wifi = Add<UIWIFICheck>("UIWIFICheck");
        // The menu is created with false, as each Screen menu is, and is linked twice: as go_Menu
        // by its GameObject and as operationManager by its component.
        UIWIFICheckOperationManager check = Add<UIWIFICheckOperationManager>("Menu", wifi.transform, false);
        Set(wifi, "go_Menu", check.gameObject);
        Set(wifi, "operationManager", check);
        // Of the three Wi-Fi panels only WIFICheckCountDown is created without the false flag; the
        // reconnect-fail and close panels get it.
        Transform countDown = Label(Obj("WIFICheckCountDown", check.transform)).transform;
        Transform reconnectFail = Label(Obj("WIFIReconnectFail", check.transform, false)).transform;
        Transform close = Label(Obj("WIFIClose", check.transform, false)).transform;
        Set(check, "go_CountDown", countDown.gameObject);
        Set(check, "go_ReconnectFail", reconnectFail.gameObject);
        Set(check, "go_WIFIClose", close.gameObject);
        Set(check, "img_CountDown", Add<Image>("Img_CountDown", countDown));
        Set(check, "sp_CountDownTimes", new Sprite[11]);
        Set(check, "btn_Reconnect", Button("Btn_Reconnect", reconnectFail, check, "OnBtnReconnectClick"));
        Set(check, "btn_Quit", Button("Btn_Quit", close, check, "OnBtnQuitClick"));
    }

    /// <summary>A screen: the UIBase with its type, and its operation manager on its menu (hidden until shown), linked as its operationManager.</summary>
    static M Screen<T, M>(Transform canvas, ALNOZOMsgEnum.UIType type, bool linked = true) where T : UIBase where M : MonoBehaviour
    {
        // The screen object is named after its type, for example UILogin, and its manager is a
        // child named Menu, so code holding the manager reaches the screen through
        // transform.parent, as WhatIsMagicStone does.
        T screen = Add<T>(typeof(T).Name, canvas);
        screen.uiType = type;
        M manager = Add<M>("Menu", screen.transform, false);
        Set(screen, "go_Menu", manager.gameObject);
        // With linked false the manager would still be the screen's go_Menu but not its
        // operationManager; every call in this file keeps the default true.
        if (linked) Set(screen, "operationManager", manager);
        return manager;
    }

    static void MainUI()
    {
        // MainUI and DeveloperScripts both start with Managers and EventSystemObject, so both
        // scenes carry the same manager objects and input root.
        Managers();
        EventSystemObject();
        SaveLoadFileTool data = Add<SaveLoadFileTool>("SaveLoadFileTool");
        Set(data, "txtAsset_LevelConfig", Text("LevelConfig.json"));
        Set(data, "txtAsset_UserInfo", Text("UserInfo.json"));
        MsgSystemCenter center = Add<MsgSystemCenter>("MsgSystemCenter");
        // Every screen listens for its own type (UIBase): UI types listed here too would show a screen twice.
        Set(center, "uiTypeMsgs", new ALNOZOMsgEnum.UIType[0]);
        // Enum.GetValues lists every NetInfoType member, so a member added to that enum is
        // subscribed here without changing this line.
        Set(center, "netInfoTypeMsgs", (ALNOZOMsgEnum.NetInfoType[])Enum.GetValues(typeof(ALNOZOMsgEnum.NetInfoType)));
        Add<GameTime>("GameTime");
        Add<UIManager>("UIManager");

        Transform canvas = Obj("Canvas").transform;
        // Each Screen call returns the menu manager, and that manager becomes both the parent and
        // the click handler of the screen's buttons.
        UILoginOperationManager login = Screen<UILogin, UILoginOperationManager>(canvas, ALNOZOMsgEnum.UIType.UILogin);
        Set(login, "btn_HaveMagicStone", Button("Btn_HaveMagicStone", login.transform, login, "OnBtnHaveMagicStoneClick"));
        // Only some buttons are linked into a field; others, like this one, are only wired to
        // their click method.
        Button("Btn_DontHaveMagicStone", login.transform, login, "OnBtnDontHaveMagicStoneClick");
        Button("Btn_TeachVideo", login.transform, login, "OnBtnTeachVideoClick");
        Screen<UIConnecting, UIConnectingOperationManager>(canvas, ALNOZOMsgEnum.UIType.UIConnecting);
        UIConnectingFailOperationManager fail = Screen<UIConnectingFail, UIConnectingFailOperationManager>(canvas, ALNOZOMsgEnum.UIType.UIConnectingFail);
        Set(fail, "btn_Return", Button("Btn_Return", fail.transform, fail, "OnBtnReturnClick"));
        Button("Btn_Reconnect", fail.transform, fail, "OnBtnReconnectClick");
        Screen<UIConnectingSuccess, UIConnectingSuccessOperationManager>(canvas, ALNOZOMsgEnum.UIType.UIConnectingSuccess);
        UISetAgeOperationManager age = Screen<UISetAge, UISetAgeOperationManager>(canvas, ALNOZOMsgEnum.UIType.UISetAge);
        // Creates Btn_4 through Btn_8, wired to OnBtn4Click through OnBtn8Click; only Btn_4 is
        // linked, as btn_4.
        for (int i = 4; i <= 8; i++)
        {
            Button button = Button("Btn_" + i, age.transform, age, "OnBtn" + i + "Click");
            if (i == 4) Set(age, "btn_4", button);
        }
        UIMainOperationManager main = Screen<UIMain, UIMainOperationManager>(canvas, ALNOZOMsgEnum.UIType.UIMain);
        Set(main, "btn_Start", Button("Btn_Start", main.transform, main, "OnBtnStartClick"));
        // Button names drop OnBtn and Click from each method name: OnBtnHelpClick gives Btn_Help,
        // and OnBtnParentsSetting, which has no Click, gives Btn_ParentsSetting.
        foreach (string method in new[] { "OnBtnHelpClick", "OnBtnShopClick", "OnBtnParentsSetting", "OnBtnEndlessClick", "OnBtnAchievementClick" })
            Button("Btn_" + method.Replace("OnBtn", "").Replace("Click", ""), main.transform, main, method);
        Menus(canvas);
        UIExitGameOperationManager exit = Screen<UIExitGame, UIExitGameOperationManager>(canvas, ALNOZOMsgEnum.UIType.UIExitGame);
        Set(exit, "Btn_Exit", Button("Btn_Exit", exit.transform, exit, "OnBtnExitGameClick"));
    }

    /// <summary>The menu screens behind the main menu.</summary>
    static void Menus(Transform canvas)
    {
        UIHelpOperationManager help = Screen<UIHelp, UIHelpOperationManager>(canvas, ALNOZOMsgEnum.UIType.UIHelp);
        // Four help pages, Page1 to Page4, each created with false and holding one frame animation
        // whose folder is HelpPage plus the page number.
        UIHelpPagePan[] pages = new UIHelpPagePan[4];
        for (int i = 0; i < pages.Length; i++)
        {
            pages[i] = Add<UIHelpPagePan>("Page" + (i + 1), help.transform, false);
            Set(pages[i], "frameAnims", new[] { FrameAnim("HelpPage" + (i + 1), pages[i].transform) });
        }
        Set(help, "pagesPan", pages);
        Set(help, "btn_Pre", Button("Btn_Pre", help.transform, help, "OnBtnPreClick"));
        Set(help, "btn_Next", Button("Btn_Next", help.transform, help, "OnBtnNextClick"));
        Button("Btn_Return", help.transform, help, "OnBtnReturnClick");

        UIShopOperationManager shop = Screen<UIShop, UIShopOperationManager>(canvas, ALNOZOMsgEnum.UIType.UIShop);
        Set(shop, "btn_Return", Button("Btn_Return", shop.transform, shop, "OnBtnReturnClick"));
        Button("Btn_Buy", shop.transform, shop, "OnBtnBuyClick");

        UIParentsSettingOperationManager parents = Screen<UIParentsSetting, UIParentsSettingOperationManager>(canvas, ALNOZOMsgEnum.UIType.UIParentsSetting);
        Set(parents, "btn_NoLimit", Add<Toggle>("Tgl_NoLimit", parents.transform));
        Button("Btn_Return", parents.transform, parents, "OnBtnReturnClick");

        WhatIsMagicStone(canvas);
        Achievements(canvas);
        LevelSelect(canvas);

        UIGameEndlessOperationManager endless = Screen<UIGameEndless, UIGameEndlessOperationManager>(canvas, ALNOZOMsgEnum.UIType.UIGameEndless);
        UIGameEndlessBtn[] difficulties = new UIGameEndlessBtn[3];
        // Unlock thresholds by difficulty index: index 0 gets 15, index 1 gets 45 and index 2 gets
        // 90. The loop reads all three entries.
        int[] thresholds = { 15, 45, 90 };
        for (int i = 0; i < 3; i++)
        {
            // Casting 0, 1 and 2 gives the GameLevel values whose text forms the object names,
            // Endless plus the level, and the button names, Btn_ plus the level.
            AllEnum.GameLevel level = (AllEnum.GameLevel)i;
            difficulties[i] = Add<UIGameEndlessBtn>("Endless" + level, endless.transform);
            Set(difficulties[i], "int_UnLockStarCount", thresholds[i]);
            Set(difficulties[i], "gameLevel", level);
            Button button = Button("Btn_" + level, difficulties[i].transform, difficulties[i], "OnBtnClick");
            // Only the first difficulty's button is linked, as btn_Easy.
            if (i == 0) Set(endless, "btn_Easy", button);
        }
        Set(endless, "endlessBtn", difficulties);
        GameObject tip = Label(Obj("TipPan", endless.transform, false));
        Set(endless, "go_TipPan", tip);
        // The tip panel's return button is parented to the panel itself rather than to the endless
        // screen.
        Set(endless, "btn_TipPanReturn", Button("Btn_TipPanReturn", tip.transform, endless, "OnBtnTipPanBackClick"));
        Button("Btn_Back", endless.transform, endless, "OnBtnBackClick");
    }

    /// <summary>A frame animation that loads FrameAnims/folder/0..n-1 (art that is not here).</summary>
    static FrameAnimTextrueResourcesLoad FrameAnim(string folder, Transform parent)
    {
        FrameAnimTextrueResourcesLoad anim = Add<FrameAnimTextrueResourcesLoad>("FrameAnim_" + folder, parent);
        Set(anim, "str_ResourcesFloderPath", folder);
        // Every frame animation built here gets the same count, 10, whatever its folder.
        Set(anim, "int_FrameAnimsCount", 10);
        return anim;
    }

    static void WhatIsMagicStone(Transform canvas)
    {
        UIWhatIsMagicStoneOperationManager guide = Screen<UIWhatIsMagicStone, UIWhatIsMagicStoneOperationManager>(canvas, ALNOZOMsgEnum.UIType.UIWhatIsMagicStone);
        // guide.transform.parent is the UIWhatIsMagicStone screen that Screen created, so Bg is
        // linked on the screen itself, not on its menu manager.
        Set(guide.transform.parent.GetComponent<UIWhatIsMagicStone>(), "go_Bg", Obj("Bg", guide.transform.parent, false));
        SwipeTool swipe = Add<SwipeTool>("SwipeTool", guide.transform);
        // The drag scroll is linked to the SwipeTool created on the line above, so the tool is
        // built first.
        Set(Add<UIWhatIsMagicStoneDragScroll>("DragScroll", guide.transform), "swipeTool", swipe);
        // TV and Phone are each linked as a one-element array.
        Set(guide, "go_TV", new[] { Label(Obj("TV", guide.transform)) });
        Set(guide, "go_Phone", new[] { Label(Obj("Phone", guide.transform)) });
        // Btn_Select is a plain Button with no click method wired here.
        Set(guide, "btn_Select", Add<Button>("Btn_Select", guide.transform));
        Set(guide, "btn_Return", Button("Btn_Return", guide.transform, guide, "OnBtnReturnClick"));
        Set(guide, "btn_See", Button("Btn_See", guide.transform, guide, "OnBtnSeeClick"));
        RectTransform pages = Add<RectTransform>("Pages", guide.transform);
        Set(guide, "rectTransform_Pages", pages);
        Transform[] pageList = new Transform[4];
        // Four page transforms, Page1 to Page4, are created under the Pages rect.
        for (int i = 0; i < pageList.Length; i++) pageList[i] = Obj("Page" + (i + 1), pages).transform;
        Set(guide, "tr_Pages", pageList);
        UIWhatIsMagicStonePageFrameAnim[] anims = new UIWhatIsMagicStonePageFrameAnim[2];
        for (int i = 0; i < anims.Length; i++)
        {
            // pageList[i + 1] places the two animations on Page2 and Page3, and their folders,
            // WhatIsMagicStone2 and WhatIsMagicStone3, follow the same page numbers; Page1 and
            // Page4 get none.
            anims[i] = Add<UIWhatIsMagicStonePageFrameAnim>("PageAnim", pageList[i + 1]);
            Set(anims[i], "frameAnims", new[] { FrameAnim("WhatIsMagicStone" + (i + 2), anims[i].transform) });
        }
        Set(guide, "pageFrameAnims", anims);
        Set(guide, "txt_Page", Add<Text>("Txt_Page", guide.transform));
        Set(guide, "txt_Info", Add<Text>("Txt_Info", guide.transform));
        UIWhatIsMagicStoneParentControlPan quiz = Add<UIWhatIsMagicStoneParentControlPan>("ParentControl", guide.transform);
        Set(guide, "parentControlPan", quiz);
        GameObject quizPan = Label(Obj("ParentQuiz", quiz.transform, false));
        Set(quiz, "go_Pan", quizPan);
        // The parent-control button lives on the guide but calls Show on the quiz panel component,
        // not on the guide's manager.
        Button("Btn_ParentControl", guide.transform, quiz, "Show");
        // Four answer buttons, Btn_A to Btn_D, call OnBtnAClick through OnBtnDClick on the quiz
        // panel.
        foreach (string answer in new[] { "A", "B", "C", "D" }) Button("Btn_" + answer, quizPan.transform, quiz, "OnBtn" + answer + "Click");
        Button("Btn_Close", quizPan.transform, quiz, "OnBtnCloseClick");
        // The error panel is nested inside the quiz panel and has its own close button, wired to
        // OnBtnErrorClose.
        GameObject error = Label(Obj("QuizError", quizPan.transform, false));
        Set(quiz, "go_ErrorPan", error);
        Button("Btn_ErrorClose", error.transform, quiz, "OnBtnErrorClose");
    }

    static void Achievements(Transform canvas)
    {
        UIAchievementOperationManager achievements = Screen<UIAchievement, UIAchievementOperationManager>(canvas, ALNOZOMsgEnum.UIType.UIAchievement);
        Set(achievements, "txt_CurrentPieces", Add<Text>("Txt_CurrentPieces", achievements.transform));
        Set(achievements, "btn_Get", Button("Btn_Get", achievements.transform, achievements, "OnBtnGetClick"));
        Set(achievements, "btn_Return", Button("Btn_Return", achievements.transform, achievements, "OnBtnBackClick"));
        // Nine medals, Medal0 to Medal8, each given its index and three pieces created with false.
        UIAchievementMedal[] medals = new UIAchievementMedal[9];
        for (int i = 0; i < medals.Length; i++)
        {
            medals[i] = Add<UIAchievementMedal>("Medal" + i, achievements.transform);
            Set(medals[i], "int_MedalIndex", i);
            GameObject[] pieces = new GameObject[3];
            for (int p = 0; p < 3; p++) pieces[p] = Obj("Piece" + (p + 1), medals[i].transform, false);
            Set(medals[i], "go_MedalPieces", pieces);
            Set(medals[i], "go_Complete", Label(Obj("Medal" + i + "Complete", medals[i].transform, false)));
            Set(medals[i], "go_Count", Obj("Count", medals[i].transform));
            Set(medals[i], "txt_Current", Add<Text>("Txt_Medal" + i, medals[i].transform));
        }
        Set(achievements, "achievementMedals", medals);
        // 27 matches nine medals of three pieces each.
        Set(achievements, "int_MedalsTotalCount", 27);
        GameObject tip = Label(Obj("QRCodeTip", achievements.transform, false));
        Set(achievements, "go_TipPan", tip);
        Set(achievements, "btn_TipReturn", Button("Btn_TipReturn", tip.transform, achievements, "OnBtnTipReturnClick"));
        // The QR code image sits inside the tip panel, which is created with false.
        Set(achievements, "rawImg_QRCode", Add<RawImage>("RawImg_QRCode", tip.transform));
    }

    static void LevelSelect(Transform canvas)
    {
        UILevelSelectOperationManager select = Screen<UILevelSelect, UILevelSelectOperationManager>(canvas, ALNOZOMsgEnum.UIType.UILevelSelect);
        // The levels panel is linked twice: by its transform as tr_UILevelSelectLevelsPan and by
        // its component as levelSelectLevelsPan.
        UILevelSelcetLevelsPan levels = Add<UILevelSelcetLevelsPan>("LevelsPan", select.transform);
        Set(select, "tr_UILevelSelectLevelsPan", levels.transform);
        Set(select, "levelSelectLevelsPan", levels);
        RectTransform content = Add<RectTransform>("Content", levels.transform);
        Set(levels, "content", content);
        Set(levels, "gridLayoutGroup", content.gameObject.AddComponent<GridLayoutGroup>());
        NewObjectPooler pool = levels.gameObject.AddComponent<NewObjectPooler>();
        Set(levels, "newObjectPooler", pool);
        // The pool's tr_Parent is the same Content rect that carries the GridLayoutGroup, so
        // pooled items and the grid share one parent.
        Set(pool, "tr_Parent", content);
        // LevelItem is passed as a method group, so Engine.Prefab calls it to build the pooled
        // template.
        Set(pool, "pooledObject", Engine.Prefab(LevelItem));

        Transform buttons = Obj("Btns", select.transform).transform;
        Set(select, "tr_Btns", buttons);
        Set(select, "txt_Percent", Add<Text>("Txt_Percent", select.transform));
        Set(select, "btn_Continue", Button("Btn_Continue", buttons, select, "OnBtnContinueClick"));
        Set(select, "btn_Return", Button("Btn_Return", buttons, select, "OnBtnReturnClick"));
        Button more = Button("Btn_MoreLevels", buttons, select, "OnBtnMoreLevelsClick");
        // The down arrow is created with false and Btn_MoreLevels is not; each is linked both as a
        // button and as a GameObject.
        Button down = Button("Btn_MoreLevelsDown", buttons, select, "OnBtnMoreLevelsDownClick", false);
        Set(select, "btn_MoreLevels", more);
        Set(select, "btn_MoreLevelsDown", down);
        Set(select, "go_BtnMoreLevels", more.gameObject);
        Set(select, "go_BtnMoreLevelsDown", down.gameObject);
        LevelCountPan count = Add<LevelCountPan>("LevelCountPan", select.transform);
        Set(count, "sp_LevelCounts", new Sprite[10]);
        Set(select, "levelCountPan", count);
        SeasonPan season = Add<SeasonPan>("SeasonPan", select.transform);
        Set(season, "sp_Seasons", new Sprite[4]);
        Set(season, "tex_Seasons", new Texture[4]);
        Set(select, "seasonPan", season);
    }

    /// <summary>The level select's pooled item: a level badge with its lock, stars and number.</summary>
    static GameObject LevelItem()
    {
        UILevelSelectLevelItem item = Add<UILevelSelectLevelItem>("LevelItem");
        Set(item, "btn_LevelSelect", Button("Btn_LevelSelect", item.transform, item, "OnBtnLevelClick"));
        Set(item, "go_IsLock", Obj("IsLock", item.transform, false));
        Set(item, "go_ImgMask", Obj("ImgMask", item.transform, false));
        Set(item, "go_StarBase", Obj("StarBase", item.transform));
        GameObject[] stars = new GameObject[3];
        // Three stars, Star1 to Star3, are all created with false, while StarBase is not.
        for (int i = 0; i < 3; i++) stars[i] = Obj("Star" + (i + 1), item.transform, false);
        Set(item, "go_Stars", stars);
        UILevelSelectLevelItemCountPan count = Add<UILevelSelectLevelItemCountPan>("CountPan", item.transform);
        // The count panel gets three separate ten-slot sprite arrays.
        Set(count, "sp_UnSelectCount", new Sprite[10]);
        Set(count, "sp_SelectCount", new Sprite[10]);
        Set(count, "sp_UnLockCount", new Sprite[10]);
        Set(item, "countPan", count);
        return item.gameObject;
    }

    /// <summary>MainUI/VillageDestroyFixModels: a destroyed and a repaired model for every third level.</summary>
    static GameObject VillageDestroyFixModels()
    {
        return Engine.Prefab(() =>
        {
            VillageDestroyFixModelsController models = Add<VillageDestroyFixModelsController>("VillageDestroyFixModels");
            // Twenty destroyed and twenty repaired models share index i, so Destroy_5 and Fix_5
            // belong together. Destroyed models are created without the false flag and repaired
            // ones with it.
            GameObject[] destroyed = new GameObject[20], fixedModels = new GameObject[20];
            for (int i = 0; i < 20; i++)
            {
                destroyed[i] = Obj("Destroy_" + i, models.transform);
                fixedModels[i] = Obj("Fix_" + i, models.transform, false);
            }
            Set(models, "go_VillageDestroyModels", destroyed);
            Set(models, "go_VillageFixModels", fixedModels);
            return models.gameObject;
        });
    }

    // ---- src's developer scripts -------------------------------------------------------------

    static void DeveloperScripts()
    {
        Managers();
        EventSystemObject();
        Transform canvas = Obj("Canvas").transform;
        TestScript test = Add<TestScript>("TestScript", canvas);
        // Button names are Btn_ plus the method name; for example, Btn_GameEndlessModel calls
        // GameEndlessModel.
        foreach (string method in new[] { "OnBtnClick", "Test", "GameEndlessModel", "GameRandomModel", "RandomModel", "EndlessModel" })
            Button("Btn_" + method, test.transform, test, method);

        Test console = Add<Test>("Test", canvas);
        // The test console is given the same URL that ALNOZOWebSocket.Connect opens.
        Set(console, "url", GlobalVariable.WebSocket_Url);
        Set(console, "input_Msg", Add<InputField>("Input_Msg", console.transform));
        Set(console, "txt_Info", Add<Text>("Txt_Info", console.transform));
        foreach (string method in new[] { "Connect", "Send", "Close" })
            Button("Btn_" + method, console.transform, console, method);

        Basics basics = Add<Basics>("Basics");
        // These fields are assigned directly rather than through Set; the cubes are points with a
        // null parent, placed at x = 2 and x = -2.
        basics.cubeA = Point("CubeA", null, new Vector3(2, 0, 0));
        basics.cubeB = Point("CubeB", null, new Vector3(-2, 0, 0));
        Sequences sequences = Add<Sequences>("Sequences");
        // Sequences' target is a third parentless point, placed at the origin.
        sequences.target = Point("Cube", null, Vector3.zero);
    }
}
