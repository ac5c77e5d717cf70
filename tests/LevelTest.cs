using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads the example's level into the engine stand-in, with empty prefs, and acts as a player.
public abstract class LevelTest : IDisposable {
    protected readonly StringWriter Log = new StringWriter();

    protected LevelTest() {
        Console.SetOut(Log);
        EngineHost.Reset();
        EngineHost.RegisterLevel(0, HuntLevel.Build);
        EngineHost.LoadLevel(0);
        EngineHost.Frame();
    }

    // No message, listener, coroutine or invoke threw along the way.
    public void Dispose() => Assert.Empty(EngineHost.exceptions);

    protected static void Click(string name) {
        EngineHost.Tap(GameObject.Find(name) ?? throw new ArgumentException(name + " is not shown"));
        EngineHost.Frame();
    }
    protected static void Key(KeyCode key) {
        EngineHost.Key(key, true);
        EngineHost.Frame();
        EngineHost.Key(key, false);
    }
    protected static void Run(float seconds) => EngineHost.Run(seconds);
    protected static void Reload() {
        EngineHost.LoadLevel(0);
        EngineHost.Frame();
    }
    protected static T Get<T>(string name = null) where T : Component =>
        UnityEngine.Object.FindObjectsOfType<T>(true).First(c => name == null || c.name == name);
    protected static GameObject Obj(string name) => Get<Transform>(name).gameObject;
    protected static bool Shown(string name) => GameObject.Find(name) != null;
    protected static string Text(string name) => Get<Text>(name).text;
    protected static T Active<T>(string name) where T : class => GameObject.Find(name).GetComponent<T>();
    protected static GameManager Gm => Get<GameManager>();
    protected static void Near(float expected, float actual) => Assert.Equal(expected, actual, 0.01f);

    // Takes car 0 out of the garage, starts, and plays with the touch buttons: the player sits in the car.
    protected static void Play() {
        Click("Select");
        Click("Start");
        Click("Play");
    }
    protected static void PlayOnFoot() {
        Play();
        Click("ExitCar");
    }
}
