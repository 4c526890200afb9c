/*
 * Builds a minimal MainUI holding only StoneNetMessageController and a MsgSystemCenter subscribed
 * to StoneNetInfo alone. It then sends block arrays through the message handler and reads back
 * MD.finalOperations.
 */
using SolraLio;
using UnityEngine;
using Xunit;

/// <summary>The stone's block arrays, as they arrive through MsgSystemCenter into StoneNetMessageController.</summary>
public class StoneMessageTests
{
    static void LoadMainUI()
    {
        Scene.NewRun();
        Scene.Load("MainUI", () =>
        {
            Build.Add<StoneNetMessageController>("StoneNetMessageController");
            MsgSystemCenter center = Build.Add<MsgSystemCenter>("MsgSystemCenter");
            Build.Set(center, "uiTypeMsgs", new ALNOZOMsgEnum.UIType[0]);
            Build.Set(center, "netInfoTypeMsgs", new[] { ALNOZOMsgEnum.NetInfoType.StoneNetInfo });
        });
    }

    static int[] Send(string data)
    {
        // Starts from the sentinel 99, so an unchanged result shows the message left the
        // operations alone.
        MD.finalOperations = new int[] { 99 };
        MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.StoneNetInfo.ToString(), data));
        Engine.Tick(0.02f);
        return MD.finalOperations;
    }

    [Fact]
    public void StoneArrayKeepsValidCodesAndDropsOrClearsInvalidOnes()
    {
        LoadMainUI();
        Assert.Equal(new[] { 3, 4, 5, 6, 7, 8 }, Send("[3,4,5,6,7,8]"));
        // A trailing invalid code is dropped, but one before a valid code or a lone 2 clears the
        // whole array.
        Assert.Equal(new[] { 3, 5 }, Send("[3,5,9]"));
        Assert.Empty(Send("[3,9,5]"));
        Assert.Empty(Send("[2]"));
        Assert.Equal(new[] { 99 }, Send(null));
        Assert.Empty(Engine.Errors);
    }
}
