using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share the engine's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the game through the example's own scenes, from a fresh install.
public static class Play
{
    static Play() => Scenes.Register();

    public static void Fresh(string scene)
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Engine.Load(scene);
    }

    // A fresh install that plays the level, with the prefs that a player may set.
    public static TruckGamePlay Level(int level, int bus = 0, int city = 0, int free = 0)
    {
        Fresh("MainMenu");
        PlayerPrefs.SetInt("LevelNo", level);
        PlayerPrefs.SetInt("SelectedBus", bus);
        PlayerPrefs.SetInt("CityEnv", city);
        PlayerPrefs.SetInt("FreeMode", free);
        Engine.Load("GamePlay");
        Engine.Frame();
        return Get<TruckGamePlay>("GamePlay");
    }

    public static GameObject Find(string name) => Scenes.Find(name);

    public static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();

    public static void Send(string name, string method, object arg = null) => GameObject.Find(name).SendMessage(method, arg);

    public static bool On(string name) => Find(name).activeInHierarchy;

    // What the game logs while it does the action.
    public static string Log(Action action)
    {
        var log = new StringWriter();
        var console = Console.Out;
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }
}
