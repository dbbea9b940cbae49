using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the scene as the start does: keys held for a time, clicks, and frames.</summary>
static class Play
{
    public static void Begin()
    {
        Console.SetError(TextWriter.Null);
        Scene.Build();
        Engine.Frame();
    }

    public static void Hold(float seconds, params KeyCode[] keys)
    {
        Array.ForEach(keys, Input.Hold);
        Engine.Run(seconds);
        Array.ForEach(keys, Input.Release);
    }

    public static void Press(KeyCode key) => Hold(0.02f, key);
    public static void Click() => Press(KeyCode.Mouse0);
    public static void Wait(float seconds) => Engine.Run(seconds);

    /// <summary>Clicks through the demon's opening talk and waits until he has left.</summary>
    public static void FinishOpening()
    {
        for (int i = 0; i < 3; i++)
        {
            Click();
            Wait(1);
        }
        Wait(0.1f);
    }

    /// <summary>The object of that name, active or not.</summary>
    public static GameObject Obj(string name) => Engine.scene.First(go => go.name == name);
    public static T Get<T>(string name) => Obj(name).GetComponent<T>();
    public static string Text(string name) => Get<TMP_Text>(name).text;
    public static Vector3 Position(string name) => Obj(name).transform.position;
}
