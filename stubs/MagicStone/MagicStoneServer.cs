// Stand-in for the magic stone (the device): a WebSocket server on loopback that answers as the
// game expects of the stone. It checks the password against its own setting, answers
// "Stone connected", answers each heartbeat "0", answers "nodes()" with its blocks as a JSON array,
// and prints every command it gets (so a person sees the LEDs). The blocks, taps, low power and
// silence are set by its owner (the console, or a test). It is served by .NET's HttpListener:
// websocket-sharp's server loses or aborts a frame that a client sends at once on opening, as the
// game sends its password.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

public class MagicStoneServer : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    readonly object sync = new object();
    readonly List<Session> sessions = new List<Session>();
    int[] blocks = new int[0];

    public string Password { get; }
    public int Port { get; }
    /// <summary>While silent the stone answers nothing, heartbeats and connects included (the WiFi drops).</summary>
    public bool Silent { get; set; }
    /// <summary>Every command received, in order.</summary>
    public List<string> Received { get; } = new List<string>();
    public Action<string> Print { get; set; } = Console.WriteLine;

    public MagicStoneServer(int port, string password)
    {
        Port = port;
        Password = password;
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
    }

    public void Start()
    {
        listener.Start();
        Task.Run(AcceptLoop);
    }

    public void Stop()
    {
        lock (sync) foreach (Session session in sessions) session.Socket.Abort();
        listener.Close();
    }

    public void Dispose() { Stop(); }

    /// <summary>Lays blocks on the stone: the connected game gets the new array.</summary>
    public void Lay(params int[] codes)
    {
        lock (sync) blocks = codes.ToArray();
        Broadcast(BlocksJson());
    }

    public void Tap() { Broadcast("taped"); }
    public void LowPower() { Broadcast("lowpower"); }

    public string BlocksJson()
    {
        lock (sync) return "[" + string.Join(",", blocks) + "]";
    }

    void Broadcast(string text)
    {
        List<Session> open;
        lock (sync) open = sessions.Where(s => s.Authenticated).ToList();
        foreach (Session session in open) session.Reply(text);
    }

    async Task AcceptLoop()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = await listener.GetContextAsync(); }
            catch (Exception) { return; }
            if (!context.Request.IsWebSocketRequest)
            {
                context.Response.StatusCode = 400;
                context.Response.Close();
                continue;
            }
            HttpListenerWebSocketContext socketContext = await context.AcceptWebSocketAsync(null);
            Session session = new Session(socketContext.WebSocket);
            lock (sync) sessions.Add(session);
            _ = Task.Run(() => Receive(session));
        }
    }

    async Task Receive(Session session)
    {
        byte[] buffer = new byte[4096];
        try
        {
            while (session.Socket.State == WebSocketState.Open)
            {
                StringBuilder text = new StringBuilder();
                WebSocketReceiveResult result;
                do
                {
                    result = await session.Socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                    if (result.MessageType == WebSocketMessageType.Close)
                    {
                        await session.Socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None);
                        return;
                    }
                    text.Append(Encoding.UTF8.GetString(buffer, 0, result.Count));
                } while (!result.EndOfMessage);
                string answer = Answer(session, text.ToString().TrimEnd('\r', '\n'));
                if (answer != null) session.Reply(answer);
            }
        }
        catch (Exception) { }
        finally { lock (sync) sessions.Remove(session); }
    }

    string Answer(Session session, string command)
    {
        lock (sync) Received.Add(command);
        Print("stone got: " + command);
        if (Silent) return null;
        if (!session.Authenticated)
        {
            if (command != Password) return "Password error";
            session.Authenticated = true;
            return "Stone connected";
        }
        if (command == "0") return "0";
        if (command == "nodes()") return BlocksJson();
        if (command.StartsWith("led_go(")) Print("LED " + command.Substring(7).TrimEnd(')') + " green");
        else if (command.StartsWith("error(")) Print("LED " + command.Substring(6).TrimEnd(')') + " red");
        else if (command == "led(0)") Print("LEDs off");
        return null;
    }

    class Session
    {
        public readonly WebSocket Socket;
        public bool Authenticated;
        readonly object sending = new object();

        public Session(WebSocket socket) { Socket = socket; }

        public void Reply(string text)
        {
            lock (sending)
            {
                if (Socket.State != WebSocketState.Open) return;
                try { Socket.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(text)), WebSocketMessageType.Text, true, CancellationToken.None).Wait(); }
                catch (Exception) { }
            }
        }
    }
}
