/*
 * Drives the opening by game time alone, checking which scene is active at fixed moments. The
 * first test follows Start, then Splash with its logo fading in and out, the Go button, and the
 * story audio, and ends in Loading with no engine errors. The second test shows the Go button
 * refusing a click at 5 seconds, accepting one at 10, jumping straight to Loading and recording a
 * skip event.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The opening, from the first scene to Loading, as the player runs it.</summary>
public class OpeningTests
{
    static T Find<T>() where T : Object { return Object.FindObjectOfType<T>(); }

    [Fact]
    public void SplashThenStoryThenLoading()
    {
        Program.Start(Scene.NewRun(), "ws://127.0.0.1:1");
        // Start is active at 0.9 seconds and Splash by 1.1 seconds.
        Engine.Run(0.9f);
        Assert.Equal("Start", Engine.ActiveScene);
        Engine.Run(0.2f);
        Assert.Equal("Splash", Engine.ActiveScene);
        Image logo = (Image)Build.Get(Find<SplashManager>(), "img_Logo");
        Engine.Run(1.5f);
        // The logo is mostly visible at 2.6 seconds and gone by 5.1 seconds.
        Assert.True(logo.color.a > 0.5f);
        Engine.Run(2.5f);
        Assert.True(logo.color.a < 0.01f);
        Engine.Run(6f);
        Button go = (Button)Build.Get(Find<InitUIManager>(), "btn_Go");
        Assert.True(go.isActiveAndEnabled && go.interactable);
        // The story still plays in Splash after 80 more seconds.
        Engine.Run(80f);
        Assert.Equal("Splash", Engine.ActiveScene);
        Assert.True(((AudioSource)Build.Get(Find<AudioStoryManager>(), "audioStorySource")).isPlaying);
        Assert.True(Scene.RunUntil(() => Engine.ActiveScene != "Splash", 8f));
        Assert.Equal("Loading", Engine.ActiveScene);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void GoButtonSkipsTheStoryOnceShown()
    {
        Program.Start(Scene.NewRun(), "ws://127.0.0.1:1");
        Engine.Run(5f);
        Assert.Equal("Btn_Go can't be pressed now", Program.Click("InitUIManager.OnBtnClick"));
        Engine.Run(5f);
        Assert.Equal("clicked Btn_Go", Program.Click("InitUIManager.OnBtnClick"));
        Engine.Tick(0.02f);
        Assert.Equal("Loading", Engine.ActiveScene);
        // The last analytics event recorded ends with the skip entry.
        Assert.EndsWith("开场动画=跳过", TalkingDataGA.Events[TalkingDataGA.Events.Count - 1]);
    }
}
