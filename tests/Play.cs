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

    public static void StartLineGame()
    {
        Begin();
        FinishOpening();
        Hold(0.6f, KeyCode.A);
        Hold(1, KeyCode.S);
        Click();
        Wait(0.6f);
    }

    /// <summary>Starts the run with W, then holds W while the cursor is headed below y and lets it fall above.</summary>
    public static void Steer(float y, float seconds, System.Func<bool> whilst)
    {
        Press(KeyCode.W);
        Rigidbody2D cursor = Obj("cursor").GetComponent<Rigidbody2D>();
        for (int frame = 0; frame < seconds * 50 && whilst(); frame++)
        {
            if (cursor.position.y + cursor.velocity.y * 0.25f < y)
            {
                Input.Hold(KeyCode.W);
            }
            else
            {
                Input.Release(KeyCode.W);
            }
            Engine.Frame();
        }
        Input.Release(KeyCode.W);
    }
}
