using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a new run of the engine in a data folder of the test's own and builds objects as a scene does.</summary>
static class Scene
{
    public static string NewRun()
    {
        string folder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        Restart(folder);
        return folder;
    }

    /// <summary>A new run of the game in that data folder: the engine and the game's static state start again.</summary>
    public static void Restart(string folder)
    {
        // The old run's link ends with it, as the process of a real run would; the socket threads
        // of earlier runs must not wait for the thread pool.
        if (ALNOZOWebSocket.Instance != null) ALNOZOWebSocket.Instance.DisConnectAsync();
        System.Threading.ThreadPool.SetMinThreads(32, 32);
        Engine.Reset(folder, typeof(MD).Assembly);
    }

    /// <summary>Runs frames until the condition holds, at most seconds of game time; false if it never did.</summary>
    public static bool RunUntil(Func<bool> condition, float seconds)
    {
        for (float t = 0; t < seconds; t += 1f / 30f)
        {
            if (condition()) return true;
            Engine.Tick(1f / 30f);
        }
        return condition();
    }

    /// <summary>As RunUntil, in real time: for waits on the stone over loopback.</summary>
    public static bool RunLive(Func<bool> condition, float seconds)
    {
        System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        double last = 0;
        while (!condition())
        {
            double now = clock.Elapsed.TotalSeconds;
            if (now > seconds) return condition();
            Engine.Tick((float)(now - last));
            last = now;
            System.Threading.Thread.Sleep(10);
        }
        return true;
    }

    /// <summary>A device stand-in on a free loopback port.</summary>
    public static MagicStoneServer Stone(int port = 0)
    {
        if (port == 0) port = FreePort();
        MagicStoneServer stone = new MagicStoneServer(port, GlobalVariable.WebSocket_Password) { Print = line => { } };
        stone.Start();
        return stone;
    }

    public static int FreePort()
    {
        System.Net.Sockets.TcpListener listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        listener.Start();
        int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public static string Url(int port) { return "ws://127.0.0.1:" + port; }

    /// <summary>The screen showing.</summary>
    public static string Screen { get { return UIBase.curretnUI ? UIBase.curretnUI.uiType.ToString() : "-"; } }

    /// <summary>Loads a scene named name whose objects build makes, as the scene file would.</summary>
    public static void Load(string name, Action build)
    {
        Engine.RegisterScene(name, build);
        Engine.LoadScene(name);
    }
}
