/*
 * Test buttons that fake device input by broadcasting StoneNetInfo messages with the serialized
 * operations array or the fixed strings "taped" or "lowpower". Other buttons jump the login UI to
 * the connecting-success screen or lock the game UI.
 */
using LitJson;
using static ALNOZOMsgEnum;
using SolraLio;
using UnityEngine;

/// <summary>
/// 模拟按钮测试
/// </summary>
public class TestStoneClick : MonoBehaviour {
    [SerializeField]
    int[] operations;

    public void OnStonesClick()
    {
        // The operations array goes out as a JSON array, so {1,2} becomes "[1,2]".
        MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(NetInfoType.StoneNetInfo.ToString(), JsonMapper.ToJson(operations)));
    }

    public void OnTapedClick()
    {
        MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(NetInfoType.StoneNetInfo.ToString(), "taped"));
    }

    public void OnBtnTestClick()
    {
        UILogin.Instance.GoTo(UIType.UIConnectingSuccess);
    }

    public void OnBtnLockClick()
    {
        UIGame.Instance.Lock();
    }

    public void OnLowPowerClick()
    {
        MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(NetInfoType.StoneNetInfo.ToString(), "lowpower"));
    }
}
