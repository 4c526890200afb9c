/*
 * Tests the endless and random modes by playing generated maps through the real menus and
 * comparing the screens and saved data that follow. Each test begins with a new run from MainUI,
 * then reaches a game scene either through the endless menu's buttons or through TestScript.
 * WayProgram reads the current map from swapmap_EndLess.Instance and turns its right way into
 * block codes. Run sends those codes as a StoneNetInfo message, taps, and waits for the game
 * screen to give way. Game state lives in statics such as MD and the map singleton, so every check
 * reads whichever map is current at that moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataClass;
using SolraLio;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The endless and random modes: generated maps played as the player opens them.</summary>
public class ModelTests
{
    /// <summary>
    /// Returns an active loaded object of type T, or null when there is none.
    /// </summary>
    static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }
    /// <summary>
    /// Reads a member by name through Build.Get and casts it; a wrong T throws
    /// InvalidCastException.
    /// </summary>
    static T Field<T>(object owner, string name) { return (T)Build.Get(owner, name); }
    static swapmap_EndLess Map { get { return swapmap_EndLess.Instance; } }

    /// <summary>
    /// Broadcasts the text as a StoneNetInfo message, then runs one 0.02-second frame before the
    /// caller's next step.
    /// </summary>
    static void Stone(string data)
    {
        MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.StoneNetInfo.ToString(), data));
        Engine.Tick(0.02f);
    }

    /// <summary>Lays the blocks, taps, and runs until a screen other than the game's shows.</summary>
    static string Run(IEnumerable<int> blocks)
    {
        // Blocks 3, 6 and 8 are sent as "[3,6,8]", and "taped" then starts the run.
        Stone("[" + string.Join(",", blocks) + "]");
        Stone("taped");
        // Fails the test if the screen is still UIGame after 40 seconds of game time.
        Assert.True(Scene.RunUntil(() => Scene.Screen != "UIGame", 40f));
        return Scene.Screen;
    }

    /// <summary>MainUI after loading the player's data, with every level at three stars.</summary>
    static void MainUI()
    {
        Program.Start(Scene.NewRun(), "ws://127.0.0.1:1");
        Program.Run("scene MainUI");
        Engine.Run(0.2f);
        // Set after the 0.2-second run, so these values overwrite the ones just loaded.
        foreach (LevelData level in MD.levelConfigData.LevelConfig) level.levelStarsCount = 3;
    }

    /// <summary>MainGame_Endless at a difficulty, opened by its button on the endless menu; the falling-stone guide seen that many times.</summary>
    static void OpenEndless(string button, int guideTimes = 0)
    {
        MainUI();
        // Stores how many times the guide has already been seen before the mode opens; the default
        // of 0 means never.
        SaveLoadFileTool.SaveUserWatchRandomInGuideTimeData(guideTimes);
        EndlessMenu(button);
    }

    /// <summary>From the login screen (no stone here) to the main menu, the endless menu and the difficulty's button.</summary>
    static void EndlessMenu(string button)
    {
        // A successful click returns text starting with "clicked"; each screen gets 0.1 seconds
        // before the next click.
        Assert.StartsWith("clicked", Program.Click("UILoginOperationManager.OnBtnTeachVideoClick"));
        Engine.Run(0.1f);
        Assert.StartsWith("clicked", Program.Click("UIMainOperationManager.OnBtnEndlessClick"));
        Engine.Run(0.1f);
        Assert.StartsWith("clicked", Program.Click("UIGameEndlessBtn.OnBtnClick", button));
        // Allows up to 5 seconds for the scene, then waits 2.5 seconds, the same wait used after
        // each Go On.
        Assert.True(Scene.RunUntil(() => Engine.ActiveScene == "MainGame_Endless", 5f));
        Engine.Run(2.5f);
    }

    /// <summary>MainGame_Random as the developer script opens it.</summary>
    static void OpenRandom()
    {
        // Calls the developer button's handler on a fresh TestScript object, with no developer
        // scene loaded.
        new GameObject("TestScript").AddComponent<TestScript>().GameRandomModel();
        Assert.True(Scene.RunUntil(() => Engine.ActiveScene == "MainGame_Random", 5f));
        Engine.Run(2.5f);
    }

    /// <summary>
    /// Gives the cell's position in the map's way-point array, or -1 when the cell is not in it;
    /// rows are GetGoStraght_GridPlus entries long.
    /// </summary>
    static int IndexOf(GameObject cell) { return Array.IndexOf(Map.GetMapWayPoint(), cell.GetComponent<GameLevelWayPoint>()); }

    /// <summary>
    /// The blocks that walk the map's right way (its random-in positions, start to target) by the
    /// level controller's steps, with a pick-up on each egg when asked, then the pick-up at the
    /// target. Each step must be a forward, left or right move that stays in its row or column.
    /// </summary>
    static List<int> WayProgram(bool eggs = false)
    {
        // Moving straight changes the index by width.
        int width = Map.GetGoStraght_GridPlus();
        // The sign of a sideways step is -1 in Random mode or at Easy level, and +1 otherwise.
        int side = MD.gameModel == AllEnum.GameModel.Random || MD.gameLevel == AllEnum.GameLevel.Easy ? -1 : 1;
        // The facings are numbered 0 to 3 in turning order, so stepping one facing up or down the
        // list is a quarter turn.
        int[] steps = { width, side, -width, -side };
        List<GameObject> way = Map.GetRandomInPosition();
        List<int> program = new List<int>();
        // The walk starts facing +width.
        int facing = 0;
        for (int i = 1; i < way.Count; i++)
        {
            int from = IndexOf(way[i - 1]), to = IndexOf(way[i]);
            // Gives -1 when the two cells are not one straight or sideways step apart.
            int face = Array.IndexOf(steps, to - from);
            // A sideways step must stay in its row. With width 5, index 4 to 5 is +1 but crosses
            // from row 0 to row 1, so it is rejected.
            Assert.True(face >= 0 && (face % 2 == 0 || from / width == to / width));
            // Facing 0 and stepping -side gives face 3 and turn 3, so the block is 6. Stepping
            // +width next gives (0-3+4)%4 = 1, so the block is 7. A turn of 2 would mean walking
            // back.
            int turn = (face - facing + 4) % 4;
            Assert.NotEqual(2, turn);
            program.Add(turn == 0 ? 3 : turn == 3 ? 6 : 7);
            facing = face;
            // The egg pick-up goes right after the move onto that cell.
            if (eggs && way[i].GetComponent<GameLevelWayPoint>().CanGetEgg()) program.Add(8);
        }
        // The program holds one block per move, one per egg when eggs is true, and a final 8.
        program.Add(8);
        return program;
    }

    [Fact]
    public void EndlessMapsOfEachDifficultyAreWonByTheirRightProgramAndGoOnBuildsANewOne()
    {
        // Plays the first map at each difficulty, each from a new run, so the count reads "1" both
        // times. The guide is marked as already seen the full number of times.
        foreach (string difficulty in new[] { "EndlessMedium", "EndlessEasy" })
        {
            OpenEndless(difficulty, GlobalVariable.ShowRandomGuideTimes);
            Assert.Equal("UIGameWinEndless", Run(WayProgram()));
            Assert.Equal("1", Field<Text>(Find<UIGameEndlessWinOperationManager>(), "txt_LevelCount").text);
        }

        // Keeps the old array so the test can check that Go On replaces it.
        GameLevelWayPoint[] first = Map.GetMapWayPoint();
        Assert.StartsWith("clicked", Program.Click("UIGameEndlessWinOperationManager.OnBtnGoOnClick"));
        Engine.Run(2.5f);
        Assert.Equal("UIGame", Scene.Screen);
        Assert.NotSame(first, Map.GetMapWayPoint());
        Assert.Equal("UIGameWinEndless", Run(WayProgram()));
        Assert.Equal("2", Field<Text>(Find<UIGameEndlessWinOperationManager>(), "txt_LevelCount").text);

        // Plays a third map without its final pick-up and expects the lose screen, then wins the
        // same map after Replay; WayProgram reads the current map.
        Program.Click("UIGameEndlessWinOperationManager.OnBtnGoOnClick");
        Engine.Run(2.5f);
        List<int> wrong = WayProgram();
        wrong.RemoveAt(wrong.Count - 1);
        Assert.Equal("UIConnect", Run(wrong));
        Program.Click("UIGameLoseOperationManager.OnBtnReplayClick");
        Assert.True(Scene.RunUntil(() => Scene.Screen == "UIGame", 1f));
        Assert.Equal("UIGameWinEndless", Run(WayProgram()));

        // Back to the menu and into endless again: a new count.
        Assert.StartsWith("clicked", Program.Click("UIGameEndlessWinOperationManager.OnBtnReturnClick"));
        // Return leads back to the login screen; the stars are set to three again before the
        // endless menu is walked.
        Assert.True(Scene.RunUntil(() => Scene.Screen == "UILogin", 8f));
        foreach (LevelData level in MD.levelConfigData.LevelConfig) level.levelStarsCount = 3;
        EndlessMenu("EndlessEasy");
        Assert.Equal("UIGameWinEndless", Run(WayProgram()));
        // The level count restarts at 1 on a new entry.
        Assert.Equal("1", Field<Text>(Find<UIGameEndlessWinOperationManager>(), "txt_LevelCount").text);
    }

    [Fact]
    public void TheFallingStoneDoorLandsOnTheChosenRoundAndLeadsIntoRandomMode()
    {
        OpenEndless("EndlessEasy");
        // Finds the first cell on the right way that can enter the falling-stone door, or null
        // when this map has none.
        Func<GameObject> door = () => Map.GetRandomInPosition().FirstOrDefault(c => c.GetComponent<GameLevelWayPoint>().CanEnterFallingStoneDoor());
        // Wins map after map until one has the door, failing after LevelEndlessRandomCount rounds.
        for (int round = 0; door() == null; round++)
        {
            Assert.True(round < GlobalVariable.LevelEndlessRandomCount);
            Assert.Equal("UIGameWinEndless", Run(WayProgram()));
            Program.Click("UIGameEndlessWinOperationManager.OnBtnGoOnClick");
            Engine.Run(2.5f);
        }
        Assert.NotNull(door().GetComponentInChildren<GameFallingAnim>());

        // The guide shows the first times; a tap on the stone presses its start button.
        Assert.Equal(1, MD.userInfoData.ShowRandomInGuideTimes);
        Assert.True(Field<GameObject>(Find<UIGameRandomInGuide>(), "go_Guide").activeSelf);
        // The game waits in GameEnd while the guide shows; the tap closes the guide and moves the
        // game to GameIdle.
        Assert.Equal(AllEnum.GameStatus.GameEnd, MD.gameStatus);
        Stone("taped");
        Assert.False(Field<GameObject>(Find<UIGameRandomInGuide>(), "go_Guide").activeSelf);
        Assert.Equal(AllEnum.GameStatus.GameIdle, MD.gameStatus);

        // Move i of the program ends on way[i], so the first d blocks reach way[d]. For a door at
        // way[3], the program is the first three moves and then 8.
        List<int> toDoor = WayProgram().Take(Map.GetRandomInPosition().IndexOf(door())).ToList();
        toDoor.Add(8);
        Stone("[" + string.Join(",", toDoor) + "]");
        Stone("taped");
        Assert.True(Scene.RunUntil(() => Engine.ActiveScene == "MainGame_Random", 30f));
        Assert.Equal(AllEnum.GameModel.Random, MD.gameModel);
    }

    [Fact]
    public void RandomModeTeachesFirstVisitsCollectsEggsAndItsWinSavesMedalPieces()
    {
        // The teaching panel holds the game in GameEnd until its start button is clicked.
        MainUI();
        OpenRandom();
        UIGameRandomTeaching teaching = Find<UIGameRandomTeaching>();
        Assert.True(Field<GameObject>(teaching, "go_Teaching").activeSelf);
        Assert.Equal(AllEnum.GameStatus.GameEnd, MD.gameStatus);
        Assert.StartsWith("clicked", Program.Click("UIGameRandomTeachingOperationManager.OnBtnStartRandomGameClick"));
        Assert.Equal(AllEnum.GameStatus.GameIdle, MD.gameStatus);

        // Eggs picked up on a losing run are put back.
        List<int> eggs = WayProgram(eggs: true);
        // Counts the map's eggs before any run.
        int count = Map.GetMapWayPoint().Count(p => p.CanGetEgg());
        // The first 8 is the first egg's pick-up. For [3,7,8,3,8], the test runs [3,7,8], which
        // has no final pick-up and so loses.
        Assert.Equal("UIConnect", Run(eggs.Take(eggs.IndexOf(8) + 1)));
        Assert.Equal(1, MD.gameRandomEggCount);
        Program.Click("UIGameLoseOperationManager.OnBtnReplayClick");
        Assert.True(Scene.RunUntil(() => Scene.Screen == "UIGame", 1f));
        Assert.Equal(0, MD.gameRandomEggCount);

        Assert.Equal("UIGameWinRandom", Run(eggs));
        // Rolls whose first egg gives a medal piece.
        UnityEngine.Random.InitState(1);
        // After the win, every egg on the map is counted.
        Assert.Equal(count, MD.gameRandomEggCount);
        Image counter = Field<Image>(Find<UIGameEggCountPan>(), "img_EggCount");
        // The counter's sprite is entry count of sp_Counts.
        Assert.Same(Field<Sprite[]>(Find<UIGameEggCountPan>(), "sp_Counts")[count], counter.sprite);
        // The win screen holds one GameEggModel for each egg.
        Assert.Equal(count, Find<UIGameWinEggModel>().GetComponentsInChildren<GameEggModel>().Length);
        UIGameWinEggEnd end = Find<UIGameWinRandomOperationManager>().GetComponentInChildren<UIGameWinEggEnd>(true);
        // Allows up to 10 seconds of game time per egg before the end panel must show.
        Assert.True(Scene.RunUntil(() => end.gameObject.activeSelf, 10f * count));
        string won = Field<Text>(end, "txt_MedalCount").text;
        // Sums all three piece fields over every medal; the won text must equal that sum.
        int pieces = MD.userInfoData.medals.Sum(m => m.piece1 + m.piece2 + m.piece3);
        Assert.NotEqual("0", won);
        Assert.Equal(won, pieces.ToString());

        Assert.StartsWith("clicked", Program.Click("UIGameWinRandomOperationManager.OnBtnReturnClick"));
        Assert.True(Scene.RunUntil(() => Engine.ActiveScene == "MainUI", 5f));
        Engine.Run(0.2f);
        // The total is unchanged after returning to MainUI, and the achievement screen shows the
        // same number.
        Assert.Equal(pieces, MD.userInfoData.medals.Sum(m => m.piece1 + m.piece2 + m.piece3));
        Program.Click("UILoginOperationManager.OnBtnTeachVideoClick");
        Engine.Run(0.1f);
        Program.Click("UIMainOperationManager.OnBtnAchievementClick");
        Engine.Run(0.1f);
        Assert.Equal(won, Field<Text>(Find<UIAchievementOperationManager>(), "txt_CurrentPieces").text);

        // The teaching shows on the first visits only.
        SaveLoadFileTool.SaveUserWatchRandomTeachingTimeData(GlobalVariable.ShowRandomGuideTimes);
        // With the teaching marked as seen, it stays hidden and the game starts in GameIdle.
        OpenRandom();
        Assert.False(Field<GameObject>(Find<UIGameRandomTeaching>(), "go_Teaching").activeSelf);
        Assert.Equal(AllEnum.GameStatus.GameIdle, MD.gameStatus);
    }

    [Fact]
    public void EveryMapJoinsStartToTargetByItsRightWay()
    {
        MainUI();
        // Generates 30 maps for each of three mode and level pairs, calling CreateMap directly
        // rather than playing.
        foreach (var (model, level) in new[] { (AllEnum.GameModel.Endless, AllEnum.GameLevel.Easy),
            (AllEnum.GameModel.Endless, AllEnum.GameLevel.Medium), (AllEnum.GameModel.Random, AllEnum.GameLevel.Hard) })
        {
            MD.gameModel = model;
            MD.gameLevel = level;
            // The scene name comes from the enum name, for example "MainGame_Endless".
            Program.Run("scene MainGame_" + model);
            Engine.Run(0.1f);
            for (int n = 0; n < 30; n++)
            {
                MapGenerator.Instance.CreateMap();
                Engine.Tick(0.02f);
                GameLevelWayPoint[] points = Map.GetMapWayPoint();
                List<GameObject> way = Map.GetRandomInPosition();
                Assert.Equal(Map.GetStartWayPointIndex(), IndexOf(way[0]));
                Assert.All(way, c => Assert.True(c.GetComponent<GameLevelWayPoint>().CanWalk()));
                // No cell appears twice on the way.
                Assert.Equal(way.Count, way.Distinct().Count());
                // The map has exactly one pick-up cell, and it is the last cell of the way.
                Assert.Same(way.Last().GetComponent<GameLevelWayPoint>(), Assert.Single(points, p => p.CanPickUp()));
                Assert.InRange(Map.GetRightWayCount(), 1, 8);
                // The right-way count equals moves plus eggs plus one. A 5-cell way with 1 egg
                // gives 4 + 1 + 1 = 6.
                Assert.Equal(Map.GetRightWayCount(), WayProgram(eggs: true).Count);
                int eggs = points.Count(p => p.CanGetEgg());
                // Random maps carry 1 to 3 eggs; endless maps carry none.
                Assert.InRange(eggs, model == AllEnum.GameModel.Random ? 1 : 0, model == AllEnum.GameModel.Random ? 3 : 0);
                // Eggs lie only on inner cells of the way, never on the start or the target.
                Assert.All(points.Where(p => p.CanGetEgg()), p => Assert.Contains(p.gameObject, way.Skip(1).SkipLast(1)));
            }
        }
    }
}
