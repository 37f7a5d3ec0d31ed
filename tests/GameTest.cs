using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as a new run of the host, with PlayerPrefs in a scratch file.
public abstract class GameTest : IDisposable
{
    protected readonly StringWriter Log = new StringWriter();

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs"));
        NewRun();
        Console.SetOut(Log);
        Scenes.Start();
    }

    public void Dispose()
    {
        File.Delete(Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS"));
    }

    // What a new start of the program would find: nothing but the saved file.
    protected static void NewRun()
    {
        Engine.Reset();
        UserPrefs.FirstTimeGameRun = true;
    }

    protected static void SaveProgress(Action change)
    {
        UserPrefs.Load();
        change();
        UserPrefs.Save();
        NewRun();
    }

    protected static GameObject Find(string name) { return Engine.Objects.First(g => g.name == name); }
    protected static T Get<T>(string name) { return Find(name).GetComponent<T>(); }
    protected static GameManager Manager { get { return Get<GameManager>("GameManager"); } }
    protected static PlayerStatsSystem Stats(string animal) { return Get<PlayerStatsSystem>(animal); }
    protected static bool Shown(string button) { return Find("InGameHud").transform.FindChild(button).gameObject.activeSelf; }
    protected static Transform Cards { get { return Find("PlayerStatsArea").transform; } }
    protected static PlayerHealthSystem Card(string animal) { return Stats(animal).PlayerStatsHandler; }

    protected static void Press(string button)
    {
        Get<Button>(button).onClick.Invoke();
        Engine.Run(Engine.FrameTime);
    }

    protected static void Play() { Press("Play"); }

    protected static void Trigger(string message, string animal, string area)
    {
        Find(animal).SendMessage(message, Get<Collider>(area));
    }
}
