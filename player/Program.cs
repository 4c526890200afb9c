using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part for the game. Settings: --stone ws://host:port (or STONE_URL)
/// and --data folder (or GAME_DATA). Reads typed commands from standard input; see Help.
/// </summary>
public static class Program
{
    const string Help = "commands: click <Type>.<Method> [arg] | type <object> <text> | key <KeyCode> | swipe left|right | scene <name> | wait <seconds> | show | quit";

    public static int Main(string[] args)
    {
        string stone = Setting(args, "--stone", "STONE_URL", "ws://127.0.0.1:3307");
        string data = Setting(args, "--data", "GAME_DATA", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "magic-stone-game"));
        Directory.CreateDirectory(data);
        Start(data, stone);
        Console.WriteLine("stone " + stone + ", data " + data);
        Console.WriteLine(Help);

        ConcurrentQueue<string> lines = new ConcurrentQueue<string>();
        bool inputEnded = false;
        new Thread(() =>
        {
            // Read from the raw stream: Console.In would hold the console's lock while it waits.
            StreamReader input = new StreamReader(Console.OpenStandardInput());
            string line;
            while ((line = input.ReadLine()) != null) lines.Enqueue(line);
            inputEnded = true;
        }) { IsBackground = true }.Start();

        Stopwatch clock = Stopwatch.StartNew();
        double last = 0, waitUntil = 0;
        while (!Engine.QuitRequested)
        {
            double now = clock.Elapsed.TotalSeconds;
            if (now >= waitUntil && lines.TryDequeue(out string line))
            {
                double wait = Run(line);
                waitUntil = now + wait;
                continue;
            }
            if (now >= waitUntil && inputEnded && lines.IsEmpty) Engine.Quit();
            Engine.Tick((float)(now - last));
            last = now;
            Thread.Sleep(16);
        }
        return 0;
    }

    static string Setting(string[] args, string flag, string variable, string fallback)
    {
        int i = Array.IndexOf(args, flag);
        if (i >= 0 && i + 1 < args.Length) return args[i + 1];
        return Environment.GetEnvironmentVariable(variable) ?? fallback;
    }

    /// <summary>A new run of the game: the stone setting, the data folder, the scenes, the first scene.</summary>
    public static void Start(string dataFolder, string stoneUrl)
    {
        Engine.Reset(dataFolder, typeof(MD).Assembly);
        GlobalVariable.WebSocket_Url = stoneUrl;
        Scenes.RegisterAll();
        Engine.LoadScene(Scenes.First);
    }

    /// <summary>Carries out one typed command; returns how long the next one waits (seconds).</summary>
    public static double Run(string line)
    {
        string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return 0;
        try
        {
            switch (words[0])
            {
                case "click": Console.WriteLine(Click(words[1], words.Length > 2 ? words[2] : null)); break;
                case "type": TypeInto(words[1], words.Length > 2 ? words[2] : ""); break;
                case "key": Input.PressKey(int.TryParse(words[1], out int code) ? (KeyCode)code : Enum.Parse<KeyCode>(words[1], true)); break;
                case "swipe": Swipe(words[1] == "left" ? -1 : 1); break;
                case "scene": UnityEngine.SceneManagement.SceneManager.LoadScene(words[1]); break;
                case "wait": return double.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture);
                case "show": Console.WriteLine(Show()); break;
                case "quit": Engine.Quit(); break;
                default: Console.WriteLine(Help); break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is ArgumentException || e is FormatException)
        {
            Console.WriteLine(Help);
        }
        return 0;
    }

    /// <summary>
    /// Presses the button the scene wires to Type.Method, as a tap on it would: only while it is
    /// showing, can be pressed and the event system takes input (the handler's own object may be
    /// hidden). A handler no button is wired to (a key or a swipe handler) is called directly on an
    /// active object. Where several objects hold the type, the argument names the object (or one
    /// above it); a number is the handler's argument.
    /// </summary>
    public static string Click(string handler, string argument = null)
    {
        string[] parts = handler.Split('.');
        bool isNumber = int.TryParse(argument, out int number);
        List<MonoBehaviour> targets = Engine.Roots().SelectMany(r => r.GetComponentsInChildren<MonoBehaviour>(true))
            .Where(b => b.GetType().Name == parts[0] && (argument == null || isNumber || Named(b.transform, argument))).ToList();
        Button button = Engine.Roots().SelectMany(r => r.GetComponentsInChildren<Button>(true))
            .Where(b => targets.Any(t => b.onClick.Targets(t, parts[1]))).OrderBy(b => b.interactable && b.isActiveAndEnabled ? 0 : 1).FirstOrDefault();
        if (button != null)
        {
            BaseInputModule input = EventSystem.current ? EventSystem.current.GetComponent<BaseInputModule>() : null;
            if (input == null || !input.enabled) return "input is off";
            return button.Press() ? "clicked " + button.name : button.name + " can't be pressed now";
        }
        MonoBehaviour target = targets.FirstOrDefault(b => b.isActiveAndEnabled);
        if (target == null) return "no active " + parts[0] + (isNumber || argument == null ? "" : " in " + argument);
        Engine.Call(target, parts[1], isNumber ? (object)number : null);
        return "called " + handler;
    }

    static bool Named(Transform t, string name)
    {
        for (; t != null; t = t.parent) if (t.gameObject.name == name) return true;
        return false;
    }

    static void TypeInto(string name, string text)
    {
        InputField field = Engine.Roots().SelectMany(r => r.GetComponentsInChildren<InputField>()).FirstOrDefault(f => f.name == name);
        if (field == null) Console.WriteLine("no input field " + name);
        else field.text = text;
    }

    /// <summary>A finger drag across half the screen, over three frames.</summary>
    static void Swipe(int direction)
    {
        Vector3 start = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        Input.PressMouse(0, start);
        Engine.Tick(1f / 30f);
        Input.mousePosition = start + new Vector3(direction * Screen.width / 4f, 0, 0);
        Engine.Tick(1f / 30f);
        Input.ReleaseMouse(0, Input.mousePosition);
    }

    /// <summary>What the screen shows: the scene, the screen, the game state, texts and the selected button.</summary>
    public static string Show()
    {
        List<string> lines = new List<string>
        {
            "scene: " + Engine.ActiveScene + " (t " + Time.realtimeSinceStartup.ToString("F1") + " s, frame " + Time.frameCount + ")",
            "screen: " + (UIBase.curretnUI ? UIBase.curretnUI.uiType.ToString() : "-"),
            "game: " + MD.gameModel + " level " + (MD.gameLevelIndex + 1) + " " + MD.gameStatus,
        };
        foreach (Text text in Engine.Roots().SelectMany(r => r.GetComponentsInChildren<Text>()).Where(t => !string.IsNullOrEmpty(t.text)))
            lines.Add("text " + text.name + ": " + text.text);
        GameObject selected = EventSystem.current ? EventSystem.current.currentSelectedGameObject : null;
        lines.Add("selected: " + (selected ? selected.name : "-"));
        if (swapmap_EndLess.Instance && swapmap_EndLess.Instance.GetGoStraght_GridPlus() > 0) lines.AddRange(Map());
        return string.Join(Environment.NewLine, lines);
    }

    /// <summary>
    /// The generated map as the camera sees it, the far row on top and the character starting up:
    /// S start, T target, E egg, D falling-stone door, . walkable, # not.
    /// </summary>
    static IEnumerable<string> Map()
    {
        GameLevelWayPoint[] points = swapmap_EndLess.Instance.GetMapWayPoint();
        int width = swapmap_EndLess.Instance.GetGoStraght_GridPlus();
        // Easy and random maps number their columns to the left, Medium and Hard ones to the right.
        bool leftward = MD.gameModel == AllEnum.GameModel.Random || MD.gameLevel == AllEnum.GameLevel.Easy;
        yield return "map: " + (MD.gameModel == AllEnum.GameModel.Random ? "Random, eggs " + MD.gameRandomEggCount : "Endless " + MD.gameLevel + ", round " + MD.gameEndlessLevelCount)
            + ", right way " + swapmap_EndLess.Instance.GetRightWayCount() + " blocks";
        for (int row = points.Length / width - 1; row >= 0; row--)
        {
            char[] line = new char[width];
            for (int i = 0; i < width; i++)
            {
                int index = row * width + (leftward ? width - 1 - i : i);
                GameLevelWayPoint point = points[index];
                line[i] = index == swapmap_EndLess.Instance.GetStartWayPointIndex() ? 'S' : !point.CanWalk() ? '#' : point.CanPickUp() ? 'T'
                    : point.CanGetEgg() ? 'E' : point.CanEnterFallingStoneDoor() ? 'D' : '.';
            }
            yield return "  " + new string(line);
        }
    }
}
