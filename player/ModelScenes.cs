using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>The endless and random scenes: one level that MapGenerator fills with a new map, the cell prefab, and their screens.</summary>
public static partial class Scenes
{
    static void MainGameEndless()
    {
        // Only the canvas and UIManager of ModelScene's tuple are used here.
        var (_, _, _, canvas, uiManager) = ModelScene();
        UIGameEndlessWinOperationManager win = Screen<UIGameEndlessWin, UIGameEndlessWinOperationManager>(canvas, ALNOZOMsgEnum.UIType.UIGameWinEndless);
        Set(win, "txt_LevelCount", Add<Text>("Txt_LevelCount", win.transform));
        Set(win, "btn_GoOn", Button("Btn_GoOn", win.transform, win, "OnBtnGoOnClick"));
        Button("Btn_Return", win.transform, win, "OnBtnReturnClick");
        Set(win, "sps_Win", new Sprite[3]);

        // With linked: false, the guide's manager is not the screen's operationManager; go_Guide
        // and the buttons below tie it to the screen instead.
        UIGameRandomInGuideOperationManager guide = Screen<UIGameRandomInGuide, UIGameRandomInGuideOperationManager>(canvas, ALNOZOMsgEnum.UIType.UIRandomIn, linked: false);
        UIGameRandomInGuide guideScreen = guide.transform.parent.GetComponent<UIGameRandomInGuide>();
        // The rename comes after Screen has named the object "Menu" and set it as go_Menu, so
        // go_Menu and go_Guide are one object.
        guide.name = "FallingStoneGuide";
        Label(guide.gameObject);
        Set(guideScreen, "go_Guide", guide.gameObject);
        Set(guideScreen, "btn_StartRandomGame", Button("Btn_StartRandomGame", guide.transform, guide, "OnBtnStartRandomGameClick"));
        Button("Btn_Skip", guide.transform, guide, "OnBtnSkipClick");
        Set(guideScreen, "uiManager", uiManager);
    }

    static void MainGameRandom()
    {
        var (_, _, _, canvas, uiManager) = ModelScene();
        UIGameWinRandomOperationManager win = Screen<UIGameWinRandom, UIGameWinRandomOperationManager>(canvas, ALNOZOMsgEnum.UIType.UIGameWinRandom);
        UIGameWinEggModel eggs = Add<UIGameWinEggModel>("EggModel", win.transform);
        Set(win, "uiGameWinEggModel", eggs);
        Transform carousel = Obj("EggModels", eggs.transform).transform;
        Set(eggs, "tr_EggModels", carousel);
        // Egg1 to Egg3 start hidden; eggTransforms[i] is models[i].transform, so the two arrays
        // stay in step.
        GameEggModel[] models = new GameEggModel[3];
        Transform[] eggTransforms = new Transform[models.Length];
        for (int i = 0; i < models.Length; i++)
        {
            models[i] = Add<GameEggModel>("Egg" + (i + 1), carousel, false);
            eggTransforms[i] = models[i].transform;
        }
        Set(eggs, "gameEggModels", models);
        Set(eggs, "tr_Eggs", eggTransforms);
        Set(eggs, "canvansGroup_Empty", Add<CanvasGroup>("Empty", eggs.transform, false));
        // A linear curve from 0 at time 0 to 1 at time 1.
        Set(eggs, "animCurve_Empty", new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1)));
        // Nine medal slots, the same count as the medal sprites below and the medals in
        // Achievements.
        Set(eggs, "go_Medals", new GameObject[9]);
        GameMagicBangModel bang = Add<GameMagicBangModel>("MagicBang", eggs.transform);
        Animation bangAnim = bang.gameObject.AddComponent<Animation>();
        bangAnim["Hit"].length = 1.5f;
        Set(bang, "anim", bangAnim);
        Set(eggs, "magicBangModel", bang);
        UIGameWinMedal medal = Add<UIGameWinMedal>("Medal", eggs.transform, false);
        Set(medal, "sps_Medals", new Sprite[9]);
        Set(medal, "txt_MedalCount", Add<Text>("Txt_MedalCount", medal.transform));
        Set(eggs, "uiGameWinMedal", medal);
        UIGameWinEggEnd end = Add<UIGameWinEggEnd>("EggEnd", eggs.transform, false);
        Set(end, "txt_MedalCount", Add<Text>("Txt_MedalCount", end.transform));
        // The end panel's return calls the win manager's handler, not one of its own.
        Set(end, "btn_Return", Button("Btn_Return", end.transform, win, "OnBtnReturnClick"));
        Set(eggs, "uiGameWinEggEnd", end);

        // Not linked, like the falling-stone guide in MainGameEndless.
        UIGameRandomTeachingOperationManager teaching = Screen<UIGameRandomTeaching, UIGameRandomTeachingOperationManager>(canvas, ALNOZOMsgEnum.UIType.UiRandomTeaching, linked: false);
        UIGameRandomTeaching teachingScreen = teaching.transform.parent.GetComponent<UIGameRandomTeaching>();
        teaching.name = "RandomTeaching";
        Label(teaching.gameObject);
        Set(teachingScreen, "go_Teaching", teaching.gameObject);
        Set(teachingScreen, "btn_StartRandomGame", Button("Btn_StartRandomGame", teaching.transform, teaching, "OnBtnStartRandomGameClick"));
        Button("Btn_Skip", teaching.transform, teaching, "OnBtnSkipClick");
        Set(teachingScreen, "uiManager", uiManager);
    }

    /// <summary>
    /// A game scene whose level is generated: the level controller (the camera and character it
    /// moves, its grids, butterflies and the falling-stone door), swapmap_EndLess, MapGenerator with
    /// the cell prefab, the pool of plats and grids, and the box of the Medium and Hard maps.
    /// </summary>
    static (GameController, GameModelController, GameLevelController, Transform canvas, UIManager uiManager) ModelScene()
    {
        var (controller, model, character, camera, canvas, uiManager) = GameScene();
        GameLevelController level = Add<GameLevelController>("Level");
        Set(level, "levelAudioManager", level.gameObject.AddComponent<GameLevelAudioManager>());
        GameObject grids = Obj("WayGrids", level.transform);
        Set(level, "go_WayGrids", grids);
        Set(level, "tr_Character", character.transform);
        // Child 0 of Action is the model, as in MainGame.
        Set(level, "tr_Child", ((GameCharacterAction)Get(character, "characterAction")).transform.GetChild(0));
        Set(level, "camera_Main", camera);
        Set(level, "CameraTransform", camera.transform);
        Set(level, "CameraRot", new Vector3(55, 0, 0));
        ButterflysController butterflies = Add<ButterflysController>("Butterflys", level.transform);
        Set(butterflies, "butterflyControllers", new ButterflyController[0]);
        Set(level, "butterflysController", butterflies);
        Set(level, "tr_Butterflys", butterflies.transform);
        GameNormalSetRandom falling = level.gameObject.AddComponent<GameNormalSetRandom>();
        Set(falling, "go_FallingStoneDoor", Engine.Prefab(() => Add<GameFallingAnim>("FallingStoneDoor").gameObject));
        Set(falling, "gameLevelWayPoints", new List<GameLevelWayPoint>());
        Set(level, "gameNormalSetRandom", falling);
        // Here the model gets gameLevelController, while MainGame sets gameLevelsController.
        Set(model, "gameLevelController", level);

        Add<swapmap_EndLess>("swapmap_EndLess");
        MapGenerator map = Add<MapGenerator>("MapGenerator");
        Set(map, "gameLevelController", level);
        // Cell is passed as the factory of the cell prefab.
        Set(map, "go_Cell", Engine.Prefab(Cell));
        Set(map, "tr_Cells", Obj("Cells", map.transform).transform);
        GameObjectPool pool = Add<GameObjectPool>("GameObjectPool");
        Set(pool, "Grid", Engine.Prefab(() => Obj("Grid")));
        Set(pool, "Plat", Engine.Prefab(() => Add<GameLevelWayPoint>("Plat").gameObject));
        Set(map, "gameObjectPool", pool);
        Set(map, "tr_Plats", Obj("Plats", map.transform).transform);
        // This is the same WayGrids object the level holds as go_WayGrids, so the map's grids end
        // up under the level.
        Set(map, "tr_WayGrids", grids.transform);
        GameLevelPickUp box = Add<GameLevelPickUp>("PickUp", map.transform);
        Set(map, "levelPickUp", box);
        return (controller, model, level, canvas, uiManager);
    }

    /// <summary>
    /// An endless cell: its way point (which every prop slot also sets), the ground pieces, five
    /// obstacles (three trees first), the target, the egg, the box and butterflies of a target cell.
    /// </summary>
    static GameObject Cell()
    {
        GameEndlessCell cell = Add<GameEndlessCell>("Cell");
        // One way point on the cell root; every prop slot below is given this same one.
        GameLevelWayPoint point = cell.gameObject.AddComponent<GameLevelWayPoint>();
        Set(cell, "gameLevelWayPoint", point);
        Set(cell, "go_Obstacles", new GameObject[5]);
        Set(cell, "go_TargetsRandom", new GameObject[4]);
        // Eight slots; each sets a field named after it, e.g. "cell_1BackProp" or
        // "cell_2ForwardLeftProp".
        foreach (string slot in new[] { "1Back", "1Forward", "1Left", "1Right", "2BackLeft", "2BackRight", "2ForwardLeft", "2ForwardRight" })
        {
            GameEndlessCell_12DirectionProp prop = Add<GameEndlessCell_12DirectionProp>("Cell" + slot + "Prop", cell.transform);
            Set(prop, "go_PropsCanWalk", new GameObject[2]);
            Set(prop, "go_PropsCanNotWalk", new GameObject[5]);
            Set(prop, "gameLevelWayPoint", point);
            Set(cell, "cell_" + slot + "Prop", prop);
        }
        GameObject egg = Obj("Egg", cell.transform, false);
        Set(cell, "go_Egg", egg);
        Set(cell, "tr_Egg", egg.transform);
        Set(cell, "particlesGetEgg", new ParticleSystem[2]);
        Set(cell, "gameLevelPickUp", Add<GameLevelPickUp>("PickUp", cell.transform));
        ButterflysController butterflies = Add<ButterflysController>("Butterflys", cell.transform);
        Set(butterflies, "butterflyControllers", new ButterflyController[0]);
        Set(cell, "butterflysController", butterflies);
        return cell.gameObject;
    }
}
