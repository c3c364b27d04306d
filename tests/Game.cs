using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is one static world: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test opens the game afresh, as the start does, with its own PlayerPrefs file.</summary>
public abstract class Game
{
    protected Game()
    {
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
        Scenes.Open();
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static void Play()
    {
        Program.Run("click Play");
        Engine.Run(0.2f);
    }

    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static Vector2 Position(string name) => GameObject.Find(name).transform.position;

    /// <summary>Puts the cursor over a world point; the camera sits at the origin.</summary>
    protected static void Aim(float x, float y) => InputSystem.Set("<Mouse>/position", new Vector2(960f + x * 108f, 540f + y * 108f));

    protected static void Press(string path)
    {
        InputSystem.Press(path);
        Engine.Run(0.05f);
        InputSystem.Release(path);
        Engine.Step();
    }

    protected static void WaitUntil(Func<bool> done, float seconds = 5f)
    {
        for (float t = 0f; t < seconds && !done(); t += Engine.FrameTime) Engine.Step();
        Assert.True(done());
    }

    protected static int HealthOf(Component unit) =>
        ((UnitHealth)unit.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
            .First(f => f.FieldType == typeof(UnitHealth)).GetValue(unit)).Health;

    protected static string Log(Action action)
    {
        var log = new StringWriter();
        var console = Console.Out;
        Console.SetOut(log);
        try { action(); }
        finally { Console.SetOut(console); }
        return log.ToString();
    }
}
