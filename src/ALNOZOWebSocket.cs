/*
 * Keeps one websocket-sharp connection to the magic stone. Connect builds a socket, hooks its
 * events and opens it on a background thread. OnOpen runs on the network side and only sets a
 * volatile flag; Update on the main thread clears that flag and asks StoneNetMessageController to
 * send the password. Text messages are broadcast as StoneNetInfo. ConnectingSuccess marks the link
 * ready until the current socket closes or DisConnectAsync clears the mark.
 */
using System.Threading;
using SolraLio;
using UnityEngine;
using WebSocketSharp;

/// <summary>
/// 与魔法石的WebSocket连接（单例，随GameManagers跨场景保留）。
/// 网络线程收到的每条文本都作为StoneNetInfo广播，由StoneNetMessageController的队列转回主线程。
/// </summary>
public class ALNOZOWebSocket : MonoBehaviour
{
    /// <summary>
    /// The first instance to wake is kept; a later one leaves Instance unchanged.
    /// </summary>
    private static ALNOZOWebSocket _Instance;

    public static ALNOZOWebSocket Instance
    {
        get
        {
            return _Instance;
        }
    }

    private WebSocket ws;
    //石头回复"Stone connected"之后为true，直到连接关闭
    private bool bool_IsConnectingSuccess = false;
    //连接已打开，等待发送密码
    private volatile bool bool_IsOpened = false;

    private void Awake()
    {
        if (_Instance == null)
        {
            _Instance = this;
        }
    }

    private void Update()
    {
        if (bool_IsOpened)
        {
            // Cleared before the call, so each open triggers one password send.
            bool_IsOpened = false;
            StoneNetMessageController.Instance.Connect_Password();
        }
    }

    /// <summary>
    /// 连接魔法石，连上后发送密码
    /// </summary>
    public void Connect()
    {
        WebSocket socket = new WebSocket(GlobalVariable.WebSocket_Url);
        // ws is set before the socket opens, so the handlers' ws == socket test treats this socket
        // as current.
        ws = socket;
        socket.OnOpen += (sender, e) =>
        {
            // 密码在主线程发送：OnOpen返回之前到达的回复，websocket-sharp在.NET上无法派发
            if (ws == socket)
            {
                bool_IsOpened = true;
            }
        };
        socket.OnMessage += (sender, e) =>
        {
            if (e.IsText)
            {
                MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.StoneNetInfo.ToString(), e.Data));
            }
        };
        socket.OnError += (sender, e) =>
        {
            Debug.Log("WebSocket Error --> " + e.Message);
        };
        socket.OnClose += (sender, e) =>
        {
            // 只有当前的连接关闭才算断开，重连时旧连接的关闭不影响新连接
            if (ws == socket)
            {
                bool_IsConnectingSuccess = false;
            }
        };
        // websocket-sharp的ConnectAsync/CloseAsync在.NET上不可用，改在后台线程中执行
        new Thread(socket.Connect) { IsBackground = true }.Start();
    }

    public void ConnectingSuccess()
    {
        bool_IsConnectingSuccess = true;
    }

    public bool IsConnectingSuccess()
    {
        return bool_IsConnectingSuccess;
    }

    /// <summary>
    /// 发送指令（以"\r"结尾）
    /// </summary>
    public void SendFunction(string function)
    {
        // A command sent while no socket is open is dropped without error.
        if (ws != null && ws.ReadyState == WebSocketState.Open)
        {
            ws.Send(function + "\r");
        }
    }

    public void DisConnectAsync()
    {
        // The flag is cleared at once rather than waiting for OnClose.
        bool_IsConnectingSuccess = false;
        if (ws != null)
        {
            new Thread(ws.Close) { IsBackground = true }.Start();
        }
    }

    /// <summary>
    /// 关闭当前连接后重新连接
    /// </summary>
    public void Reconnect()
    {
        DisConnectAsync();
        // Connect replaces ws immediately, while the old socket closes on its own thread.
        Connect();
    }
}
