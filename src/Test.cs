/*
 * Opens a WebSocket to a configurable URL and appends connection events and incoming messages to a
 * log string. Every frame, that log is copied into a UI text. Connect must run first, because
 * Send, SendFunction and Close all use the socket it creates. Connect and Close run on thread-pool
 * tasks rather than the Unity main thread.
 */
using UnityEngine;
using UnityEngine.UI;
using WebSocketSharp;

public class Test : MonoBehaviour
{
    WebSocket ws;
    string str_log;
    [SerializeField]
    InputField input_Msg;
    [SerializeField]
    Text txt_Info;
    [SerializeField]
    string url = "ws://192.168.4.1:8266";

    public void Connect()
    {        
        ws = new WebSocket(url);
        // Handlers are attached before the connect task starts, so the open event is not missed.
        ws.OnOpen += (sender, e) =>
        {
            str_log += "Connect\n";            
        };
        ws.OnMessage += (sender, e) =>
        {
            str_log += e.Data;            
        };
        ws.OnError += (sender, e) =>
        {
            str_log += "\tError -->" + e.Message;            
        };
        ws.OnClose += (sender, e) =>
        {
            str_log += "\tClose --> " + e.Reason;
        };
        System.Threading.Tasks.Task.Run(ws.Connect);
    }
    private void Update()
    {
        // The log only grows, so the whole text is reassigned every frame.
        txt_Info.text = str_log;
    }
    public void Send()
    {
        if (!string.IsNullOrEmpty(input_Msg.text))
        {
            // A carriage return ends each message, and empty input sends nothing.
            ws.Send(input_Msg.text + "\r");
        }
    }
    public void SendFunction(string function)
    {
        ws.Send(function + "\r");
    }

    public void Close()
    {
        System.Threading.Tasks.Task.Run(ws.Close);
    }
}
