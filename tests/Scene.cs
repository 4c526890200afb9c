using System;
using System.IO;
using System.Reflection;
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

    /// <summary>Loads a scene named name whose objects build makes, as the scene file would.</summary>
    public static void Load(string name, Action build)
    {
        Engine.RegisterScene(name, build);
        Engine.LoadScene(name);
    }

    public static T Add<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    /// <summary>Sets a serialized field, as the inspector does.</summary>
    public static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }
}
