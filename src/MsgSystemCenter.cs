/*
 * Subscribes to the message bus for inspector-chosen UI and network message names while enabled,
 * and dispatches what arrives. UIMessage matches each message's type string to a UI panel
 * singleton and forwards the message to its GoHandler. NetMessage cleans the socket payload,
 * handles the stone heartbeat marker, then sends stone commands to StoneNetMessageController or a
 * win to GameController. MsgSystemHandler is the sending side, broadcasting a message on the UI or
 * network channel. A message reaches this class only if its type name was listed in the inspector
 * arrays.
 */
using UnityEngine;
using UnityEngine.UI;

public class MsgSystemCenter : MonoBehaviour
{
    /// <summary>
    /// Enum names serve as event keys; a type missing from these arrays is never subscribed, and
    /// its branch below is never reached.
    /// </summary>
    [SerializeField] private ALNOZOMsgEnum.UIType[] uiTypeMsgs;
    [SerializeField] private ALNOZOMsgEnum.NetInfoType[] netInfoTypeMsgs;

    /// <summary>
    /// Every subscription uses the same delegates that OnDisable removes, so enabling and disabling
    /// stay balanced; an override must call the base method.
    /// </summary>
    protected virtual void OnEnable()
    {
        for (int i = 0; i < uiTypeMsgs.Length; i++)
        {
            MsgSystem.AddEvent(MsgType.UIMessage, uiTypeMsgs[i].ToString(), UIMessage);
        }


        for (int i = 0; i < netInfoTypeMsgs.Length; i++)
        {
            MsgSystem.AddEvent(MsgType.NetMessage,netInfoTypeMsgs[i].ToString() , NetMessage);
        }
    }

    protected virtual void OnDisable()
    {
        for (int i = 0; i < uiTypeMsgs.Length; i++)
        {
            MsgSystem.RemoveEvent(MsgType.UIMessage, uiTypeMsgs[i].ToString(), UIMessage);
        }
        
        for (int i = 0; i < netInfoTypeMsgs.Length; i++)
        {
            MsgSystem.RemoveEvent(MsgType.NetMessage ,netInfoTypeMsgs[i].ToString(), NetMessage);
        }
    }

    /// <summary>
    /// Matches on enum names turned into strings; the first equal branch wins, and a type with no
    /// branch is ignored.
    /// </summary>
    public void UIMessage(string eType, SolraLio.ALNOZOMsg msg)
    {
        if (msg.type == ALNOZOMsgEnum.UIType.UILogin.ToString())
        {
            UILogin.Instance.GoHandler(MsgType.UIMessage.ToString() ,msg);
        }
        
        else if (msg.type == ALNOZOMsgEnum.UIType.UIConnecting.ToString())
        {
            UIConnecting.Instance.GoHandler(MsgType.UIMessage.ToString(),msg);
        }
        
        else if (msg.type == ALNOZOMsgEnum.UIType.UIConnectingFail.ToString())
        {
            UIConnectingFail.Instance.GoHandler(MsgType.UIMessage.ToString(),msg);
        }
        
        else if (msg.type == ALNOZOMsgEnum.UIType.UIConnectingSuccess.ToString())
        {
            UIConnectingSuccess.Instance.GoHandler(MsgType.UIMessage.ToString(),msg);
        }
        
        else if (msg.type == ALNOZOMsgEnum.UIType.UIShop.ToString())
        {
            UIShop.Instance.GoHandler(MsgType.UIMessage.ToString(),msg);
        }
        
        else if (msg.type == ALNOZOMsgEnum.UIType.UIParentsSetting.ToString())
        {
            UIParentsSetting.Instance.GoHandler(MsgType.UIMessage.ToString(),msg);
        }
        
        else if (msg.type == ALNOZOMsgEnum.UIType.UIExitGame.ToString())
        {
            UIExitGame.Instance.GoHandler(MsgType.UIMessage.ToString(),msg);
        }
        
        else if (msg.type == ALNOZOMsgEnum.UIType.UIMain.ToString())
        {
            UIMain.Instance.GoHandler(MsgType.UIMessage.ToString(),msg);
        }
        
        else if (msg.type == ALNOZOMsgEnum.UIType.UILevelSelect.ToString())
        {
            UILevelSelect.Instance.GoHandler(MsgType.UIMessage.ToString(),msg);
        }
        
        else if (msg.type == ALNOZOMsgEnum.UIType.UIGame.ToString())
        {
            UIGame.Instance.GoHandler(MsgType.UIMessage.ToString(),msg);
        }
        
        else if (msg.type == ALNOZOMsgEnum.UIType.UIGameWin.ToString())
        {
            // The generic win message picks a panel by the current game model; a model outside
            // these three cases does nothing.
            switch (MD.gameModel)
            {
                   //普通模式
                case AllEnum.GameModel.Normal:
                    UIGameWin.Instance.GoHandler(MsgType.UIMessage.ToString(),msg);
                    break;
                    //无尽模式
                case AllEnum.GameModel.Endless:
                    UIGameEndlessWin.Instance.GoHandler(MsgType.UIMessage.ToString(),msg);
                    break;
                    //随机模式
                case AllEnum.GameModel.Random:
                    UIGameWinRandom.Instance.GoHandler(MsgType.UIMessage.ToString(),msg);
                    break;
            }
        }
        
        else if (msg.type == ALNOZOMsgEnum.UIType.UIGameWin_FixVillage.ToString())
        {
            UIGameWin_FixVillage.Instance.GoHandler(MsgType.UIMessage.ToString(),msg);
        }
        
        else if (msg.type == ALNOZOMsgEnum.UIType.UIHelp.ToString())
        {
            UIHelp.Instance.GoHandler(MsgType.UIMessage.ToString(),msg);
        }
        
        else if (msg.type == ALNOZOMsgEnum.UIType.UIPassGame.ToString())
        {
            UIPassGame.Instance.GoHandler(MsgType.UIMessage.ToString(),msg);
        }
        
        else if (msg.type == ALNOZOMsgEnum.UIType.UIWhatIsMagicStone.ToString())
        {
            UIWhatIsMagicStone.Instance.GoHandler(MsgType.UIMessage.ToString(),msg);
        }
        
        else if (msg.type == ALNOZOMsgEnum.UIType.UIGameEndless.ToString())
        {
            UIGameEndless.Instance.GoHandler(MsgType.UIMessage.ToString(),msg);
        }
        
        else if (msg.type == ALNOZOMsgEnum.UIType.UIAchievement.ToString())
        {
            UIAchievement.Instance.GoHandler(MsgType.UIMessage.ToString(),msg);
        }
        
        else if (msg.type == ALNOZOMsgEnum.UIType.UISetAge.ToString())
        {
            UISetAge.Instance.GoHandler(MsgType.UIMessage.ToString(),msg);
        }
        
        else if (msg.type == ALNOZOMsgEnum.UIType.UIGameWinEndless.ToString())
        {
            // The endless and random win types reach the same panels directly, whatever the game
            // model.
            UIGameEndlessWin.Instance.GoHandler(MsgType.UIMessage.ToString(),msg);
        }
        
        else if (msg.type == ALNOZOMsgEnum.UIType.UIGameWinRandom.ToString())
        {
            UIGameWinRandom.Instance.GoHandler(MsgType.UIMessage.ToString(),msg);
        }
    }
    
    
    public void NetMessage(string eType ,SolraLio.ALNOZOMsg msg)
    {
        // Logs every network message before any filtering.
        Debug.Log("type->" + msg.type + "\ndata-> " + msg.data);
        //过滤石头文件
        var _data = (string) msg.data ?? string.Empty;
        if (string.IsNullOrEmpty(_data) == false)
        {
            // A heartbeat marker without an LED marker is cut out and restarts the heartbeat
            // timeout; then every '>' is removed and the ends trimmed, so "taped>\n" becomes
            // "taped".
            if (_data.Contains(GlobalVariable.StoneHeartBeat) && _data.Contains(GlobalVariable.StoneLed) == false)
            {
                _data = _data.Replace(GlobalVariable.StoneHeartBeat, string.Empty);
                StoneNetMessageController.Instance.StoneHeartBeatTimeOutHandler();
            }
            _data = _data.Replace(">", string.Empty).Trim();
        } 
        
        
        
        //当socket接受到消息
        if (msg.type == ALNOZOMsgEnum.NetInfoType.StoneNetInfo.ToString())
        {
            // These checks are substring tests in order, so a payload holding both "taped" and
            // brackets is handled as a tap.
            if (_data.Contains("taped"))
            {
                StoneNetMessageController.Instance.Stone_Taped();
            }
            else if (_data.Contains("Stone connected"))
            {
                // On connect, marks the socket connected, then checks Wi-Fi, refreshes data and
                // starts the heartbeat and its timeout, in that order.
                ALNOZOWebSocket.Instance.ConnectingSuccess();
                StoneNetMessageController.Instance.Stone_WIFICheck();
                StoneNetMessageController.Instance.Stone_RefreshData();
                StoneNetMessageController.Instance.StoneHeartBeatHandler();
                StoneNetMessageController.Instance.StoneHeartBeatTimeOutHandler();
            }
            else if (_data.Contains("[") && _data.Contains("]"))
            {
                // A bracketed payload is passed whole, after the cleaning above, to Stone_Update.
                StoneNetMessageController.Instance.Stone_Update(_data);
            }
            else if (_data.Contains("lowpower"))
            {
                StoneNetMessageController.Instance.Stone_LowPower();
            }
        }
        
        
        //当服务器送到过关消息
        else if (msg.type == ALNOZOMsgEnum.NetInfoType.GameWin.ToString())
        {
            // The payload is not read for a win message.
            GameController.Instance.GameWin();
        }
    }
}

public class MsgSystemHandler
{

    /// <summary>
    /// The type string inside arg picks the UIMessage branch that handles it.
    /// </summary>
    public static void BroadCastUIMsg(SolraLio.ALNOZOMsg arg)
    {
        MsgSystem.Broadcast(MsgType.UIMessage, arg);
    }

    public static void BroadCastNetMsg(SolraLio.ALNOZOMsg arg)
    {
        MsgSystem.Broadcast(MsgType.NetMessage, arg);
    }
}
