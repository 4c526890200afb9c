// Stand-in for the Unity engine's runtime services: Time, Input (fed by the start), Debug (standard
// output), Application, PlayerPrefs (kept in a file in the data folder), Screen, Resources and
// scene management.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale = 1f;

        internal static void ResetClock()
        {
            time = deltaTime = unscaledDeltaTime = realtimeSinceStartup = 0f;
            frameCount = 0;
            timeScale = 1f;
        }

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            // Grows only by the dt the loop passes in, so it follows the simulated frames; Unity's
            // realtimeSinceStartup is wall-clock time.
            realtimeSinceStartup += dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly bool[] mouseHeld = new bool[3], mouseDown = new bool[3], mouseUp = new bool[3];
        public static Vector3 mousePosition;
        public static Touch[] touches = new Touch[0];

        internal static void Clear()
        {
            down.Clear(); up.Clear();
            Array.Clear(mouseHeld, 0, 3); Array.Clear(mouseDown, 0, 3); Array.Clear(mouseUp, 0, 3);
            touches = new Touch[0];
        }

        /// <summary>The start taps a key: down this frame, up the next.</summary>
        public static void PressKey(KeyCode key) { down.Add(key); }
        public static void PressMouse(int button, Vector3 position) { mousePosition = position; mouseDown[button] = mouseHeld[button] = true; }
        public static void ReleaseMouse(int button, Vector3 position) { mousePosition = position; mouseUp[button] = mouseHeld[button]; mouseHeld[button] = false; }

        internal static void EndFrame()
        {
            up.Clear();
            up.UnionWith(down);
            down.Clear();
            Array.Clear(mouseDown, 0, 3);
            Array.Clear(mouseUp, 0, 3);
        }

        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool GetMouseButton(int button) { return mouseHeld[button]; }
        public static bool GetMouseButtonDown(int button) { return mouseDown[button]; }
        public static bool GetMouseButtonUp(int button) { return mouseUp[button]; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
        public static void LogException(Exception exception) { Console.Error.WriteLine("Exception: " + exception); }
    }

    public static class Application
    {
        public static string persistentDataPath = Path.GetTempPath();
        public static string version = "1.0";

        public static void Quit()
        {
            Console.WriteLine("[Application] Quit");
            Engine.Quit();
        }

        /// <summary>There is no browser here: the address is printed and kept.</summary>
        public static readonly List<string> OpenedURLs = new List<string>();
        public static void OpenURL(string url)
        {
            OpenedURLs.Add(url);
            Console.WriteLine("[Application] OpenURL " + url);
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        internal static void Load()
        {
            values.Clear();
            if (!File.Exists(FilePath)) return;
            foreach (string line in File.ReadAllLines(FilePath))
            {
                int tab = line.IndexOf('\t');
                if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
            }
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, values.Select(p => p.Key + "\t" + p.Value));
        }

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        /// <summary>
        /// Writes the whole file on every SetInt, while Unity keeps changes in memory until Save or
        /// quit.
        /// </summary>
        public static void SetInt(string key, int value) { values[key] = value.ToString(CultureInfo.InvariantCulture); Save(); }
        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;
        }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public static class Screen
    {
        public static int sleepTimeout = SleepTimeout.SystemSetting;
        public static int width = 1920;
        public static int height = 1080;
    }

    /// <summary>Immediate-mode GUI: nothing is drawn here.</summary>
    public static class GUILayout { public static void Label(string text) { } }

    public static class QualitySettings { public static int masterTextureLimit; }

    public static class Resources
    {
        public static Object Load(string path) { return Engine.LoadResource(path); }
        /// <summary>
        /// The type argument is ignored here, while Unity returns only an asset of the requested
        /// type at that path.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance) { return Load(path); }
        public static ResourceRequest LoadAsync(string path) { return new ResourceRequest(path); }
        public static ResourceRequest LoadAsync(string path, Type type) { return new ResourceRequest(path); }
        public static AsyncOperation UnloadUnusedAssets() { AsyncOperation done = new AsyncOperation(); done.Complete(); return done; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { name = Engine.ActiveScene }; }
        public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName, null); }
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation operation = new AsyncOperation();
            Engine.RequestScene(sceneName, operation);
            return operation;
        }
    }
}
