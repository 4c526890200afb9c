using System.Linq;
using SolraLio;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>The link to the magic stone, with the device stand-in on loopback.</summary>
public class StoneTests
{
    static T Find<T>() where T : Object { return Object.FindObjectOfType<T>(); }

    /// <summary>The player on MainUI's login screen, with the stone at port.</summary>
    static void OpenLogin(int port)
    {
        Program.Start(Scene.NewRun(), Scene.Url(port));
        Program.Run("scene MainUI");
        Engine.Run(0.2f);
        Assert.Equal("UILogin", Scene.Screen);
    }

    /// <summary>
    /// Returns once the link is up and the age screen shows; callers dispose the stone.
    /// </summary>
    static MagicStoneServer Connected()
    {
        MagicStoneServer stone = Scene.Stone();
        OpenLogin(stone.Port);
        Program.Click("UILoginOperationManager.OnBtnHaveMagicStoneClick");
        Assert.True(Scene.RunLive(() => Scene.Screen == "UISetAge", 5f));
        return stone;
    }

    static int Heartbeats(MagicStoneServer stone) { lock (stone.Received) return stone.Received.Count(c => c == "0"); }

    [Fact]
    public void ConnectGoesOnWhenTheStoneAnswersAndFailsWithoutOne()
    {
        using (MagicStoneServer first = Connected())
        {
            // Connecting sends the password and then "nodes()".
            Assert.Contains(GlobalVariable.WebSocket_Password, first.Received);
            Assert.Contains("nodes()", first.Received);
        }
        // Nothing listens on a fresh free port, so connecting fails and a retry fails again. Once
        // a stone starts on that port, Reconnect succeeds.
        int port = Scene.FreePort();
        OpenLogin(port);
        Program.Click("UILoginOperationManager.OnBtnHaveMagicStoneClick");
        Assert.True(Scene.RunLive(() => Scene.Screen == "UIConnectingFail", 5f));
        Assert.Equal("clicked Btn_Return", Program.Click("UIConnectingFailOperationManager.OnBtnReturnClick"));
        Assert.True(Scene.RunLive(() => Scene.Screen == "UILogin", 1f));
        Program.Click("UILoginOperationManager.OnBtnHaveMagicStoneClick");
        Assert.True(Scene.RunLive(() => Scene.Screen == "UIConnectingFail", 5f));
        using MagicStoneServer stone = Scene.Stone(port);
        Assert.Equal("clicked Btn_Reconnect", Program.Click("UIConnectingFailOperationManager.OnBtnReconnectClick"));
        Assert.True(Scene.RunLive(() => Scene.Screen == "UIConnectingSuccess", 5f));
    }

    [Fact]
    public void HeartbeatLossOpensTheWifiCheckThatRecoversOrEndsInTheQuitPanel()
    {
        using MagicStoneServer stone = Connected();
        // On the main menu, 2 to 4 heartbeats arrive over 3 real seconds.
        Program.Click("UISetAgeOperationManager.OnBtn5Click");
        Assert.True(Scene.RunLive(() => Scene.Screen == "UIMain", 2f));
        int beats = Heartbeats(stone);
        Scene.RunLive(() => false, 3f);
        Assert.InRange(Heartbeats(stone) - beats, 2, 4);

        GameObject panel = (GameObject)Build.Get(Find<UIWIFICheck>(), "go_Menu");
        // A silent stone opens the check panel and stops game time. When it answers again, the
        // panel closes within 9.5 seconds and selects Btn_Start.
        stone.Silent = true;
        Assert.True(Scene.RunLive(() => panel.activeSelf, 5f));
        Assert.Equal(0f, Time.timeScale);
        stone.Silent = false;
        Assert.True(Scene.RunLive(() => !panel.activeSelf, 9.5f));
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("Btn_Start", EventSystem.current.currentSelectedGameObject.name);

        // While the stone stays silent, the quit panel follows the check panel, and exactly 3 more
        // password sends, one per reconnect, arrive.
        stone.Silent = true;
        Assert.True(Scene.RunLive(() => panel.activeSelf, 6f));
        UIWIFICheckOperationManager check = Find<UIWIFICheckOperationManager>();
        GameObject quitPanel = (GameObject)Build.Get(check, "go_WIFIClose");
        int connects = stone.Received.Count(c => c == GlobalVariable.WebSocket_Password);
        Assert.True(Scene.RunLive(() => quitPanel.activeSelf, 11f));
        Assert.True(Scene.RunLive(() => stone.Received.Count(c => c == GlobalVariable.WebSocket_Password) - connects == 3, 2f));
        Program.Click("UIWIFICheckOperationManager.OnBtnQuitClick");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void StoneTapPressesTheSelectedButtonRunsTheLaidBlocksWithTheirLightsAndLowPowerShowsTheNotice()
    {
        using MagicStoneServer stone = Connected();
        // The age screen selects Btn_4, so a tap sets the age to 4.
        Assert.Equal("Btn_4", EventSystem.current.currentSelectedGameObject.name);
        stone.Tap();
        Assert.True(Scene.RunLive(() => Scene.Screen == "UIMain", 2f));
        Assert.Equal(4, MD.userInfoData.userAge);

        // Loads level 1 directly, lays blocks 3 and 8, and taps. The stone must then receive
        // "error(2)" and "led_go(1)".
        MD.gameLevelIndex = 1;
        MD.currentLevelData = MD.levelConfigData.LevelConfig[1];
        GameSceneController.LoadScene(GameSceneController.SceneType.MainGame);
        Assert.True(Scene.RunLive(() => Engine.ActiveScene == "MainGame", 3f));
        Scene.RunLive(() => false, 2f);
        stone.Lay(3, 8);
        Scene.RunLive(() => false, 0.2f);
        stone.Tap();
        Assert.True(Scene.RunLive(() => { lock (stone.Received) return stone.Received.Contains("error(2)"); }, 5f));
        lock (stone.Received) Assert.Contains("led_go(1)", stone.Received);

        GameObject notice = (GameObject)Build.Get(Find<UILowPower>(), "go_Menu");
        stone.LowPower();
        Assert.True(Scene.RunLive(() => notice.activeSelf, 2f));
    }

    [Fact]
    public void ExitScreenStopsTheLinkAndItsButtonQuits()
    {
        using MagicStoneServer stone = Connected();
        // The exit message ends the game and drops the link. After 0.5 seconds to settle, no
        // heartbeats arrive over the next 2.
        MsgSystemHandler.BroadCastUIMsg(new ALNOZOMsg(ALNOZOMsgEnum.UIType.UIExitGame.ToString()));
        Engine.Tick(0.02f);
        Assert.Equal(AllEnum.GameStatus.GameEnd, MD.gameStatus);
        Assert.False(ALNOZOWebSocket.Instance.IsConnectingSuccess());
        Scene.RunLive(() => false, 0.5f);
        int beats = Heartbeats(stone);
        Scene.RunLive(() => false, 2f);
        Assert.Equal(beats, Heartbeats(stone));
        Assert.Equal("clicked Btn_Exit", Program.Click("UIExitGameOperationManager.OnBtnExitGameClick"));
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void DeviceConsoleSendsTheTypedLineAndShowsTheReplies()
    {
        using MagicStoneServer stone = Scene.Stone();
        // Connects the developer console, then types the password into Input_Msg and sends it; the
        // reply shows in txt_Info.
        Program.Start(Scene.NewRun(), Scene.Url(stone.Port));
        Program.Run("scene Developer");
        Engine.Tick(0.02f);
        Program.Click("Test.Connect");
        UnityEngine.UI.Text info = (UnityEngine.UI.Text)Build.Get(Find<Test>(), "txt_Info");
        Assert.True(Scene.RunLive(() => info.text != null && info.text.Contains("Connect"), 3f));
        Program.Run("type Input_Msg " + GlobalVariable.WebSocket_Password);
        Program.Click("Test.Send");
        Assert.True(Scene.RunLive(() => info.text.Contains("Stone connected"), 3f));
    }
}
