/*
 * Drives MainGame levels end to end. OpenLevel starts the program in a new or reused save folder,
 * passes through MainUI and Loading into MainGame with age and level preset. Stone feeds in
 * messages the way a connected stone's would arrive, and Run lays a block program, taps and waits
 * for the run to leave the game screen. The tests then read private state through Field and check
 * teaching, countdown stars, wins and saving, analytics, pause, and the moving tiles. Every test
 * calls OpenLevel first, because the assertions read the level, age and save folder it sets.
 */
using System.Linq;
using SolraLio;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Playing levels of MainGame as the player opens them, with the stone's messages as they arrive.</summary>
public class GameTests
{
    static T Find<T>() where T : Object { return Object.FindObjectOfType<T>(); }
    /// <summary>
    /// Reads a non-public field by name through Build.Get and casts it; a mismatched T throws
    /// InvalidCastException.
    /// </summary>
    static T Field<T>(object owner, string name) { return (T)Build.Get(owner, name); }

    /// <summary>
    /// Wraps data as a StoneNetInfo broadcast. The single 0.02 s tick lets frame-driven code act on
    /// it before the caller's next check. Both block lists and "taped" go through here.
    /// </summary>
    static void Stone(string data)
    {
        MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.StoneNetInfo.ToString(), data));
        Engine.Tick(0.02f);
    }

    /// <summary>MainGame at a level, entered from MainUI through Loading; input open.</summary>
    static string OpenLevel(int index, int age = 0, string folder = null)
    {
        // No stone is served at this address, so the stone's messages reach the game only through
        // Stone.
        Program.Start(folder ?? Scene.NewRun(), "ws://127.0.0.1:1");
        Program.Run("scene MainUI");
        Engine.Run(0.2f);
        // Age, level index and level data are set after MainUI has run and before LoadScene, so
        // MainGame starts with them. LevelConfig[index] makes the index zero-based.
        MD.userInfoData.userAge = age;
        MD.gameLevelIndex = index;
        MD.currentLevelData = MD.levelConfigData.LevelConfig[index];
        GameSceneController.LoadScene(GameSceneController.SceneType.MainGame);
        // Loading comes first, and up to 3 s are allowed to reach MainGame; the 2 s after that let
        // the level finish setting up before input.
        Assert.True(Scene.RunUntil(() => Engine.ActiveScene == "MainGame", 3f));
        Engine.Run(2f);
        // The village test passes this path back as folder to reopen the same save at index 59.
        return Application.persistentDataPath;
    }

    /// <summary>Lays the blocks, taps, and runs until the run has ended on a screen other than the game's.</summary>
    static string Run(string blocks)
    {
        // Returns the screen shown after the run. The tests expect UIConnect for a lost run and
        // UIGameWin or UIGameWin_FixVillage for a won one; 30 s bounds the character's walk.
        Stone(blocks);
        Stone("taped");
        Assert.True(Scene.RunUntil(() => Scene.Screen != "UIGame", 30f));
        return Scene.Screen;
    }

    /// <summary>
    /// The waypoint the character stands on, read from the level controller's int_CurrentIndex and
    /// compared with indices into its wayPoints array.
    /// </summary>
    static int Index { get { return Field<int>(Field<GameLevelController>(Find<GameModelController>(), "gameLevelController"), "int_CurrentIndex"); } }

    [Fact]
    public void FirstLevelTeachesThenTheRightProgramWinsAndWrongOnesLose()
    {
        OpenLevel(0);
        // Index 0 opens with a teaching demo. Its start button stays disabled for up to 80 s, and
        // the status stays GameEnd until EndTeaching sets GameIdle.
        Button start = Field<Button>(Find<UITeachingPan>(), "Btn_StartGame");
        Engine.Run(1f);
        Assert.False(start.interactable);
        Assert.True(Scene.RunUntil(() => start.interactable, 80f));
        Assert.Equal(AllEnum.GameStatus.GameEnd, MD.gameStatus);
        Assert.StartsWith("clicked", Program.Click("UITeachingPan.EndTeaching"));
        Assert.Equal(AllEnum.GameStatus.GameIdle, MD.gameStatus);

        UIGameArrowItem[] arrows = Field<UIGameArrowItem[]>(Find<UIGameArrowsPan>(), "arrowItems");
        // Every program in this list loses: the run ends on UIConnect without a win, and the lose
        // screen's replay puts the character back on waypoint 0.
        foreach (string wrong in new[] { "[3,3]", "[3,6,7,7,8]", "[3,3,6,6,8]", "[3,3,6,8,8]", "[3,3,6,7,3,8]", "[6,8,7,3,3,6,8]" })
        {
            Assert.Equal("UIConnect", Run(wrong));
            Assert.False(MD.gameWin);
            Program.Click("UIGameLoseOperationManager.OnBtnReplayClick");
            Assert.True(Scene.RunUntil(() => Scene.Screen == "UIGame", 1f));
            Assert.Equal(0, Index);
        }

        // Laying the winning program shows five arrows, one per block, before any tap. 0.1 s after
        // the tap, the first arrow already shows its first green sprite and the character is on
        // waypoint 3; the win ends on waypoint 10.
        Stone("[3,3,6,7,8]");
        Assert.Equal(5, arrows.Count(a => Field<Image>(a, "img_Arrow").gameObject.activeSelf));
        Stone("taped");
        Engine.Run(0.1f);
        Image first = Field<Image>(arrows[0], "img_Arrow");
        Assert.Same(Field<Sprite[]>(arrows[0], "sp_Green")[0], first.sprite);
        Assert.Equal(3, Index);
        Assert.True(Scene.RunUntil(() => Scene.Screen == "UIGameWin", 30f));
        Assert.Equal(10, Index);
    }

    [Fact]
    public void CountdownDropsStarsAtTheAgesTimesAndEncouragesEveryTwoMinutes()
    {
        // With age 7, stars fall from 3 to 2 between 7.5 s and 9 s of this test's running, and to
        // 1 by 14 s. The counter counts up, reading 9" at 7.5 s.
        OpenLevel(1, age: 7);
        Text counter = Field<Text>(Find<UIGameTimeCountPan>(), "txt_CountDown");
        Engine.Run(7.5f);
        Assert.Equal("9\"", counter.text);
        Assert.Equal(3, MD.currentLevelStar);
        Engine.Run(1.5f);
        Assert.Equal(2, MD.currentLevelStar);
        Engine.Run(5f);
        Assert.Equal(1, MD.currentLevelStar);
        // The encourage panel starts hidden and appears when the counter reads 120", two minutes
        // in.
        UIEncouragePan encourage = Field<UIEncouragePan>(Find<UIGame>(), "encouragePan");
        Assert.False(encourage.gameObject.activeSelf);
        Assert.True(Scene.RunUntil(() => encourage.gameObject.activeSelf, 120f));
        Assert.Equal("120\"", counter.text);
    }

    [Fact]
    public void WinSavesStarsUnlocksTheNextAndEveryThirdLevelRepairsAVillage()
    {
        string folder = OpenLevel(1);
        Assert.Equal("UIGameWin", Run("[3,3,6,7,8]"));
        UIGameWinOperationManager win = Find<UIGameWinOperationManager>();
        // Index 1 is shown to the player as 2. Winning it saves it as passed with 3 stars and
        // unlocks index 2.
        Assert.Equal("2", Field<Text>(win, "txt_LevelIndex").text);
        Assert.True(MD.levelConfigData.LevelConfig[1].isPass);
        Assert.Equal(3, MD.levelConfigData.LevelConfig[1].levelStarsCount);
        Assert.False(MD.levelConfigData.LevelConfig[2].isLock);

        Program.Click("UIGameWinOperationManager.OnBtnReplayClick");
        Assert.True(Scene.RunUntil(() => Scene.Screen == "UIGame", 1f));
        Engine.Run(2f);
        // currentLevelData is pointed at index 1 again before the replay. A win after 45 s of
        // waiting still leaves 3 stars saved.
        MD.currentLevelData = MD.levelConfigData.LevelConfig[1];
        Engine.Run(45f);
        Assert.Equal("UIGameWin", Run("[3,3,6,7,8]"));
        Assert.Equal(3, MD.levelConfigData.LevelConfig[1].levelStarsCount);

        Program.Click("UIGameWinOperationManager.OnBtnNextLevelClick");
        Assert.True(Scene.RunUntil(() => Scene.Screen == "UIGame", 1f));
        Engine.Run(2f);
        Assert.Equal(2, MD.gameLevelIndex);
        // Index 2, the third level, wins onto the village-repair screen and spawns FixVillage_0;
        // next then moves on to index 3.
        Assert.Equal("UIGameWin_FixVillage", Run("[3,3,6,7,8]"));
        Engine.Run(1f);
        Assert.Equal("FixVillage_0(Clone)", Find<FixVillageAnim>().name);
        Program.Click("UIGameWin_FixVillageOperationManager.OnBtnNextLevelClick");
        Assert.True(Scene.RunUntil(() => Scene.Screen == "UIGame", 1f));
        Assert.Equal(3, MD.gameLevelIndex);

        // Index 59, the last of the 60 levels, also ends on village repair with every element ball
        // shown. Finish then leads to UIPassGame and back to MainUI.
        OpenLevel(59, folder: folder);
        Assert.Equal("UIGameWin_FixVillage", Run("[3,3,6,7,8]"));
        Engine.Run(1f);
        Assert.All(Object.FindObjectsOfType<ElementBallController>(), ball => Assert.True(ball.gameObject.activeSelf));
        Program.Click("UIGameWin_FixVillageOperationManager.OnBtnFinishClick");
        Assert.True(Scene.RunUntil(() => Scene.Screen == "UIPassGame", 1f));
        Program.Click("UIPassGameOperationManager.OnBtnPassGameClick");
        Assert.True(Scene.RunUntil(() => Engine.ActiveScene == "MainUI", 3f));
    }

    [Fact]
    public void AWinIsRecordedOnceAndAfterItsReplayPauseAndTheLossReplayTakeInputWhileTheCountdownHolds()
    {
        // Events are cleared so the counts cover this test alone. One win yields exactly one
        // mission begin event and one mission completed event for index 1.
        TalkingDataGA.Events.Clear();
        OpenLevel(1);
        Assert.Equal("UIGameWin", Run("[3,3,6,7,8]"));
        Assert.Single(TalkingDataGA.Events, e => e == "mission begin 第2关");
        Assert.Equal("mission completed 第2关", Assert.Single(TalkingDataGA.Events, e => e.StartsWith("mission completed")));

        // After the win's replay, pause and cancel still take input. The 1.1 s wait matches the
        // one after which the pause test sees time running again.
        Assert.StartsWith("clicked", Program.Click("UIGameWinOperationManager.OnBtnReplayClick"));
        Engine.Run(2f);
        Assert.StartsWith("clicked", Program.Click("UIGameOperationManager.OnBtnPauseClick"));
        Assert.StartsWith("clicked", Program.Click("UIGamePauseOperationManager.OnBtnCancelClick"));
        Engine.Run(1.1f);
        Assert.Equal("UIConnect", Run("[3,3,6,6,8]"));
        Text counter = Field<Text>(Find<UIGameTimeCountPan>(), "txt_CountDown");
        // The counter holds while the lose screen is up. 1.05 s after replay it is one higher than
        // at the loss, e.g. 12" becomes 13", so the count resumes rather than restarting.
        string atLoss = counter.text;
        Engine.Run(3f);
        Assert.Equal(atLoss, counter.text);
        Assert.StartsWith("clicked", Program.Click("UIGameLoseOperationManager.OnBtnReplayClick"));
        Engine.Run(1.05f);
        Assert.Equal(int.Parse(atLoss.TrimEnd('"')) + 1 + "\"", counter.text);
    }

    [Fact]
    public void PauseFreezesTimeCancelResumesAndOkReturnsToTheMenu()
    {
        OpenLevel(4);
        Program.Click("UIGameOperationManager.OnBtnPauseClick");
        Engine.Run(0.1f);
        // Pausing sets timeScale to 0 and holds the counter over 3 s; cancelling restores 1 within
        // 1.1 s and the count moves on.
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Find<UIGamePause>().IsUIGamePauseShow());
        Text counter = Field<Text>(Find<UIGameTimeCountPan>(), "txt_CountDown");
        string paused = counter.text;
        Engine.Run(3f);
        Assert.Equal(paused, counter.text);
        Program.Click("UIGamePauseOperationManager.OnBtnCancelClick");
        Engine.Run(1.1f);
        Assert.Equal(1f, Time.timeScale);
        Assert.NotEqual(paused, counter.text);

        Program.Click("UIGameOperationManager.OnBtnPauseClick");
        // OK leaves for MainUI and saves 4, the paused level's index, as ContinueLevelIndex.
        Program.Click("UIGamePauseOperationManager.OnBtnOKClick");
        Assert.True(Scene.RunUntil(() => Engine.ActiveScene == "MainUI", 3f));
        Assert.Equal(4, PlayerPrefs.GetInt("ContinueLevelIndex"));
    }

    [Fact]
    public void SwitchFlyPadAndPortalMoveTheCharacterToTheirTargets()
    {
        OpenLevel(1);
        GameLevelController level = Field<GameLevelController>(Find<GameModelController>(), "gameLevelController");
        GameLevelWayPoint[] cells = Field<GameLevelWayPoint[]>(level, "wayPoints");
        // cells[4] starts closed and is open once this program has run. The character reaches
        // waypoint 9 and, 2 s later, stands on it within 0.01.
        Assert.False(cells[4].CanWalk());
        Stone("[6,8,7,6,8]");
        Stone("taped");
        Assert.True(Scene.RunUntil(() => Index == 9, 20f));
        Assert.True(cells[4].CanWalk());
        Engine.Run(2f);
        Transform character = Find<GameCharacterController>().transform;
        Assert.True(Vector3.Distance(character.position, cells[9].transform.position) < 0.01f);

        // A fresh OpenLevel builds a new level, so the controller and waypoints are looked up
        // again.
        OpenLevel(1);
        level = Field<GameLevelController>(Find<GameModelController>(), "gameLevelController");
        cells = Field<GameLevelWayPoint[]>(level, "wayPoints");
        // This program ends with the character on waypoint 11, checked 2.5 s after Index reaches
        // it.
        Stone("[6,3,8]");
        Stone("taped");
        Assert.True(Scene.RunUntil(() => Index == 11, 10f));
        Engine.Run(2.5f);
        Assert.True(Vector3.Distance(Find<GameCharacterController>().transform.position, cells[11].transform.position) < 0.01f);

        // A short program whose last step works the switch has not won either.
        OpenLevel(1);
        Assert.Equal("UIConnect", Run("[6,8]"));
    }
}
