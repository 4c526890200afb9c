using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>The game scenes and their prefabs: MainGame, the placeholder level, the village models.</summary>
public static partial class Scenes
{
    /// <summary>The clips of the character's animator, with their lengths in seconds.</summary>
    static readonly (string name, float length)[] CharacterClips =
    {
        ("Idle", 2f), ("Idle2", 2f), ("Idle3", 2f), ("Idle4", 2f), ("GoInDoor", 1.5f), ("ReadyGo", 0.5f),
        ("Walk", 1f), ("JumpLeft", 0.6f), ("JumpRight", 0.6f), ("GoUpstaris", 1.2f), ("Mistake", 1.5f), ("PickUp", 1.5f),
    };

    /// <summary>What every game scene holds: the managers, the character and the camera, the game screen with pause and lose, and GameController.</summary>
    static (GameController controller, GameModelController model, GameCharacterController character, Camera camera, Transform canvas, UIManager uiManager) GameScene()
    {
        // Each game scene makes its own managers and event system, as MainUI and the developer
        // scene do.
        Managers();
        EventSystemObject();
        MsgSystemCenter center = Add<MsgSystemCenter>("MsgSystemCenter");
        // Every screen listens for its own type (UIBase): UI types listed here too would show a screen twice.
        Set(center, "uiTypeMsgs", new ALNOZOMsgEnum.UIType[0]);
        // Every NetInfoType value is listed, so a value added to that enum reaches the center with
        // no change here.
        Set(center, "netInfoTypeMsgs", (ALNOZOMsgEnum.NetInfoType[])System.Enum.GetValues(typeof(ALNOZOMsgEnum.NetInfoType)));

        UIManager uiManager = Add<UIManager>("UIManager");
        SpeakingAnimManager speaking = Add<SpeakingAnimManager>("SpeakingAnimManager", uiManager.transform);
        // Three frame animations in this order, each with the two empty sprite slots Frames gives
        // it.
        Set(speaking, "Anim_Speaking", new[] { Frames("Teaching", speaking.transform), Frames("FixVillage", speaking.transform), Frames("RandomInGuide", speaking.transform) });
        Set(uiManager, "speakingAnimManager", speaking);

        Camera camera = Add<Camera>("Main Camera");
        GameCharacterController character = Character();
        GameModelController model = Add<GameModelController>("GameModelController");
        Set(model, "gameCharacterController", character);

        Transform canvas = Obj("Canvas").transform;
        UIGameOperationManager game = GameScreen(canvas, uiManager);
        // Screen returns the manager on the child "Menu", so the UIGamePause component is on its
        // parent.
        UIGamePauseOperationManager pause = Screen<UIGamePause, UIGamePauseOperationManager>(canvas, ALNOZOMsgEnum.UIType.UIGamePause);
        // go_PauseMenu names the same Menu object that Screen already set as the screen's go_Menu.
        Set(pause.transform.parent.GetComponent<UIGamePause>(), "go_PauseMenu", pause.gameObject);
        Set(pause, "btn_OK", Button("Btn_OK", pause.transform, pause, "OnBtnOKClick"));
        // Btn_Cancel gets a click handler but no field, unlike Btn_OK.
        Button("Btn_Cancel", pause.transform, pause, "OnBtnCancelClick");
        Set(pause, "gameModelController", model);

        // The lose screen is shown over the game, never by message: its type is one nothing sends.
        UIGameLoseOperationManager lose = Screen<UIGameLose, UIGameLoseOperationManager>(canvas, ALNOZOMsgEnum.UIType.UIConnect);
        Set(lose, "btn_Replay", Button("Btn_Replay", lose.transform, lose, "OnBtnReplayClick"));
        Set(lose, "txt_Info", Add<Text>("Txt_Info", lose.transform));
        Set(lose, "int_CountDownTime", 3);

        GameController controller = Add<GameController>("GameController");
        Set(controller, "gameModelController", model);
        Set(controller, "uiManager", uiManager);
        Set(controller, "uiGameOperationManager", game);
        // MainGame drops uiManager from this tuple; ModelScene passes it on to its screens.
        return (controller, model, character, camera, canvas, uiManager);
    }

    static void MainGame()
    {
        var (controller, model, character, camera, canvas, _) = GameScene();
        GameLevelsController levels = Add<GameLevelsController>("Levels");
        Set(levels, "tr_Character", character.transform);
        // Child 0 of the action object is the "Model" animator object, because Character adds it
        // there first; adding a child before it would change what tr_Child points at.
        Set(levels, "tr_Child", ((GameCharacterAction)Get(character, "characterAction")).transform.GetChild(0));
        Set(levels, "camera_Main", camera);
        Set(levels, "tr_Camera", camera.transform);
        Set(model, "gameLevelsController", levels);

        UIGameWinOperationManager win = Screen<UIGameWin, UIGameWinOperationManager>(canvas, ALNOZOMsgEnum.UIType.UIGameWin);
        Set(win, "btn_NextLevel", Button("Btn_NextLevel", win.transform, win, "OnBtnNextLevelClick"));
        Button("Btn_Replay", win.transform, win, "OnBtnReplayClick");
        Button("Btn_BackHome", win.transform, win, "OnBtnBackHomeClick");
        Set(win, "txt_LevelIndex", Add<Text>("Txt_LevelIndex", win.transform));
        Set(win, "txt_TimeCountBottom", Add<Text>("Txt_TimeCountBottom", win.transform));
        Set(win, "txt_TimeCountRight", Add<Text>("Txt_TimeCountRight", win.transform));

        UIGameWin_FixVillageOperationManager village = Screen<UIGameWin_FixVillage, UIGameWin_FixVillageOperationManager>(canvas, ALNOZOMsgEnum.UIType.UIGameWin_FixVillage);
        // The UIGameWin_FixVillage screen sits on the parent of the manager Screen returned.
        UIGameWin_FixVillage villageScreen = village.transform.parent.GetComponent<UIGameWin_FixVillage>();
        Set(village, "uiGameWin_FixVillage", villageScreen);
        Set(village, "btn_NextLevel", Button("Btn_NextLevel", village.transform, village, "OnBtnNextLevelClick"));
        Set(village, "btn_Finish", Button("Btn_Finish", village.transform, village, "OnBtnFinishClick"));
        Set(village, "btn_Replay", Button("Btn_Replay", village.transform, village, "OnBtnReplayClick"));
        // Btn_Return calls the plain win screen's OnBtnBackHomeClick, not a handler on the village
        // manager, so win must be built before this line.
        Set(village, "btn_Return", Button("Btn_Return", village.transform, win, "OnBtnBackHomeClick"));
        FixVillagesController villages = Add<FixVillagesController>("FixVillages", village.transform);
        Set(villages, "tr_FixVillage", Obj("FixVillage", villages.transform).transform);
        Set(villageScreen, "fixVillagesController", villages);
        Set(villageScreen, "treasuresPan", Add<UIGameWin_FixVillageFixTreasuresPan>("Treasures", village.transform));
        Set(villageScreen, "tr_CunZhang", Obj("CunZhang", village.transform).transform);

        UIPassGameOperationManager pass = Screen<UIPassGame, UIPassGameOperationManager>(canvas, ALNOZOMsgEnum.UIType.UIPassGame);
        Set(pass, "btn_PassGame", Button("Btn_PassGame", pass.transform, pass, "OnBtnPassGameClick"));

        Set(controller, "uiGameWinOperationManager", win);

        TestStoneClick stoneClick = Add<TestStoneClick>("TestStoneClick", canvas);
        // The same program as the placeholder level's right one (3 3 6 7 8); its five steps match
        // that level's rightWayCount of 5.
        Set(stoneClick, "operations", new[] { 3, 3, 6, 7, 8 });
        // Each button is named after its handler, e.g. "Btn_OnStonesClick".
        foreach (string method in new[] { "OnStonesClick", "OnTapedClick", "OnBtnLockClick", "OnLowPowerClick" })
            Button("Btn_" + method, stoneClick.transform, stoneClick, method);
    }

    /// <summary>
    /// The Image is added on the FrameAnim's own object, with two empty sprite slots.
    /// </summary>
    static FrameAnim Frames(string name, Transform parent)
    {
        FrameAnim frames = Add<FrameAnim>("Frames_" + name, parent);
        frames.img = frames.gameObject.AddComponent<Image>();
        frames.sprites = new Sprite[2];
        return frames;
    }

    /// <summary>The character: root (placed by the level), action, model with its animator (its state behaviours as the controller asset puts them), tip.</summary>
    static GameCharacterController Character()
    {
        // The order of the children below matters: MainGame and ModelScene take child 0 of Action
        // as the model.
        GameCharacterController character = Add<GameCharacterController>("Character");
        GameCharacterAction action = Add<GameCharacterAction>("Action", character.transform);
        Animator animator = Add<Animator>("Model", action.transform);
        AnimationClip[] clips = new AnimationClip[CharacterClips.Length];
        // One clip per CharacterClips entry, in table order, e.g. "JumpLeft" lasting 0.6 s.
        for (int i = 0; i < clips.Length; i++) clips[i] = new AnimationClip { name = CharacterClips[i].name, length = CharacterClips[i].length };
        animator.runtimeAnimatorController.animationClips = clips;
        // These keys must match clip names in CharacterClips exactly, including "GoUpstaris".
        animator.stateBehaviours["JumpLeft"] = new List<StateMachineBehaviour> { new GameCharacterAnimState_JumpLeft() };
        animator.stateBehaviours["JumpRight"] = new List<StateMachineBehaviour> { new GameCharacterAnimState_JumpRight() };
        animator.stateBehaviours["GoUpstaris"] = new List<StateMachineBehaviour> { new GameCharacterAnimState_GoUpstaris() };
        GameCharacterAnim anim = action.gameObject.AddComponent<GameCharacterAnim>();
        Set(anim, "animator", animator);
        Set(anim, "tr_Character", animator.transform);
        Set(action, "characterAnim", anim);
        Set(action, "tr_Character_Child", animator.transform);
        Set(character, "characterAction", action);
        GameCharacterTip tip = Add<GameCharacterTip>("Tip", character.transform);
        // The tip starts 1.2 units above the character root.
        Set(tip, "v3_StartPos", new Vector3(0, 1.2f, 0));
        Set(character, "characterTip", tip);
        return character;
    }

    /// <summary>UIGame: its panels stay live under the other screens; its menu holds the pause button.</summary>
    static UIGameOperationManager GameScreen(Transform canvas, UIManager uiManager)
    {
        UIGame screen = Add<UIGame>("UIGame", canvas);
        screen.uiType = ALNOZOMsgEnum.UIType.UIGame;
        // Menu starts hidden, but GamePanels is its sibling and not its child, so the panels stay
        // active while the menu is off.
        GameObject menu = Obj("Menu", screen.transform, false);
        Set(screen, "go_Menu", menu);
        UIGameOperationManager game = Add<UIGameOperationManager>("GamePanels", screen.transform);
        Set(screen, "operationManager", game);
        Set(game, "uiManager", uiManager);
        // The pause button is under Menu, so it appears and disappears with the menu.
        Set(game, "btn_Pause", Button("Btn_Pause", menu.transform, game, "OnBtnPauseClick"));

        UIGameArrowsPan arrows = Add<UIGameArrowsPan>("Arrows", game.transform);
        // Eight arrows, Arrow1 to Arrow8, each with six sprite slots for each of the normal, green
        // and red states.
        UIGameArrowItem[] items = new UIGameArrowItem[8];
        for (int i = 0; i < items.Length; i++)
        {
            items[i] = Add<UIGameArrowItem>("Arrow" + (i + 1), arrows.transform);
            Set(items[i], "img_Arrow", Add<Image>("Img_Arrow", items[i].transform, false));
            foreach (string sprites in new[] { "sp_Normal", "sp_Green", "sp_Red" }) Set(items[i], sprites, new Sprite[6]);
        }
        Set(arrows, "arrowItems", items);
        Set(game, "arrowsPan", arrows);

        LevelCountPan count = Add<LevelCountPan>("LevelCountPan", game.transform);
        Set(count, "sp_LevelCounts", new Sprite[10]);
        Set(game, "levelCountPan", count);
        SeasonPan season = Add<SeasonPan>("SeasonPan", game.transform);
        Set(season, "sp_Seasons", new Sprite[4]);
        Set(season, "tex_Seasons", new Texture[4]);
        Set(game, "seasonPan", season);
        UIGameStarsPan stars = Add<UIGameStarsPan>("StarsPan", game.transform);
        Set(game, "starsPan", stars);
        UIGameTimeCountPan time = Add<UIGameTimeCountPan>("TimeCountPan", game.transform);
        Set(time, "txt_CountDown", Add<Text>("Txt_CountDown", time.transform));
        // The stars pan is made before the time pan so this reference is set.
        Set(time, "uiGameStarsPan", stars);
        Set(game, "timeCountPan", time);
        Set(game, "particles_WinFireFlower", new ParticleSystem[2]);
        UIGameEggCountPan eggs = Add<UIGameEggCountPan>("EggCountPan", game.transform);
        Set(eggs, "sp_Counts", new Sprite[10]);
        Set(game, "eggCountPan", eggs);
        GameModelLevelPan modelLevel = Add<GameModelLevelPan>("GameModelLevelPan", game.transform);
        Set(modelLevel, "sps", new Sprite[3]);
        Set(game, "gameModelLevelPan", modelLevel);
        Set(game, "gameModelLevelCountPan", Add<GameModelLevelCountPan>("GameModelLevelCountPan", game.transform));

        UITeachingPan teaching = Add<UITeachingPan>("Teaching", game.transform);
        Set(teaching, "Pages", new CanvasGroup[4]);
        Set(teaching, "smalls", new CanvasGroup[8]);
        // Both teaching buttons call EndTeaching; Btn_Skip starts hidden.
        Set(teaching, "Btn_StartGame", Button("Btn_StartGame", teaching.transform, teaching, "EndTeaching"));
        Set(teaching, "Btn_Skip", Button("Btn_Skip", teaching.transform, teaching, "EndTeaching", false));
        Set(game, "uiTeaching", teaching);

        // Encourage starts hidden; its three animations pair with the three canvas groups.
        UIEncouragePan encourage = Add<UIEncouragePan>("Encourage", game.transform, false);
        Set(encourage, "encourageAnims", new[] { Frames("Encourage1", encourage.transform), Frames("Encourage2", encourage.transform), Frames("Encourage3", encourage.transform) });
        Set(encourage, "encourageCanvas", new CanvasGroup[3]);
        Set(screen, "encouragePan", encourage);
        return game;
    }

    /// <summary>
    /// The placeholder level that serves every level path (the levels' own prefabs are not here):
    /// 3 columns by 4 rows, start at 0 facing ahead, the pick-up box at 10, a switch at 1 that opens
    /// 4, a fly pad at 2 to 11 and a portal at 5 to 9. Its right program is 3 3 6 7 8.
    /// </summary>
    static GameObject Level(string path)
    {
        GameLevelController level = Add<GameLevelController>(path);
        Set(level, "levelAudioManager", level.gameObject.AddComponent<GameLevelAudioManager>());
        Set(level, "go_WayGrids", Obj("WayGrids", level.transform));
        // 12 cells: 3 columns by 4 rows.
        GameLevelWayPoint[] cells = new GameLevelWayPoint[12];
        for (int i = 0; i < cells.Length; i++)
        {
            cells[i] = Add<GameLevelWayPoint>("Cell" + i, level.transform);
            // Cell i is at column i % 3 and row i / 3, e.g. cell 10 at (1, 0, 3) and cell 5 at (2,
            // 0, 1).
            cells[i].transform.localPosition = new Vector3(i % 3, 0, i / 3);
        }
        foreach (int wall in new[] { 4, 8 }) cells[wall].SetWayPointType(AllEnum.GameWayPointType.CanNotWalk);
        cells[1].SetCanWayPointType(AllEnum.GameWayPointCanWalkType.JiGuan);
        cells[2].SetCanWayPointType(AllEnum.GameWayPointCanWalkType.Fly);
        cells[5].SetCanWayPointType(AllEnum.GameWayPointCanWalkType.Poratl);
        cells[10].SetCanWayPointType(AllEnum.GameWayPointCanWalkType.Jump);
        Set(level, "wayPoints", cells);
        Set(level, "int_StartPosIndex", 0);
        // 3 is the column count, which is the index step between rows in the layout above.
        Set(level, "int_LevelGirdPlus", 3);
        // 5 is the length of the right program 3 3 6 7 8.
        Set(level, "rightWayCount", 5);
        // Cell 0 is at the origin, so the character starts at (0, 0, 0), matching
        // int_StartPosIndex 0.
        Set(level, "v3_CharacterStartPos", cells[0].transform.localPosition);

        Set(level, "levelPickUp", cells[10].gameObject.AddComponent<GameLevelPickUp>());
        GameLevelJiGuan jiGuan = cells[1].gameObject.AddComponent<GameLevelJiGuan>();
        Set(jiGuan, "wayPoints_Open", new[] { cells[4] });
        Set(level, "levelJiGuan", new[] { jiGuan });
        GameLevelFly fly = cells[2].gameObject.AddComponent<GameLevelFly>();
        // The index and the transform must name the same cell, here 11; the portal below does the
        // same with 9.
        Set(fly, "int_TargetIndex", 11);
        Set(fly, "tr_Target", cells[11].transform);
        Set(level, "levelFly", new[] { fly });
        GameLevelPortal portal = cells[5].gameObject.AddComponent<GameLevelPortal>();
        Set(portal, "int_TargetIndex", 9);
        Set(portal, "tr_Target", cells[9].transform);
        Set(level, "levelPortal", new[] { portal });

        ButterflysController butterflies = Add<ButterflysController>("Butterflys", level.transform);
        Set(butterflies, "butterflyControllers", new ButterflyController[0]);
        Set(level, "butterflysController", butterflies);
        Set(level, "tr_Butterflys", butterflies.transform);
        GameNormalSetRandom falling = level.gameObject.AddComponent<GameNormalSetRandom>();
        Set(falling, "go_FallingStoneDoor", Engine.Prefab(() => Add<GameFallingAnim>("FallingStoneDoor").gameObject));
        Set(level, "gameNormalSetRandom", falling);
        Set(level, "gameEndlessCells", new GameEndlessCell[0]);
        // x = 1 is the middle of the three columns (x 0 to 2).
        Set(level, "CameraPos", new Vector3(1, 6, -3));
        Set(level, "CameraRot", new Vector3(55, 0, 0));
        Set(level, "ViewSize", 40f);
        return level.gameObject;
    }

    /// <summary>FixVillages/FixVillage_n: a village model with its repair clips.</summary>
    static GameObject FixVillage(int index)
    {
        FixVillageAnim village = Add<FixVillageAnim>("FixVillage_" + index);
        Animation anim = village.gameObject.AddComponent<Animation>();
        // Every repair and idle clip lasts 3 s.
        foreach (string clip in new[] { "Idle", "Fix", "Fix1", "Fix2", "Fix3", "Idle1", "Idle2", "Idle3", "Idle4" }) anim[clip].length = 3f;
        Set(village, "anim", anim);
        // 15 is the highest index RegisterAll registers, so only FixVillage_15 gets the particles.
        if (index == 15)
        {
            // The last villages (16 to 19) share this model; the last one is repaired by element balls.
            FixParticleController particles = Add<FixParticleController>("FixParticles", village.transform);
            // Four element balls, all ending at (0, 2, 0).
            ElementBallController[] balls = new ElementBallController[4];
            for (int i = 0; i < balls.Length; i++)
            {
                balls[i] = Add<ElementBallController>("ElementBall" + (i + 1), particles.transform);
                Set(balls[i], "v3_EndPos", new Vector3(0, 2, 0));
            }
            Set(particles, "elementBallsController", balls);
            // The inner Set fills explosionSystem before the controller is stored in the particle
            // controller.
            Set(particles, "explosionController", Set(Add<ExplosionController>("Explosion", particles.transform), "explosionSystem", new ParticleSystem[2]));
            Set(particles, "windRotateController", Set(Add<WindRotateController>("WindRotate", particles.transform), "windRotateSystem", new ParticleSystem[2]));
            Set(particles, "erekiBallsController", new[] { Add<ErekiBallController>("ErekiBall", particles.transform) });
        }
        return village.gameObject;
    }
}
