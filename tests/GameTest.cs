using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on an empty scene with fresh input, settings and logs, and clears it after.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        Engine.Clear();
        PlayerPrefs.DeleteAll();
        Input.Reset();
        Debug.messages.Clear();
        Application.opened.Clear();
        Application.absoluteURL = "";
        Application.isEditor = false;
        Application.platform = RuntimePlatform.LinuxPlayer;
        Time.time = 0;
        Time.timeScale = 1;
        Screen.width = 1280;
        Screen.height = 720;
        UnityEngine.Random.InitState(7);
        Scenes.Register();
    }

    public void Dispose()
    {
        Engine.Clear();
    }

    /// <summary>Loads a level and runs its first frame.</summary>
    protected static void Load(string level)
    {
        Application.LoadLevel(level);
        Engine.Step(1 / 60f);
        Engine.Step(1 / 60f);
    }

    protected static void Run(float seconds)
    {
        for (int frame = 0; frame < Math.Round(seconds * 60); ++frame) Engine.Step(1 / 60f);
    }

    protected static T Find<T>() where T : UnityEngine.Object
    {
        return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
    }

    protected static bool Logged(string line)
    {
        return Debug.messages.Contains(line);
    }

    protected static void AssertNoException()
    {
        Assert.DoesNotContain(Debug.messages, m => m.StartsWith("Exception"));
    }

    /// <summary>Clicks the centre of the GUI control drawn last frame with that text.</summary>
    protected static void ClickOn(string text)
    {
        Rect r = GUI.drawn.Last(d => d.text == text).rect;
        Input.Click(r.x + r.width / 2, r.y + r.height / 2);
        Engine.Step(1 / 60f);
    }
}
