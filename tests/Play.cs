using System;
using System.IO;
using System.Linq;
using Heyzap;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the example's scenes as a player would: a fresh save, a scene, frames, clicks and keys.
/// The stand-ins are static, so each test starts from a new save and an ad network not started.
/// </summary>
public abstract class Play
{
    protected Play()
    {
        Scenes.Register();
        PlayerPrefs.DeleteAll();
        HeyzapAds.started = false;
        Time.timeScale = 1;
        AudioListener.volume = 1;
    }

    protected static void Load(string scene, int frames = 1)
    {
        Engine.LoadScene(scene);
        Frames(frames);
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    protected static void Seconds(float seconds)
    {
        Frames((int)(seconds * 60) + 1);
    }

    protected static void Click(string name, string method, string arg = null)
    {
        Program.Click(name, method, arg);
    }

    protected static void Key(KeyCode key)
    {
        Engine.PressKey(key);
        Engine.Frame();
    }

    protected static GameObject Obj(string name)
    {
        return Program.Find(name);
    }

    protected static T Get<T>(string name) where T : class
    {
        return Obj(name).GetComponent<T>();
    }

    protected static bool Active(string name)
    {
        return Engine.Objects.Any(g => g.name == name && g.activeSelf);
    }

    protected static string Output(Action action)
    {
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }
}
